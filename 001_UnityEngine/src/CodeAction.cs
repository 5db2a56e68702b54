/*
 * Base for every step of a player's program. DoAction is called repeatedly and returns Running
 * until the step ends with Succeed or ActionFailed. The class supplies a fixed delay gate through
 * CanRunAction, a reset of the per-run flags, and a grid lookup that finds a tile component and
 * turns the pet to face it.
 */
using UnityEngine;

public abstract class CodeAction
{
    public UICountableDragItem m_relativeDragItem;

    protected const float STAYTIME = 0.2f; //动作动画的播放时间最好是0.35秒。
    /// <summary>
    /// Holds the outcome an action decides on its first call; subclasses read it on later calls.
    /// </summary>
    public CodeActionStatus m_finalStatus { get; protected set; }
    protected float timer;
    /// <summary>
    /// Set on an action's first call so its one-time work runs only once per run; Reset clears it.
    /// </summary>
    protected bool m_runOnceFlag;
    protected bool CanRunAction()
    {
        // Adds one fixed step per call. With a 0.02 s step, about ten calls pass before the 0.2 s
        // delay is reached.
        timer += Time.fixedDeltaTime;
        if (timer >= STAYTIME)
        {
            return true;
        }
        return false;
    }

    public abstract CodeActionStatus DoAction(ActionParameters parameters);

    protected virtual void Reset()
    {
        timer = 0.0f;
        m_runOnceFlag = false;
    }
    /// <summary>
    /// 没有动作的时候播放休息动作。
    /// </summary>
    protected void PlayRestAnimation(ActionParameters parameters)
    {
        if (parameters.m_petController != null && parameters.m_petObject != null)
        {
            parameters.m_petController.PlayRestAnim();
        }
    }
    /// <summary>
    /// 提前播放触发效果，保证无视角伤害与表现一致。
    /// </summary>
    protected void PrePlayToolTileEffect(TileData targetTile)
    {
        // Needs targetTile.m_tileTransform to be set; tiles without a tool component are skipped.
        ToolCollectTileBehavior toolTile = targetTile.m_tileTransform.GetComponent<ToolCollectTileBehavior>();
        if (toolTile != null)
        {
            toolTile.PrePlayTileEffect();
        }
    }

    /// <summary>
    /// Used for action to search the tile behavior at the given position.
    /// </summary>
    /// <returns>the tile behavior applicable to the action, or null.</returns>
    /// <param name="parameters">Parameters.</param>
    protected static T GetTileBehavior<T>(ActionParameters parameters, int nextRow, int nextColumn, int nextLevel) where T : SpecialTileBehavior
    {
        TileData currentTileData = null;

        T tileData;
        Transform selfTransform = parameters.m_curTile.m_tileTransform;

        TILE_PREFAB_DATA prefabData;

        // A match needs the cell to be inside the map, a tile at nextLevel, a prefab entry whose
        // TYPE is MultiColor, and a component of type T. Any miss returns null.
        if (!parameters.IsOutOfRange(nextRow, nextColumn) && parameters.m_levelTileDatas[nextRow][nextColumn].TryGetValue(nextLevel, out currentTileData)
            && DICT_TILE_PREFAB.Para.TryGetValue(currentTileData.PrefabID, out prefabData) && prefabData.TYPE == (int)TileType.MultiColor)
        {
            tileData = currentTileData.m_tileTransform.GetComponent<T>();

            if (tileData != null)
            {
                if (parameters.m_petObject != null)
                {
                    Vector3 forward = currentTileData.m_tileTransform.position - selfTransform.position;
                    // Zeroing the height keeps the pet upright when the target sits on another
                    // level.
                    forward.y = 0;
                    parameters.m_petObject.forward = forward;
                }
                return tileData;
            }
        }
        return default(T);
    }
}
