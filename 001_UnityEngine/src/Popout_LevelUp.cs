/*
 * Level-up popup: plays a sound, shows the previous level from the event and the current level
 * from the save, and lists the newly unlocked buildings.
 */
using UnityEngine;
using UnityEngine.UI;

public class Popout_LevelUp : PopoutBase
{
    public Text m_preLevelTx;
    public Text m_currentLevelTx;
    public TT2Grid m_unlockBuildings;

    protected override void OnShowed(IEvent evt)
    {
        base.OnShowed(evt);

        UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Char_LevelUp);

        UIUpgradeLevel_HandlerEventArgs args = evt as UIUpgradeLevel_HandlerEventArgs;

        TT2Helper.SetText(m_preLevelTx, "等级{0}", args.m_lastLevel);
        TT2Helper.SetText(m_currentLevelTx, "等级{0}", Singleton<GameSaver>.Instance.Recoder.m_char.m_level);

        m_unlockBuildings.CreateChildren(args.m_newBuildings);
    }
    /// <summary>
    /// Closing switches the bottom UI back to the icon bar.
    /// </summary>
    protected override void OnClickClose()
    {
        GameSystem.EventMgr.TriggerEvent(new SwitchBottomUI_HandlerEventArgs(EUIBottomType.BottomIcon));
    }
}
