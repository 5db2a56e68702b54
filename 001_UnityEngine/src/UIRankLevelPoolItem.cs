/*
 * Shows one rank pool: its level icon and name, the EXP at which it opens, and an open or locked
 * marker. The pool counts as open when the saved RankLevel is at least the pool's ID, and its icon
 * is hidden while locked.
 */
using UnityEngine;

        //玩家自定义关卡排行-排行池Item
        public class UIRankLevelPoolItem : MonoBehaviour
{
    public UITexture m_poolIcon;
    public DaldanexLabel m_poolName;
    public DaldanexLabel m_poolScore;
    public UISprite m_openState;
    public UISprite m_lockState;

    public void FillData(EXP_DATA expData, int openExp)
    {
        m_poolIcon.mainTexture = ResLoader.Load<Texture>(expData.LEVEL_ICON);
        m_poolName.Text = expData.LEVEL_NAME;
        m_poolScore.Text = openExp.ToString();

        SetPoolOpen((Singleton<GameSaver>.Instance.Recoder.Rank.RankLevel >= expData.ID));
    }

    void SetPoolOpen(bool b)
    {
        m_openState.gameObject.SetActive(b);
        m_lockState.gameObject.SetActive(!b);
        m_poolIcon.gameObject.SetActive(b);
    }
}
