// Stand-in for Unity's Renderer family (MeshRenderer, SkinnedMeshRenderer, SpriteRenderer, TrailRenderer,
// LineRenderer), MeshFilter, Mesh and SortingLayer: the materials and settings are kept; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    namespace Rendering
    {
        public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
    }

    /// <summary>The stand-in's project has the one sorting layer, Default (id 0, value 0), and keeps ids as their values.</summary>
    public static class SortingLayer
    {
        public static int GetLayerValueFromID(int id) { return id; }
    }

    public class Renderer : Component
    {
        Material[] m_shared = new Material[0];
        [System.NonSerialized] bool m_instanced;

        public bool enabled { get; set; } = true;
        /// <summary>
        /// Unity's isVisible is true only while some camera sees the renderer; this stub only
        /// checks enabled and the active hierarchy.
        /// </summary>
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingLayerID { get; set; }
        public bool receiveShadows { get; set; } = true;
        public Rendering.ShadowCastingMode shadowCastingMode { get; set; } = Rendering.ShadowCastingMode.On;
        /// <summary>
        /// Unity gives the world bounds of what is drawn; this stub always gives a zero-size box at
        /// the transform's position.
        /// </summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

        public Material sharedMaterial { get { return m_shared.Length > 0 ? m_shared[0] : null; } set { m_shared = new[] { value }; m_instanced = false; } }
        public Material[] sharedMaterials { get { return (Material[])m_shared.Clone(); } set { m_shared = (Material[])value.Clone(); m_instanced = false; } }
        /// <summary>As in Unity, the first use makes this renderer's own copies of its shared materials.</summary>
        public Material material { get { return materials.Length > 0 ? m_shared[0] : null; } set { sharedMaterial = value; m_instanced = true; } }
        public Material[] materials
        {
            get
            {
                if (!m_instanced)
                {
                    for (int i = 0; i < m_shared.Length; i++) if (m_shared[i] != null) m_shared[i] = new Material(m_shared[i]);
                    m_instanced = true;
                }
                return (Material[])m_shared.Clone();
            }
            set { m_shared = (Material[])value.Clone(); m_instanced = true; }
        }

        MaterialPropertyBlock m_block;
        public void GetPropertyBlock(MaterialPropertyBlock dest) { dest.CopyFrom(m_block); }
        public void SetPropertyBlock(MaterialPropertyBlock properties) { m_block = new MaterialPropertyBlock(); m_block.CopyFrom(properties); }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
        public Transform[] bones { get; set; } = new Transform[0];
        public Transform rootBone { get; set; }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
        public Vector2 size { get; set; }
    }

    public sealed class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
        public bool emitting { get; set; } = true;
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public Gradient colorGradient { get; set; } = new Gradient();
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        /// <summary>
        /// Unity removes the trail's points here; this stub keeps no points, so Clear does nothing.
        /// </summary>
        public void Clear() { }
    }

    public sealed class LineRenderer : Renderer
    {
        Vector3[] m_positions = new Vector3[0];
        public int positionCount { get { return m_positions.Length; } set { System.Array.Resize(ref m_positions, value); } }
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public bool useWorldSpace { get; set; } = true;
        public void SetPosition(int index, Vector3 position) { m_positions[index] = position; }
        public Vector3 GetPosition(int index) { return m_positions[index]; }
        public void SetPositions(Vector3[] positions) { m_positions = (Vector3[])positions.Clone(); }
    }

    public sealed class MeshFilter : Component
    {
        Mesh m_mesh;
        public Mesh sharedMesh { get { return m_mesh; } set { m_mesh = value; } }
        /// <summary>
        /// Unity's mesh getter gives this filter its own copy of the shared mesh; this stub returns
        /// the shared mesh itself and makes a new empty one only when none is set.
        /// </summary>
        public Mesh mesh { get { return m_mesh ?? (m_mesh = new Mesh()); } set { m_mesh = value; } }
    }

    public sealed class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public int[] triangles { get; set; } = new int[0];
        public int vertexCount { get { return vertices.Length; } }
        public Bounds bounds { get; set; }
        public void Clear() { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; colors = new Color[0]; triangles = new int[0]; }
        public void RecalculateBounds()
        {
            if (vertices.Length == 0) { bounds = new Bounds(); return; }
            var b = new Bounds(vertices[0], Vector3.zero);
            foreach (Vector3 v in vertices) b.Encapsulate(v);
            bounds = b;
        }
        /// <summary>
        /// Unity computes normals from the triangles; this stub leaves normals unchanged.
        /// </summary>
        public void RecalculateNormals() { }
        public void SetVertices(List<Vector3> v) { vertices = v.ToArray(); }
        /// <summary>
        /// The submesh argument is ignored, unlike Unity, which sets the triangles of that submesh
        /// only.
        /// </summary>
        public void SetTriangles(int[] t, int submesh) { triangles = t; }
        /// <summary>
        /// Only channel 0 is stored; Unity also keeps the other UV channels.
        /// </summary>
        public void SetUVs(int channel, List<Vector2> u) { if (channel == 0) uv = u.ToArray(); }
        public void SetColors(List<Color> c) { colors = c.ToArray(); }
    }
}
