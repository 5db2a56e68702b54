/*
 * Acts as the entry button for the custom-level rank. On start it lights stars for
 * DailyChallengeStars. A click raises LCL_Enter only when the saved level with ID 8000004 is
 * completed; otherwise it shows a toast.
 */
using UnityEngine;


public class UIEnterCustomLevelRank : MonoBehaviour
{
    public UIStar[] m_stars;

    void Start()
    {
        LightUpStars();
        UIEvents();
    } 

    void UIEvents()
    {

        UIEventListener.Get(this.gameObject).onClick = delegate(GameObject x)
        {
            OnClick_EnterCustonLevelRank();
        };
    }

    void OnClick_EnterCustonLevelRank()
    {
        bool isFinished = false;
        // Stops at the first chapter that contains the level; if no chapter has it, isFinished
        // stays false.
        foreach (var chapter in Singleton<GameSaver>.Instance.Recoder.Chapters)
        {
            var levelTmp = chapter.Levels.Find(x=>{return (x.ID == 8000004);});//8000004
            if (levelTmp != null && levelTmp != null)
            {
                isFinished = levelTmp.Completed;
                break;
            }
        }


        if (isFinished)   //只开放前5个主线关卡
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EventArgs.LCL_Enter));
        }
        else
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EventArgs.ShowToast, "通关1-5后开启竞技场"));
        }
        
    }

    void LightUpStars()
    {
        var starCount = Singleton<GameSaver>.Instance.Recoder.DailyChallengeStars;
        for (var i = 0; i < m_stars.Length; i++)
        {
            // Lights the first starCount stars: a starCount of 2 with three stars shows indexes 0
            // and 1, and 0 or less shows none.
            m_stars[i].SetActive(starCount - 1 >= i);
        }
    }
}
