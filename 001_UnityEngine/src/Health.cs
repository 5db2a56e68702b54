/*
 * Shows a unit's hit points as a row of NGUI icons that follows a world-space anchor. Init starts
 * a coroutine that waits for a UIRoot and a main camera, then builds the grid with one icon per
 * point. Update keeps moving the grid, and UpdateHealth and ResetHealth toggle icons against the
 * shared m_currentHealth count.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class Health : MonoBehaviour {

    public int m_health;

    public Transform m_hpPoint;
    public UIGrid m_gridPrefab;
    public GameObject m_hpUIPrefab;

    public int m_currentHealth;
    public List<Transform> m_uiObjectList;
    public UIGrid m_gridParent;

    private UIRoot m_uiRoot;

    #region 初始化
    public void Init(int health)
    {
        StartCoroutine(DelayInit(health));
    }

    IEnumerator DelayInit(int health)
    {
        //等待
        InvokeRepeating("FindUIRoot", 0.1f, 0.1f);
        // FindUIRoot runs every 0.1 s until both a UIRoot and Camera.main exist; only then can the
        // anchor be projected into UI space.
        yield return new WaitUntil(() => (null != m_uiRoot && null != Camera.main));
        CancelInvoke("FindUIRoot");

        m_gridParent = Instantiate(m_gridPrefab);

        m_currentHealth = m_health = health;

        Vector3 worldPos = m_hpPoint.position;
        // The anchor goes from world to screen through the main camera, then from screen to world
        // through the camera drawing the grid's layer, with z zeroed for the UI plane.
        worldPos = Camera.main.WorldToScreenPoint(worldPos);
        worldPos.z = 0;

        Camera ugui = NGUITools.FindCameraForLayer(m_gridParent.gameObject.layer);
        worldPos = ugui.ScreenToWorldPoint(worldPos);
        m_gridParent.transform.parent = m_uiRoot.transform;
        m_gridParent.transform.localScale = Vector3.one;
        m_gridParent.transform.position = worldPos;
        for (int i = 0; i < m_health; i++)
        {
            Transform trans = Instantiate(m_hpUIPrefab).transform;
            trans.parent = m_gridParent.transform;
            trans.localScale = Vector3.one;
        }
        m_gridParent.Reposition();

        m_uiObjectList = m_gridParent.GetChildList();
    }
    #endregion

    #region 血条跟随
    private void Update()
    {
        UpdatePosition();
    }

    private void UpdatePosition()
    {
        // Each guard returns early, so the bar stays put before DelayInit has built the grid or
        // while no camera exists.
        if (null == m_hpPoint)
        {
            return;
        }

        Vector3 worldPos = m_hpPoint.position;
        if (null == Camera.main)
        {
            return;
        }

        worldPos = Camera.main.WorldToScreenPoint(worldPos);
        worldPos.z = 0;

        if (null == m_gridParent)
        {
            return;
        }

        Camera cam = NGUITools.FindCameraForLayer(m_gridParent.gameObject.layer);
        if (null == cam)
        {
            return;
        }

        worldPos = cam.ScreenToWorldPoint(worldPos);
        m_gridParent.transform.parent = m_uiRoot.transform;
        m_gridParent.transform.localScale = Vector3.one;
        m_gridParent.transform.position = worldPos;
    }
    #endregion

    /// <summary>
    /// 查找当前组件所属的UIRoot
    /// </summary>
    private void FindUIRoot()
    {
        UIBattle uiBattle = FindObjectOfType<UIBattle>();
        if (null != uiBattle)
        {
            m_uiRoot = uiBattle.GetComponentInParent<UIRoot>();
            return;
        }

        UIMapEditorControl uiEditor = FindObjectOfType<UIMapEditorControl>();
        if (null != uiEditor)
        {
            m_uiRoot = uiEditor.GetComponentInParent<UIRoot>();
        }
    }

    private void OnDestroy()
    {
        // The grid sits under the UIRoot, not under this object, so it would outlive this object
        // unless destroyed here.
        if (null != m_gridParent)
        {
            Destroy(m_gridParent.gameObject);
        }
    }

    public void UpdateHealth(int hp)
    {
        // Example: with 3 points and UpdateHealth(1) from full, icons 0 and 1 stay shown and icon
        // 2 is hidden; if the count falls below zero, the first loop does nothing and Max keeps
        // the second loop starting at 0, hiding all icons.
        m_currentHealth -= hp;

        for (int i = 0; i < m_currentHealth; ++i)
        {
            m_uiObjectList[i].gameObject.SetActive(true);
        }

        for (int i = Mathf.Max(0, m_currentHealth); i < m_health; ++i)
        {
            m_uiObjectList[i].gameObject.SetActive(false);
        }
    }

    public void ResetHealth()
    {
        m_currentHealth = m_health;

        for (int i = 0; i < m_currentHealth; ++i)
        {
            m_uiObjectList[i].gameObject.SetActive(true);
        }
    }
}
