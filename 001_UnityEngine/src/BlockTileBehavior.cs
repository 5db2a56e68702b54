/*
 * Base for tiles that block play until a tool or goal clears them; it restores the colour
 * TileBehavior.Init set to white, and its tool and goal checks accept anything until a subclass
 * overrides them.
 */
using UnityEngine;

public class BlockTileBehavior : SpecialTileBehavior {

    public override void Init(TileData tileData)
    {
        base.Init(tileData);

        SetTileColor(m_originColor);
    }

    /// <summary>
    /// Empty here; subclasses override it and schedule it by name with Invoke.
    /// </summary>
    protected virtual void AutoResetToRest()
    {
    }

    public override void ResetTile()
    {
        base.ResetTile();

        SetTileColor(m_originColor);
    }

    /// <summary>
    /// 检测使用道具是否满足当前Tile条件
    /// </summary>
    /// <param name="needTool">传入使用的道具参数</param>
    public virtual bool CheckIsNeedTool(int needTool)
    {
        return true;
    }

    /// <summary>
    /// 检测目标是否达成
    /// </summary>
    public virtual bool CheckIsConditionFinish()
    {
        return true;
    }

    public override void PlayTileEffect()
    {
        base.PlayTileEffect();
    }

    public void UpdateKillMonsterCount()
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EnumGameEvent.MONSTEROUT, m_tileBehaviorData.ID));
    }
}
