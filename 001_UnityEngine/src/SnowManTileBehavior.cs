/*
 * Connects a snowman tile to SnowManAnimation. CheckIsNeedTool must come before PlayTileEffect,
 * since it records the accepted tool in m_lastTool and lowers CurrentHp. PlayTileEffect then shows
 * that part and either rests or, at zero, finishes the snowman.
 */
using UnityEngine;
using System.Collections.Generic;

public class SnowManTileBehavior : BlockTileBehavior {

    private SnowManAnimation m_snowManAnimation;

    private int m_lastTool;
    private List<int> m_usedTool;

    public override void Init(TileData tileData)
    {
        base.Init(tileData);

        m_snowManAnimation = m_tileItem.GetComponent<SnowManAnimation>();

        ParticleSystem ps = ResLoader.Load<ParticleSystem>(m_tileBehaviorData.FX_HIT);

        m_snowManAnimation.Init(ps, tileData.TileDirection, tileData.Hp);

        m_usedTool = new List<int>();
    }

    public override void PlayTileEffect()
    {
        if (0 != m_lastTool)
        {
            m_snowManAnimation.SetBodyPartActive(m_lastTool, true);
            m_snowManAnimation.PlayHit();
        }

        if (0 != m_snowManAnimation.CurrentHp)
        {
            Invoke("AutoResetToRest", 0.7f);
        }
        else
        {
            // At zero the finish is delayed by 0.5 s; it plays the leave animation, sets the
            // status to Rest and whitens the tile.
            Invoke("PlaySnowManFinish", 0.5f);
        }
    }

    private void PlaySnowManFinish()
    {
        m_snowManAnimation.PlayDie();
        base.PlayTileEffect();

        SetTileColor(Color.white);
        Debugger.LogDebug("[ahin] SnowMan Finished!");
    }

    protected override void AutoResetToRest()
    {
        m_snowManAnimation.PlayRest();
    }

    public override void ResetTile()
    {
        base.ResetTile();

        m_snowManAnimation.ResetAnimation();

        m_usedTool.Clear();
    }

    public override bool CheckIsNeedTool(int toolID)
    {

        // A tool already used is accepted again without touching m_lastTool or the animation's
        // mask.
        if (m_usedTool.Contains(toolID))
        {
            return true;
        }

        if (m_snowManAnimation.CheckIsNeedTool(toolID))
        {
            m_lastTool = toolID;
            m_usedTool.Add(toolID);
            return true;
        }

        // Cleared so a following PlayTileEffect shows no part.
        m_lastTool = 0;
        return false;
    }

    public override bool CheckIsConditionFinish()
    {
        // Does not consult the base check; only the remaining part mask decides.
        return 0 == m_snowManAnimation.CurrentHp;
    }
}
