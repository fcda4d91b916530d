/*
 * Invisible graphic that still takes part in UI raycasts. OnPopulateMesh clears the vertex helper,
 * so nothing is drawn, while its rect still receives hit tests.
 */
using UnityEngine.UI;

namespace GLib.UI
{
    /// <summary>
    /// 射线检测
    /// </summary>
    public class RectangleRaycast : MaskableGraphic
    {
        protected override void Awake()
        {
            useLegacyMeshGeneration = false;
        }

        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            toFill.Clear();
        }
    }
}
