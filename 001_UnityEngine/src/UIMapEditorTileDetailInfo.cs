/*
 * Shows editing controls for one selected map tile: HP plus/minus buttons for block and boss
 * tiles, hand/hat/nose toggles and a jump-direction arrow for snowman tiles, and a rotate button
 * for most tiles. OnShowed reads the tile data passed with the Show event and wires the buttons.
 * Each button calls a setter on m_control, which returns updated tile data, then re-raises this
 * panel's Show event with that data so the controls are rebuilt from the new state. Update places
 * the buttons every frame by projecting the tile's world position into the UI camera's space.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMapEditorTileDetailInfo : UIBase
{
    /// <summary>
    /// Which group of controls OnShowed chose for the current tile; the position updates read it
    /// every frame.
    /// </summary>
    public enum TileDetailStatusType
    {
        None,
        HP,
        SnowMan
    }

    //有父组件，但只需要知道UIMapEditorControl
    public UIMapEditorControl m_control;

    /// <summary>
    /// Tile shown at the moment; null until the first Show with data, and every handler reads its
    /// row, column and level.
    /// </summary>
    MapEditorTileData m_data;

    TileDetailStatusType m_partTypeShow = TileDetailStatusType.None;

    public GameObject m_HPObj;
    public DaldanexButton m_addHP_Btn;
    public DaldanexButton m_reduceHP_Btn;

    /// <summary>
    /// Refilled from the tile's Health component each frame to find the outer HP elements that the
    /// plus and minus buttons sit beside.
    /// </summary>
    List<Transform> m_uiObjectList;
    UIGrid m_gridParent;
    Transform m_leftBtnTf;
    Transform m_rightBtnTf;

    public GameObject m_snowManObj;
    /// <summary>
    /// Snowman part flags, decoded from the tile's hp bits in OnShowed.
    /// </summary>
    bool m_hasHand = false;
    public DaldanexButton m_hand;
    public DaldanexSprite m_noHand;
    bool m_hasHat = false;
    public DaldanexButton m_hat;
    public DaldanexSprite m_noHat;
    bool m_hasNose = false;
    public DaldanexButton m_nose;
    public DaldanexSprite m_noNose;
    public DaldanexButton m_snowManJumpRotateBtn;
    public DaldanexSprite m_snowManJumpRotate;

    public DaldanexButton m_tileRotateLeft_Btn;

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData(SysEvent.UIMapEditorTileDetailInfo_Show,  Show),
            new SysEventData(SysEvent.UIMapEditorTileDetailInfo_Hide,  Hide)
        };
    }

    protected override void OnStarted()
    {
        UIEvents();
        Hide(null);
    }

    protected override void OnDestroyed()
    {

    }

    protected override void OnShowed(IEvent evt)
    {
        // A Show without tile data returns here, leaving the previous buttons as they were.
        m_data = (MapEditorTileData)evt.GetParam1();
        if(m_data == null)
        {
            return;
        }
        TileBehaviorType tileBehaviorType = MapEditorTools.CheckPartType(m_data.m_statusId);
        // Block and Boss share the HP controls; every other behaviour type gets neither the HP nor
        // the snowman controls.
        switch (tileBehaviorType)
        {
            case TileBehaviorType.Block:
            case TileBehaviorType.Boss:
                m_partTypeShow = TileDetailStatusType.HP;
                break;
            case TileBehaviorType.SnowMan:
                m_partTypeShow = TileDetailStatusType.SnowMan;
                break;
            default:
                m_partTypeShow = TileDetailStatusType.None;
                break;
        }

        // HP buttons start visible only when hp is above 0, though UpdateHpBtnPosition sets the
        // object active again whenever all its lookups succeed.
        m_HPObj.SetActive(m_partTypeShow == TileDetailStatusType.HP && (m_data.m_hp > 0));
        m_snowManObj.SetActive(m_partTypeShow == TileDetailStatusType.SnowMan);

        switch (m_partTypeShow)
        {
            case TileDetailStatusType.HP:
                // Assigning onClick replaces any earlier handler, so repeated shows do not stack
                // clicks.
                UIEventListener.Get(m_addHP_Btn.gameObject).onClick = delegate (GameObject x) { AddHP(); };
                UIEventListener.Get(m_reduceHP_Btn.gameObject).onClick = delegate (GameObject x) { ReduceHP(); };
                break;
            case TileDetailStatusType.SnowMan:
                // For snowmen hp is a bit set in which a set bit means the part is missing: 1
                // hand, 2 hat, 4 nose. For hp 5 (binary 101) the hand and nose are missing and the
                // hat is present.
                int snowManHp = m_data.m_hp;
                m_hasHand = (snowManHp & 1) == 0;
                m_hasHat = (snowManHp & 2) == 0;
                m_hasNose = (snowManHp & 4) == 0;

                m_noHand.gameObject.SetActive(!m_hasHand);
                m_noHat.gameObject.SetActive(!m_hasHat);
                m_noNose.gameObject.SetActive(!m_hasNose);

                // The three closures share the local snowManHp and store the value each setter
                // returns, so the next click works from the latest value.
                UIEventListener.Get(m_hand.gameObject).onClick = delegate (GameObject x) {
                    snowManHp = Hand(snowManHp);
                };
                UIEventListener.Get(m_hat.gameObject).onClick = delegate (GameObject x) {
                    snowManHp = Hat(snowManHp);
                };
                UIEventListener.Get(m_nose.gameObject).onClick = delegate (GameObject x) {
                    snowManHp = Nose(snowManHp);
                };

                // The jump arrow is configured only for Designer_1 maps.
                if (m_control.m_mapData.m_mapDesignerType == MapDesignerType.Designer_1)
                {
                    m_snowManJumpRotateBtn.gameObject.SetActive(true);
                    // The angle is -90 degrees plus -90 for each unit of the prefab direction and
                    // of the jump direction, using the enums' integer values; with both at 0 the
                    // arrow is at -90, and with 1 and 2 it is at -360.
                    m_snowManJumpRotate.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -90 + (int)m_data.m_prefabDirection * (-90) + (int)m_data.m_snowManJumpDirection * (-90)));
                    UIEventListener.Get(m_snowManJumpRotateBtn.gameObject).onClick = delegate (GameObject x) {
                        JumpDirection();
                    };
                }

                break;
        }
        // Coins, condition and tool tiles, and default road or decoration prefabs with status 0,
        // get no rotate button.
        if (tileBehaviorType == TileBehaviorType.Coins || tileBehaviorType == TileBehaviorType.Condition || tileBehaviorType == TileBehaviorType.Tools ||
            (m_data.m_prefabId == m_control.m_mapData.m_defaultRoadID && m_data.m_statusId == 0) || (m_data.m_prefabId == m_control.m_mapData.m_defaultDecorationID && m_data.m_statusId == 0))
        {
            m_tileRotateLeft_Btn.gameObject.SetActive(false);
        }
        else
        {
            m_tileRotateLeft_Btn.gameObject.SetActive(true);
        }
        UIEventListener.Get(m_tileRotateLeft_Btn.gameObject).onClick = delegate (GameObject x) { Rotate(); };
    }

    protected override void OnHided(IEvent evt)
    {
        m_HPObj.SetActive(false);
        m_snowManObj.SetActive(false);
        m_tileRotateLeft_Btn.gameObject.SetActive(false);
        // Hiding also cancels the brush's pending click through m_control.
        m_control.m_UIMapEditorBrush.CancelClick();
    }

    /// <summary>
    /// Runs every frame so the buttons follow the tile when the camera or the tile moves.
    /// </summary>
    void Update()
    {
        UpdateHpBtnPosition();
        UpdateSnowManBtnPosition();
        UpdateRotateBtnPosition();
    }

    void UpdateSnowManBtnPosition()
    {
        // Skips when the controls are hidden or any object or camera needed for the projection is
        // missing.
        if(m_snowManObj == null || !m_snowManObj.gameObject.activeSelf || m_data == null || m_data.m_rootObj == null || m_data.m_prefabObj == null || Camera.main == null || UICamera.currentCamera == null)
        {
            return;
        }

        Vector3 pos = m_data.m_prefabObj.transform.position;
        // Projects the tile from world to screen with the main camera, drops the depth, then maps
        // the screen point into the UI camera's world space.
        pos = Camera.main.WorldToScreenPoint(pos);
        pos.z = 0;
        pos = UICamera.currentCamera.ScreenToWorldPoint(pos);

        m_snowManObj.transform.position = pos;
        // Lifts the snowman controls 250 units above the projected tile in local space.
        m_snowManObj.transform.localPosition += new Vector3(0, 250, 0); ;
    }

    void UpdateHpBtnPosition()
    {
        // Any other part type, or a missing object, hides the HP buttons for this frame.
        if (m_partTypeShow != TileDetailStatusType.HP || m_data == null || m_data.m_rootObj == null || m_data.m_prefabObj == null || m_data.m_statusObjParent == null)
        {
            m_HPObj.SetActive(false);
            return;
        }

        MonsterTileBehavior monsterTileBehavior = m_data.m_statusObjParent.GetComponent<MonsterTileBehavior>();
        if (monsterTileBehavior == null)
        {
            return;
        }

        Health health = monsterTileBehavior.m_hp;
        if (health == null)
        {
            return;
        }

        m_uiObjectList = health.m_uiObjectList;
        if (m_uiObjectList == null)
        {
            return;
        }

        m_gridParent = health.m_gridParent;
        if (m_gridParent == null)
        {
            return;
        }

        // Takes the first and last UI elements of the health bar; with one element both are the
        // same, and with none the fields keep values from an earlier frame.
        for (int i = 0; i < m_uiObjectList.Count; i++)
        {
            if (i == 0)
            {
                m_leftBtnTf = m_uiObjectList[i];
                if (m_leftBtnTf == null)
                {
                    return;
                }
            }
            if (i == m_uiObjectList.Count - 1)
            {
                m_rightBtnTf = m_uiObjectList[i];
                if (m_rightBtnTf == null)
                {
                    return;
                }
            }
        }

        Vector3 parentPos = Vector3.zero;
        if (m_gridParent != null)
        {
            parentPos = m_gridParent.transform.localPosition;
        }

        Vector3 reduceBtnPos = Vector3.zero;
        if (m_leftBtnTf != null)
        {
            reduceBtnPos = m_leftBtnTf.localPosition + parentPos;
        }

        Vector3 addBtn = Vector3.zero;
        if (m_rightBtnTf != null)
        {
            addBtn = m_rightBtnTf.localPosition + parentPos;
        }
        m_HPObj.SetActive(true);
        // Minus sits 50 units left of the first element and plus 50 units right of the last, both
        // offset by the grid's local position.
        m_reduceHP_Btn.transform.localPosition = reduceBtnPos + new Vector3(-50, 0, 0);
        m_addHP_Btn.transform.localPosition = addBtn + new Vector3(50, 0, 0);
    }

    void UpdateRotateBtnPosition()
    {
        if (m_tileRotateLeft_Btn == null || m_tileRotateLeft_Btn.gameObject.activeSelf == false || m_data == null || m_data.m_rootObj == null || m_data.m_prefabObj == null || Camera.main == null || UICamera.currentCamera == null)
        {
            return;
        }

        // The rotate button sits at the prefab's projected position, raised half a world unit
        // first.
        Vector3 pos = m_data.m_prefabObj.transform.position + new Vector3(0, 0.5f, 0);
        pos = Camera.main.WorldToScreenPoint(pos);
        pos.z = 0;
        pos = UICamera.currentCamera.ScreenToWorldPoint(pos);

        m_tileRotateLeft_Btn.transform.position = pos;
    }

    void UIEvents()
    {

    }

    int Nose(int snowManHp)
    {
        // Toggles bit 4: adds 4 when the nose is present (bit clear) and subtracts 4 when it is
        // missing, so hp 5 becomes 1.
        snowManHp += m_hasNose ? 4 : -4;
        // The tile is changed through m_control, and the returned data is shown again, which
        // rereads the bits and the part flags.
        MapEditorTileData reMapEditorTileData = m_control.SetPartHp(m_data.m_row, m_data.m_col, m_data.m_level, snowManHp);
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorTileDetailInfo_Show, reMapEditorTileData));
        if (!m_control.m_UIMapEditorTileType.m_uiObj.activeSelf)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorPreView_Show));
            GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorTileType_Show));
        }

        return snowManHp;
    }

    int Hat(int snowManHp)
    {
        // Same as Nose for bit 2: hp 0 with the hat present becomes 2.
        snowManHp += m_hasHat ? 2 : -2;
        MapEditorTileData reMapEditorTileData = m_control.SetPartHp(m_data.m_row, m_data.m_col, m_data.m_level, snowManHp);
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorTileDetailInfo_Show, reMapEditorTileData));
        if (!m_control.m_UIMapEditorTileType.m_uiObj.activeSelf)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorPreView_Show));
            GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorTileType_Show));
        }
        return snowManHp;
    }

    int Hand(int snowManHp)
    {
        // Same pattern for bit 1: hp 5 with the hand missing becomes 4.
        snowManHp += m_hasHand ? 1 : -1;
        MapEditorTileData reMapEditorTileData = m_control.SetPartHp(m_data.m_row, m_data.m_col, m_data.m_level, snowManHp);
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorTileDetailInfo_Show, reMapEditorTileData));
        if (!m_control.m_UIMapEditorTileType.m_uiObj.activeSelf)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorPreView_Show));
            GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorTileType_Show));
        }
        return snowManHp;
    }
    void JumpDirection()
    {
        MapEditorTileDirection mapEditorTileDirection = m_data.m_snowManJumpDirection;
        // Steps the jump direction Up to Left to Down to Right and back to Up; any other value is
        // passed on unchanged.
        switch (mapEditorTileDirection)
        {
            case MapEditorTileDirection.Up:
                mapEditorTileDirection = MapEditorTileDirection.Left;
                break;
            case MapEditorTileDirection.Right:
                mapEditorTileDirection = MapEditorTileDirection.Up;
                break;
            case MapEditorTileDirection.Down:
                mapEditorTileDirection = MapEditorTileDirection.Right;
                break;
            case MapEditorTileDirection.Left:
                mapEditorTileDirection = MapEditorTileDirection.Down;
                break;
            default:

                break;
        }

        MapEditorTileData reMapEditorTileData = m_control.SetSnowManJumpDirection(m_data.m_row, m_data.m_col, m_data.m_level, mapEditorTileDirection);
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorTileDetailInfo_Show, reMapEditorTileData));
        if (!m_control.m_UIMapEditorTileType.m_uiObj.activeSelf)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorPreView_Show));
            GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorTileType_Show));
        }
    }

    void ReduceHP()
    {
        // Passes -1 as a change to the tile's hp; any limit on the result is left to AddPartHp.
        MapEditorTileData reMapEditorTileData = m_control.AddPartHp(m_data.m_row, m_data.m_col, m_data.m_level, -1);
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorTileDetailInfo_Show, reMapEditorTileData));
        if (!m_control.m_UIMapEditorTileType.m_uiObj.activeSelf)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorPreView_Show));
            GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorTileType_Show));
        }
    }

    void AddHP()
    {
        MapEditorTileData reMapEditorTileData = m_control.AddPartHp(m_data.m_row, m_data.m_col, m_data.m_level, 1);
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorTileDetailInfo_Show, reMapEditorTileData));
        // Unlike the other handlers, this raises the preview and tile-type panels whatever the
        // tile-type panel's state.
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorPreView_Show));
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorTileType_Show));
    }


    void Rotate()
    {
        MapEditorTileDirection mapEditorTileDirection = m_data.m_prefabDirection;
        // Steps the prefab direction Up to Right to Down to Left and back to Up; other values pass
        // through unchanged.
        switch (mapEditorTileDirection)
        {
            case MapEditorTileDirection.Up:
                mapEditorTileDirection = MapEditorTileDirection.Right;
                break;
            case MapEditorTileDirection.Right:
                mapEditorTileDirection = MapEditorTileDirection.Down;
                break;
            case MapEditorTileDirection.Down:
                mapEditorTileDirection = MapEditorTileDirection.Left;
                break;
            case MapEditorTileDirection.Left:
                mapEditorTileDirection = MapEditorTileDirection.Up;
                break;
            default:

                break;
        }

        // TileRotate returns the updated tile data, which is shown again so the rotate button and
        // snowman arrow reflect the new direction.
        MapEditorTileData reMapEditorTileData = m_control.TileRotate(m_data.m_row, m_data.m_col, m_data.m_level, mapEditorTileDirection);
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorTileDetailInfo_Show, reMapEditorTileData));
        if (!m_control.m_UIMapEditorTileType.m_uiObj.activeSelf)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorPreView_Show));
            GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorTileType_Show));
        }
    }

}
