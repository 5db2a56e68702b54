/*
 * Feeds five scores to a PetAptitudeGraph that draws them into m_radarMesh. Each frame it keeps
 * the radar materials' render queue one above widgetInFrontOfMe's draw call. The graph is created
 * on the first UpdateData, so later edits to m_normalizingValue or m_maxValue have no effect,
 * while UVs and angles are re-applied on every call.
 */
using UnityEngine;

/// <summary>
/// 控件类 五维评分条
/// </summary>
public class UIFiveDimensionScore : MonoBehaviour
{
    public MeshFilter m_radarMesh;  // meshfilter
    public Renderer m_radarRenderer;
    public UIWidget widgetInFrontOfMe;   // 希望被显示于顶上的东西

    public Vector2[] m_radarTextureUV; //贴图坐标

    public float m_radarOriginAngle = 60f;
    public float m_trangleAngle = 60f;

    public int m_normalizingValue = 1;
    public int m_maxValue = 1;

    PetAptitudeGraph m_graph = null;  // 五维评分图

    /// <summary>
    /// Starts at 0, so the first valid widget queue always differs from it and gets applied.
    /// </summary>
    private int m_radarRenderQueue = 0;

    Vector2[] RadarTexture
    {
        get { return m_radarTextureUV; }
    }

   
    void Update()
    {
        UpdateSortUI();
    }

    public void UpdateData(float[] values)
    {
        Debugger.LogDebug("[jorin] UpdateData Values.len = {0}", values.Length);

        // 重新显示，可能已经被隐藏了
        this.gameObject.SetActive(true);

        // 数据
        if (m_graph == null)
        {
            m_graph = new PetAptitudeGraph(m_normalizingValue, m_maxValue);
        }

        m_graph.TextureUV = this.RadarTexture;

        m_graph.origin = this.m_radarOriginAngle;
        m_graph.offset = this.m_trangleAngle;

        m_graph.OnCreateGraph(values, m_radarMesh);

        UpdateSortUI();
    }

    private void UpdateSortUI()
    {
        if (widgetInFrontOfMe != null && widgetInFrontOfMe.drawCall != null)
        {
            // A widget queue of 3000 gives the radar 3001, so the radar is drawn after that
            // widget.
            int renderQueue = widgetInFrontOfMe.drawCall.renderQueue + 1;
            // Skips the material loop when the queue is unchanged; reading Renderer.materials
            // creates per-renderer material instances.
            if (renderQueue != m_radarRenderQueue)
            {
                m_radarRenderQueue = renderQueue;
                if (m_radarRenderer != null)
                {
                    foreach (Material material in m_radarRenderer.materials)
                    {
                        if (material.renderQueue != m_radarRenderQueue)
                        {
                            material.renderQueue = m_radarRenderQueue;
                        }
                    }
                }
            }
        }
    }

    public void OnHided()
    {
        this.gameObject.SetActive(false);
    }
}
