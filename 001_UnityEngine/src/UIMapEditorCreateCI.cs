/*
 * Scene picker shown inside the map creation panel. Show builds one entry per scene, optionally
 * keeping only scenes found in the bag. It then waits for the UI camera before filling the
 * circular scroll view and proposing a random map name. List items set SceneID as the selection
 * changes, which updates the description label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TelmeDex;

public class UIMapEditorCreateCI : MonoBehaviour
{
    public DaldanexCirculatoryScrollView m_selectScrollView;
    public DaldanexLabel m_sceneDes;
    public UIInput m_mapNameInput;
    /// <summary>
    /// Set on the first Show call; later calls return at once, so the list is built only once.
    /// </summary>
    public bool m_isFristShow = false;

    private int m_sceneID;
    public int SceneID
    {
        get
        {
            return m_sceneID;
        }
        set
        {
            m_sceneID = value;
            SCENES_DATA scenesData;
            // An id missing from the scene table is still stored, but the description keeps its
            // previous text.
            if( ! DICT_SCENES.Para.TryGetValue(m_sceneID, out scenesData) )
            {
                return;
            }
            m_sceneDes.Text = scenesData.DESCRIPTION;
        }
    }

    /// <summary>
    /// When true, scenes not found in the bag are left out of the list.
    /// </summary>
    public bool m_saverFromBag=false;

    public void Show()
    {
        if (m_isFristShow)
        {
            return;
        }
        m_isFristShow = true;
        List<CIItemData_SelectBG> dataList = new List<CIItemData_SelectBG>();
        var enumData= DICT_SCENES.Para.GetEnumerator();
        CIItemData_SelectBG scenedata;
        ObjItem itemObj;
        while (enumData.MoveNext())
        {
            scenedata = new CIItemData_SelectBG(enumData.Current.Key, this);
            if (m_saverFromBag)
            {
                itemObj = Singleton<GameSaver>.Instance.Recoder.Bag.FindItem(enumData.Current.Key);
                if (itemObj==null)
                {
                    continue;
                }
            }
            dataList.Add(scenedata);
        }

        // The flag above is already set, so later Show calls do not rebuild an empty list.
        if (dataList.Count <= 0)
        {
            Debugger.LogError("[devB]没有场景可选");
            return;
        }
        StartCoroutine(FindCamera(dataList));
    }



    public void SetMapName(string mapName)
    {
        m_mapNameInput.defaultText = mapName;
        m_mapNameInput.value = mapName;
    }

    private IEnumerator FindCamera(List<CIItemData_SelectBG> dataList)
    {
        // WaitUntil checks the predicate once per frame. The scroll view is filled only after the
        // camera named here exists, is assigned and is active.
        yield return new WaitUntil(delegate ()
        {
            GameObject UICamera = GameObject.Find("DaldanexBase - UICamera");
            if (UICamera == null)
            {
                return false;
            }
            m_selectScrollView.m_csv.sourceCamera = UICamera.GetComponent<Camera>();
            return m_selectScrollView.m_csv.sourceCamera != null && m_selectScrollView.m_csv.sourceCamera.gameObject.activeSelf;
        });
        m_selectScrollView.CreateChildren<UIMapEditorMapItem>(dataList);
        //取出多语言
        int language = 1;
        switch (DaldanexLabelLocalization.LANGUAGE)
        {
            case LANGUAGE.SIMPLIFIED_CHINESE:
                language = 1;
                break;
            case LANGUAGE.ENGLISH:
                language = 2;
                break;
            case LANGUAGE.JAPANESE:
                language = 3;
                break;
        }
        string[] Names = DICT_SCENE_NAME.Para[language].NAME;

        int nameCount = Names.Length;
        string mapName = Names[UnityEngine.Random.Range(0, nameCount)];
        mapName = mapName.Replace("'", "");
        m_mapNameInput.defaultText = mapName;
        m_mapNameInput.value = mapName;
    }


}
