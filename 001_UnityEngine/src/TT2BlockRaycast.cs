/*
 * A UI graphic that produces no vertices, so it draws nothing but still takes part in raycasts
 * like any Graphic.
 */
using UnityEngine;
using UnityEngine.UI;

public class TT2BlockRaycast : MaskableGraphic
{
    protected TT2BlockRaycast()
    {
        useLegacyMeshGeneration = false;
    }

    /// <summary>
    /// Clear the vertices.
    /// </summary>

    protected override void OnPopulateMesh(VertexHelper toFill)
    {
        toFill.Clear();
    }
}
