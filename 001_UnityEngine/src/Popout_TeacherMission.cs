/*
 * Shows the current tutorial mission: its name, description, progress and first reward. It hides
 * itself when there is no teacher data or the data is not a mission. When the mission can be
 * completed, it plays a finish sound. If a reward is shown with a positive count, it also fires an
 * item-fly event from the reward icon's position and plays the harvest sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class Popout_TeacherMission : PopoutBase
{
    public Text m_nameTx;
    public Text m_descTx;
    public Slider m_progressSlider;
    public Text m_progressTx;
    public GameObject m_completeObj;
    public UIItem m_reward;

    protected override void OnShowed(IEvent evt)
    {
        base.OnShowed(evt);

        if (Singleton<GameSaver>.Instance.Recoder.m_teacher.m_teacherData == null)
        {
            Hide();
            return;
        }

        // Teacher data of any other type casts to null, which also closes the popout.
        ObjTeacherDataMission data = Singleton<GameSaver>.Instance.Recoder.m_teacher.m_teacherData as ObjTeacherDataMission;
        if (data == null)
        {
            Hide();
            return;
        }


        TT2Helper.SetText(m_nameTx, data.m_TEACHER.MISSION_NAME);
        TT2Helper.SetText(m_descTx, data.m_TEACHER.MISSION_DESC);
        TT2Helper.SetValue(m_progressSlider, data.ProgressSlider);
        // For example, progress 3 of 5 reads "3/5".
        TT2Helper.SetText(m_progressTx, "{0}/{1}", data.m_progress, data.m_maxProgress);
        // Only the first reward entry is shown; an id of 0 or below means no reward, and the item
        // is hidden.
        bool hasReward = Singleton<GameSaver>.Instance.Recoder.m_teacher.m_teacherData.m_TEACHER.MISSION_REWARD_ID[0] > 0;
        if (m_reward)
        {
            TT2Helper.SetGameObjectActive(m_reward.gameObject, hasReward);
        }
        if (m_reward && hasReward)
        {
            m_reward.SetData(new ItemData(Singleton<GameSaver>.Instance.Recoder.m_teacher.m_teacherData.m_TEACHER.MISSION_REWARD_ID[0], Singleton<GameSaver>.Instance.Recoder.m_teacher.m_teacherData.m_TEACHER.MISSION_REWARD_COUNT[0]));
        }
        // The completion marker follows CanComplete each time the popout is shown.
        TT2Helper.SetGameObjectActive(m_completeObj, data.CanComplete);
        if(data.CanComplete)
        {
            UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Teacher_Finished);

            // The fly event uses the reward data set just above, so it only fires when that reward
            // cell exists and holds a positive count.
            if (hasReward && m_reward != null && m_reward.m_icon != null && m_reward.m_data!=null && m_reward.m_data.m_count>0)
            {
                GameSystem.EventMgr.TriggerEvent(new UIItemFly_HandlerEventArgs(m_reward.m_icon.transform.position, null, m_reward.m_data, EAddItemType.ui));
                UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Harvest);
            }
        }
          
    }
}
