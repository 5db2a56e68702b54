using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lives of a level round: one icon (a copy of m_hpPrefab in m_grid) per life, the lost ones
/// hidden. A revive refills them, and once they show the failed round may go on.
/// </summary>
public class UILevelHpInfo : MonoBehaviour
{
    public GameObject m_hpPrefab;
    public UIGrid m_grid;

    List<GameObject> m_hps = new List<GameObject>();
    int m_hp;

    public void SetHp(int hp)
    {
        ClearHps();
        for (int i = 0; i < hp; i++)
        {
            GameObject icon = Instantiate(m_hpPrefab, m_grid.transform);
            icon.SetActive(true);
            m_hps.Add(icon);
        }
        m_hp = hp;
        m_grid.Reposition();
    }

    public void Show(bool b)
    {
        gameObject.SetActive(b);
    }

    public void LoseHp()
    {
        if (m_hp > 0)
        {
            m_hp--;
            m_hps[m_hp].SetActive(false);
        }
    }

    public void OnRevive(int hp, bool showEffect = true)
    {
        SetHp(hp);
        if (showEffect)
        {
            foreach (GameObject icon in m_hps)
            {
                foreach (UITweener t in icon.GetComponents<UITweener>())
                {
                    t.ResetToBeginning();
                    t.PlayForward();
                }
            }
        }
        if (LevelBattleStateSys.Instance != null && LevelBattleStateSys.Instance.CurStateID == BattleStateID.Failed)
        {
            LevelFailedState state = LevelBattleStateSys.Instance.GetBattleState(BattleStateID.Failed) as LevelFailedState;
            state.OnAddHpFinished();
        }
    }

    public void ClearHps()
    {
        foreach (GameObject icon in m_hps)
        {
            Destroy(icon);
        }
        m_hps.Clear();
        m_hp = 0;
    }
}
