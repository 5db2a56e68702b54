/*
 * Builds the 3D exhibition of shop decorations and shows one body-part group at a time.
 * InitDecorations spawns each decoration prefab with its own shadow camera. It groups the
 * decorations under one DecorationType per decoration TYPE, created on demand below
 * m_decorationStages, and every group starts hidden. On the decoration-type click event,
 * ChangeShowingType hides the previous group, shows the chosen one and broadcasts its item list.
 * InitDecorations must run before that event, because it creates the dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public class DecorationExhibition : MonoBehaviour
{
    public Camera           m_cameraPrefab;
    public Transform        m_decorationStages;
    public GameObject       m_shaderPrefab;
    public GameObject       m_notSelectPrefab;
    public GameObject       m_selectPrefab;
    public Vector3 m_cameraOffset;
    public Vector3 m_cameraEuler;

    private Dictionary<int, DecorationType>       m_bodyPartDict;
    private DecorationType                  m_curShowingType;
    private List<Decoration>                m_curDecorationList;

    void Awake()
    {
        AddSystemEvents();
    }

    void OnDestroy()
    {
        DetachSystemEvents();
    }

    private void AddSystemEvents()
    {
        GameSystem.EventMgr.AddListener((int)EGameEvent.EGameEvent_ClickOnDecorationType, ChangeShowingType);
    }

    private void DetachSystemEvents()
    {
        GameSystem.EventMgr.DetachListener((int)EGameEvent.EGameEvent_ClickOnDecorationType, ChangeShowingType);
    }

    private void CreateDecorationItem(EXCHANGE_SHOP_DATA shopData)
    {
        DECORATIONS_DATA decorationData = DICT_DECORATIONS.Para[shopData.REWARD];
        GameObject prefab = ResLoader.Load<GameObject>(decorationData.PREFAB);

        GameObject decorationObj = Instantiate(prefab);
        decorationObj.layer = (int)ECameraLayer.ECameraLayer_Exhibition;

        Decoration decoration = decorationObj.GetComponent<Decoration>();
        decoration.InitDecorationItemInExchangeShop(shopData, decorationData, m_shaderPrefab);

        Camera shadowCamera = Instantiate(m_cameraPrefab);
        // The shadow camera is parented under the decoration's shadow socket but left inactive.
        shadowCamera.gameObject.SetActive(false);
        shadowCamera.transform.parent = decoration.m_psShadow;
        shadowCamera.transform.localPosition = m_cameraOffset;
        shadowCamera.transform.localEulerAngles = m_cameraEuler;

        DecorationType decorationType = GetPartSocket(decorationData.TYPE, decorationData.PART_SOCKET);
        decorationType.AddItem(decoration, prefab);
    }

    /// <summary>
    /// Returns the group for a decoration TYPE, creating it on first use as a GameObject named
    /// after that PART_SOCKET. Later items of the same TYPE reuse the group whatever their socket
    /// name.
    /// </summary>
    private DecorationType GetPartSocket(int type, string partSocket)
    {
        DecorationType decorationType = null;
        if (!m_bodyPartDict.TryGetValue(type, out decorationType))
        {
            GameObject partSocketObj = new GameObject(partSocket);
            partSocketObj.layer = (int)ECameraLayer.ECameraLayer_Exhibition;

            partSocketObj.transform.parent = m_decorationStages;
            partSocketObj.transform.localPosition = Vector3.zero;

            decorationType = partSocketObj.AddComponent<DecorationType>();
            m_bodyPartDict.Add(type, decorationType);

            // Deactivation comes after AddComponent because Unity runs DecorationType.Awake at
            // once on an active object, and Awake creates the item list that AddItem needs.
            partSocketObj.SetActive(false);
        }
        return decorationType;
    }

    private bool ChangeShowingType(IEvent evt)
    {
        int type = (int)evt.GetParam1();
        if (m_curShowingType != null)
        {
            m_curShowingType.gameObject.SetActive(false);
        }

        // Throws KeyNotFoundException when no decoration of that TYPE was created in
        // InitDecorations.
        m_curShowingType = m_bodyPartDict[type];
        m_curShowingType.gameObject.SetActive(true);

        m_curDecorationList = m_curShowingType.DecorationItems;
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EGameEvent.EGameEvent_EnableCurDecorations, m_curDecorationList));

        return false;
    }

    public void InitDecorations(List<EXCHANGE_SHOP_DATA> shopDatas)
    {
        m_bodyPartDict = new Dictionary<int, DecorationType>();
        foreach (EXCHANGE_SHOP_DATA shopData in shopDatas)
        {
            CreateDecorationItem(shopData);
        }

        foreach (DecorationType type in m_bodyPartDict.Values)
        {
            type.gameObject.SetActive(false);
        }
    }
}
