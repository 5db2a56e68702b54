/*
 * Shows one teacher dialog step. On show, it fills the text, the second option and a reward grid
 * from the event's data. Either option button hides the popout and passes a next id on. m_data is
 * set in OnShowed and read later by the button handlers and the hide callback, so the buttons rely
 * on a show having happened first. Ending the step and the reward fly effects wait until the hide
 * has finished, through m_hideFinishAc.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Popout_Teacher : PopoutBase
{
    public Text m_contentTx;

    public Button m_option1Btn;
    public Text m_option1Tx;

    public Button m_option2Btn;
    public Text m_option2Tx;

    public TT2Grid m_rewardGrid;

    TeacherDialogData m_data;

    protected override void OnAwaked()
    {
        if (m_option1Btn)
        {
            m_option1Btn.onClick.AddListener(() =>
            {
                // The option's own next id wins when it is nonzero, otherwise the row's NEXT_ID is
                // used. Example: NEXT_ID 5 with OPTION1_NEXT_ID 0 passes 5, and OPTION1_NEXT_ID 8
                // passes 8.
                int nextId = m_data.m_DATA.NEXT_ID;
                if (m_data.m_DATA.OPTION1_NEXT_ID != 0)
                {
                    nextId = m_data.m_DATA.OPTION1_NEXT_ID;
                }
                HideSelf(nextId);
            });
        }

        if (m_option2Btn)
        {
            m_option2Btn.onClick.AddListener(() =>
            {
                int nextId = m_data.m_DATA.NEXT_ID;
                if (m_data.m_DATA.OPTION2_NEXT_ID != 0)
                {
                    nextId = m_data.m_DATA.OPTION2_NEXT_ID;
                }
                HideSelf(nextId);
            });
        }
    }

    protected override void OnShowed(IEvent evt)
    {
        base.OnShowed(evt);
        m_data = evt as TeacherDialogData;
        TT2Helper.SetText(m_contentTx, m_data.m_DATA.DESCRIPTION);

        TT2Helper.SetText(m_option1Tx, m_data.m_DATA.OPTION1_TXT);
        if (m_option2Btn)
        {
            // The second option is shown unless its text is exactly "-", and its label is set only
            // while the button is active.
            TT2Helper.SetGameObjectActive(m_option2Btn.gameObject, !m_data.m_DATA.OPTION2_TXT.Equals("-"));
            if (m_option2Btn.gameObject.activeSelf)
            {
                TT2Helper.SetText(m_option2Tx, m_data.m_DATA.OPTION2_TXT);
            }
        }

        if (m_rewardGrid)
        {
            List<ItemData> datas = new List<ItemData>();
            // Reward ids and counts are parallel arrays read with the same index; ids of zero or
            // below mark empty slots and are skipped.
            for (int i = 0; i < m_data.m_DATA.DIALOG_REWARD_ID.Length; i++)
            {
                if(m_data.m_DATA.DIALOG_REWARD_ID[i]>0)
                {
                    datas.Add(new ItemData(m_data.m_DATA.DIALOG_REWARD_ID[i],m_data.m_DATA.DIALOG_REWARD_COUNT[i]));
                }
            }

            m_rewardGrid.CreateChildren(datas);
        }
    }

    void HideSelf(int nextId)
    {
        // The callback is stored before Hide so that it runs once hiding ends. It reports the
        // chosen next id, then for each reward item with an icon and a positive count fires a fly
        // event from the icon's position and plays one sound per item.
        m_hideFinishAc = () =>
        {
            TT2ControlCenter.Instance.m_teacherMgr.EndTeacher(m_data.m_DATA, nextId);

            //动画效果
            foreach (UIItem item in m_rewardGrid.GetChildren<UIItem>())
            {
                if (item.m_icon && item.m_data.m_count > 0)
                {
                    GameSystem.EventMgr.TriggerEvent(new UIItemFly_HandlerEventArgs(item.m_icon.transform.position, null, item.m_data, EAddItemType.ui));
                    UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Harvest);
                }
            }
        };
        Hide();
    }
}
