/*
 * Shows a clickable item sign over a strolling person. SetData fills in the icon and count and
 * fixes a world point. LateUpdate keeps the sign pinned to that point's screen position. A click,
 * or a direct ClickSign call, adds the item to the save, sends it flying, plays a finish effect
 * and hides the sign's parts. Removal goes through a DestroySign event that carries the person
 * data. That event is raised while no position is set, or once the click effect's duration has
 * passed. SetData must run before any click, because ClickSign uses the item and person data it
 * stores.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Holds an item id together with a start and end probability, stored exactly as passed to the
/// constructor.
/// </summary>
public class PeopleSignContent
{
    public int m_itemId;
    public float m_startProbability;
    public float m_endProbability;

    public PeopleSignContent(int itemId, float startP, float endP)
    {
        m_itemId = itemId;
        m_startProbability = startP;
        m_endProbability = endP;
    }
}

public class PeopleSign : MonoBehaviour, IPointerClickHandler
{
    public Image m_icon;
    public Text m_count;
    public StrollPeopleData m_peopleData;
    public Transform m_clickFxPosition;
    [NonSerialized]
    private ItemData m_itemData;

    public List<GameObject> m_hideObjs = new List<GameObject>();
    private Vector3 m_peoplePos;
    private Vector3 m_signPosOffset;
    public Vector3 m_signHeightOffset = new Vector3(0, 0.3f, 0);

    private Canvas m_canvas;
    /// <summary>
    /// Looked up from the parents on first use and then cached.
    /// </summary>
    private Canvas Canvas
    {
        get
        {
            if (m_canvas == null)
            {
                m_canvas = GetComponentInParent<Canvas>();
            }
            return m_canvas;
        }
    }

    private RectTransform m_canvasTf;
    private RectTransform CanvasTf
    {
        get
        {
            if (m_canvasTf == null)
            {
                m_canvasTf = Canvas.GetComponent<RectTransform>();
            }
            return m_canvasTf;
        }
    }

    private RectTransform m_rt;
    private void LateUpdate()
    {
        // A zero position, which is the value before SetData runs, counts as no target, so the
        // sign asks to be destroyed instead of moving.
        if (m_peoplePos != Vector3.zero)
        {
            // The head point is projected with the main camera to screen space, then mapped into
            // the canvas's local space through the canvas's own camera.
            var headScreenPoint = Camera.main.WorldToScreenPoint(m_peoplePos);
            Vector2 offsetPos;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(CanvasTf, headScreenPoint, Canvas.worldCamera, out offsetPos);
            // The position is written only when it changed, so a person standing still does not
            // cause a reassignment every frame.
            if (m_rt.anchoredPosition != offsetPos)
            {
                m_rt.anchoredPosition = offsetPos;
            }
        }
        else
        {
            GameSystem.EventMgr.TriggerEvent(new DestroySign_HandlerEventArgs(m_peopleData));
        }
    }

    #region IPointerClickHandler

    public void OnPointerClick(PointerEventData eventData)
    {
        if (m_peopleData != null)
        {
            // Marks the person data before the reward is handed out.
            m_peopleData.clickSign = true;
        }
        ClickSign();
    }

    public void ClickSign()
    {
        // The item is added to the save before the fly event and the effect are started.
        Singleton<GameSaver>.Instance.AddItem(m_itemData);
        EItemType type = TT2Helper.GetItemType(m_itemData.m_id);
        // Briefcase items also play their own pickup sound.
        if (type == EItemType.Briefcase)
        {
            UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.GetBriefcase);
        }

        // 飞行物品到背包
        GameSystem.EventMgr.TriggerEvent(new UIItemFly_HandlerEventArgs(
                    m_peopleData.m_homeCell.m_pos.m_localPosition + m_signPosOffset,
                    m_peopleData.m_homeCell, m_itemData, EAddItemType.peopleSign));

        // 特效
        GameObject fx = UnitySingleton<ObjectManager>.Instance.InstantiateObject(EFxType.Fx_PeopleSign_Finish);
        if (fx != null)
        {
            ParticleSystem particle = fx.GetComponent<ParticleSystem>();
            if (particle != null)
            {
                // Parenting to the click anchor at zero local offset places the effect on the
                // sign.
                particle.transform.SetParent(m_clickFxPosition);
                particle.transform.localPosition = Vector3.zero;
                particle.Play();

                // Destruction waits for the effect's duration so the burst can finish; if no
                // effect or particle system is found, this method raises no destroy event.
                new CommonTimer(particle.main.duration, finish: () =>
                {
                    GameSystem.EventMgr.TriggerEvent(new DestroySign_HandlerEventArgs(m_peopleData));
                });
            }
        }

        // Hides the sign's parts at once, while the object itself stays until the destroy event is
        // handled.
        foreach (var item in m_hideObjs)
        {
            TT2Helper.SetGameObjectActive(item, false);
        }
        // Drops the cached canvas, so the next Canvas access searches the parents again.
        m_canvas = null;
    }

    #endregion

    /// <summary>
    /// The height offset lifts the tracked point above the given target, and posOffset is kept to
    /// shift the fly start away from the home cell; the parts hidden by ClickSign are switched back
    /// on.
    /// </summary>
    public void SetData(StrollPeopleData peopleData, int itemId, double count, Vector3 targetPos, Vector3 posOffset)
    {
        // Cached here because LateUpdate moves this RectTransform once a position is set.
        m_rt = this.GetComponent<RectTransform>();
        m_peopleData = peopleData;        
        m_itemData = new ItemData(itemId, count);
        m_signPosOffset = posOffset;
        m_peoplePos = targetPos + m_signHeightOffset;
        TT2Helper.LoadSprite(m_icon, m_itemData.m_icon, m_itemData.m_iconAtlas);
        TT2Helper.SetText(m_count, count);
        foreach (var item in m_hideObjs)
        {
            TT2Helper.SetGameObjectActive(item, true);
        }
    }
}
