/*
 * Opens a confirmation dialog for unlocking a new stage, showing the current stage's name and
 * description with a city icon. Accepting unlocks a new stage when the map data allows it and
 * otherwise shows a tip. Show and Hide only switch the GameObject on and off.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIUnlockNewStage : MonoBehaviour {

    public Button m_button;

    void Start()
    {
        m_button.onClick.AddListener(OnClick_UnlockNewStage);
    }

    //操作

    void OnClick_UnlockNewStage()
    {
        STAGE_DATA stageData = null;
        // If the current stage id has no entry in DICT_STAGE, the click does nothing.
        if (DICT_STAGE.Para.TryGetValue(Singleton<GameSaver>.Instance.Recoder.m_map.m_stage.m_stageID, out stageData))
        {
            GameSystem.EventMgr.TriggerEvent(
                new ShowAskDialog_HandlerEventArgs(new ShowAskDialog_HandlerEventArgs.DialogData()
                {
                    m_content = stageData.DESCRIPTION,
                    m_title = stageData.NAME1,
                    m_iconAltas = IconPath.GetAtlas(EAtlasType.City),
                    m_iconPath = "Icon_City",
                }, true, () => {
                    if (TT2ControlCenter.Instance.m_mapData.CanUnlockStage())
                    {
                        TT2ControlCenter.Instance.UnlockNewStage();
                    }
                    else
                    {
                        TT2Helper.ShowTips("没有可以解锁的新场景");
                    }
                    // The callback returns true whether or not a stage was unlocked.
                    return true;
                }));
            
        }
    }

    //流程


    #region State

    public void Show()
    {
        TT2Helper.SetGameObjectActive(gameObject, true);
    }

    public void Hide()
    {
        TT2Helper.SetGameObjectActive(gameObject, false);
    }

    #endregion
}
