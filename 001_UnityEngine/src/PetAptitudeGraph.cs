/*
 * Builds a five-spoke radar mesh. OnCreateGraph multiplies each input by the factor set in the
 * constructor. OnSetVertices turns the first five scaled values into points around a centre
 * vertex. CreateMeshFilter then writes those points, a fixed fan of five triangles and the
 * TextureUV array into a MeshFilter's mesh. The angle fields origin and offset are read only when
 * vertices are built, so callers must set them before OnCreateGraph.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 宠物资质雷达图
/// </summary>
public class PetAptitudeGraph
{
    Vector2[] m_uv;

    //  Data
    private int normalizingValue = 1; //normalize vertex length to (0,1)    
    /// <summary>
    /// Multiplier applied to every input value; it stays 1.0 when the parameterless constructor is
    /// used, so values then pass through unscaled.
    /// </summary>
    private float noramlizing = 1.0f;

    /// <summary>
    ///  五边形中心角度设置
    /// </summary>
    public float origin = 33f;

    /// <summary>
    /// 三角形顶点角度
    /// </summary>
    public float offset = 72f;
   
    public PetAptitudeGraph()
    {
      normalizingValue= 1;
    }

    /// <summary>
    /// 用于传递纹理坐标
    /// </summary>
    public Vector2[] TextureUV
    {       
        get {
            if (this.m_uv == null)
            {
                // Lazily replaces a null array with an empty one, so mesh.uv is never given null.
                this.m_uv = new Vector2[0];
            }
            return this.m_uv;
        }
       
        set
        {
            this.m_uv= value;
        }
       
    }

    public PetAptitudeGraph(int normalizingValue, int maxValue)
    {
        this.normalizingValue = normalizingValue;
        // The int is cast to float before dividing so the ratio is not truncated: normalizingValue
        // 1 and maxValue 100 give 0.01, turning a value of 80 into a spoke length of 0.8. A
        // maxValue of 0 gives float infinity, not an exception.
        this.noramlizing = (float)normalizingValue / maxValue;
    }

    public void OnCreateGraph(float[] values, MeshFilter meshfilter)
    {
        float[] normalizingValues = new float[values.Length];
        for (int i = 0; i < values.Length; i++)
        {
            normalizingValues[i] = values[i] * this.noramlizing;
        }

        List<Vector3> vercitesList = OnSetVertices(normalizingValues);
        CreateMeshFilter(vercitesList, meshfilter);
    }

    /// <summary>
    /// 设置极坐标转换为平面坐标
    /// </summary>
    /// <param name="values">每个雷达条的属性值</param>
    public List<Vector3> OnSetVertices(float[] values)
    {
            //values.Length值只能为5
            float[] testValue = new float[] {
                        values[0],
                        values[1],
                        values[2],
                        values[3],
                        values[4]
            };

            // Only values[0] to values[4] are used. An input shorter than five throws
            // IndexOutOfRangeException, and extra entries are dropped.
            values = testValue;

            // Vertex 0 is the shared centre that every triangle in CreateMeshFilter uses, so spoke
            // i ends up at index i + 1.
            List<Vector3> vertices = new List<Vector3>() { Vector3.zero };

            for (int i = 0; i < values.Length; i++)
            {
                Vector3 v3 = Vector3.right * values[i];       //记录五个顶点在坐标系中的位置
                // Angles step clockwise around z. With origin 33 and offset 72, the spokes sit at
                // 33, -39, -111, -183 and -255 degrees.
                float angle = (origin - (offset * i));        //计算每个顶点的俯仰角  
                Quaternion quaternion = Quaternion.Euler(angle * Vector3.forward); //获取转换后的顶点附近方向
                // Rotating a vector of length values[i] along +x about the z axis places the point
                // at exactly that distance from the centre.
                Vector3 v3Offset = quaternion * v3;           //计算每个顶点的实际位置
                vertices.Add(v3Offset);   //提交到列表中
            }
            return vertices;
    }

    /// <summary>
    /// 创建meshFilter到meshRenderer对应的mesh数据源
    /// </summary>
    /// <param name="vertices"></param>
    /// <param name="meshfilter"></param>
    public void CreateMeshFilter(List<Vector3> vertices, MeshFilter meshfilter)
    {
        //网格上五个三角形索引数据
        List<int> triangles = new List<int>(){ 0,1,2,
                                              0,2,3,
                                              0,3,4,
                                              0,4,5,
                                              0,5,1
                                            };

        // A null filter returns quietly, so the vertices that were built are discarded.
        if (meshfilter == null)
        {
            return;
        }

        //将值传到mesh的MeshFilter组件中
        meshfilter.mesh.vertices = vertices.ToArray();
        // The fan 0-1-2 … 0-5-1 closes the pentagon and refers to indices up to 5. Because of
        // this, six vertices must already be assigned before the triangles are.
        meshfilter.mesh.triangles = triangles.ToArray();
        meshfilter.mesh.uv = this.TextureUV;
    }
}
