/*
 * Shows a tile's interaction text in a floating box when the player left-clicks it. Clicking a
 * non-tile object with a PlayerController plays a random animation instead. Awake creates the
 * hidden box and polls until the battle UI root and UI camera exist, then attaches the box to that
 * root. A coroutine timer hides the box again, and each new message restarts that timer.
 */
using UnityEngine;
using System.Collections;

public class TileClickShowMessage : MonoBehaviour
{
    public UITileMessageBox m_messagePrefab;
    public float m_messageOffest = 0.1f;
    public float m_messageShownTime = 2f;
    UIRoot m_parentRoot;
    Camera m_uiCamera;
    UITileMessageBox m_messageUI;
    float m_shownTimer;
    Coroutine m_coroutine;

    int m_tilelayerMask;

    /// <summary>
    /// Recreates the box if it was destroyed, since Unity's null check is true for destroyed
    /// objects.
    /// </summary>
    UITileMessageBox MessageUI
    {
        get
        {
            if (m_messageUI != null) { return m_messageUI; }
            m_messageUI = Instantiate(m_messagePrefab);
            m_messageUI.gameObject.SetActive(false);
            return m_messageUI;
        }
        set
        {
            m_messageUI = value;
        }
    }

    void Awake()
    {
        m_messageUI = Instantiate(m_messagePrefab);
        m_messageUI.gameObject.SetActive(false);
        // Polls every 0.1 s because the battle UI may not exist yet; the polling stops once both
        // the root and the camera are found.
        InvokeRepeating("FindUIRootAndUICamera",0.1f,0.1f);

        m_tilelayerMask = ~LayerMask.GetMask("UI");

        if (PlayerPrefs.HasKey("BattleTimeScale"))
        {
            var playerScale = PlayerPrefs.GetFloat("BattleTimeScale");
            // A saved scale lengthens the display time: 2 s with a scale of 0.5 gives 3 s.
            m_messageShownTime *= (1f + playerScale);
        }
    }

    void FindUIRootAndUICamera()
    {
        if (m_parentRoot == null)
        {
            UIBattle battleUI = FindObjectOfType<UIBattle>();
            if (battleUI != null)
            {
                m_parentRoot = battleUI.GetComponentInParent<UIRoot>();
            }
        }

        if (m_uiCamera == null)
        {
            m_uiCamera = NGUITools.FindCameraForLayer(MessageUI.gameObject.layer);
        }

        if (m_parentRoot != null && m_uiCamera != null)
        {
            MessageUI.transform.parent = m_parentRoot.transform;
            MessageUI.transform.localScale = Vector3.one;
            // CancelInvoke with no arguments cancels every pending Invoke on this behaviour, not
            // only this poll.
            CancelInvoke();
        }
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hitInfo;
            if (Physics.Raycast(ray, out hitInfo, 100f, m_tilelayerMask))
            {
                int id;
                // Tile objects are named by their numeric id; a name that does not parse is
                // checked for a PlayerController instead.
                if (int.TryParse(hitInfo.collider.gameObject.name, out id))
                {
                    TILE_BEHAVIOR_PREFAB_DATA data;
                    if (DICT_TILE_BEHAVIOR_PREFAB.Para.TryGetValue(id, out data))
                    {
                        string message = data.INTERACTION_INFO;
                        if (!string.IsNullOrEmpty(message))
                        {
                            var point = hitInfo.transform;
                            // Climbs until point is a direct child of a root-level object, so the
                            // box goes over that object rather than the hit child. The hit object
                            // needs at least one parent for this loop.
                            while (point.parent.parent!=null )
                            {
                                point = point.parent;
                            }
                            Vector3 pos = point.position;
                            pos.y += m_messageOffest;
                            // The world point goes through the main camera to screen space and
                            // back out through the UI camera. Its z is then zeroed so the box sits
                            // on the UI plane.
                            pos = Camera.main.WorldToScreenPoint(pos);
                            pos = m_uiCamera.ScreenToWorldPoint(pos);
                            pos.z = 0;
                            MessageUI.ShowMessageBox(data.INTERACTION_INFO, pos);
                            // A click while the box is shown resets the running timer instead of
                            // starting a second coroutine.
                            if (m_coroutine == null)
                            {
                                m_coroutine = StartCoroutine(HideMessageUI());
                            }
                            else
                            {
                                m_shownTimer = 0;
                            }
                        }
                    }
                }
                else
                {
                    PlayerController player = hitInfo.transform.GetComponent<PlayerController>();
                    if (player != null)
                    {
                        player.PlayRandomAnims();
                    }
                }
            }
        }
    }

    IEnumerator HideMessageUI()
    {
        // Adds frame time until m_messageShownTime is reached, then clears the handle so the next
        // click starts a fresh coroutine.
        while (m_shownTimer < m_messageShownTime)
        {
            m_shownTimer += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }
        m_shownTimer = 0;
        m_coroutine = null;
        MessageUI.HideMessageBox();
    }
}
