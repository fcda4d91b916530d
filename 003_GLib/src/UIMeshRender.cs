/*
 * Sends the assigned mesh and material to the required CanvasRenderer on Start, also in edit mode,
 * and again from the Update Data context menu.
 */
using UnityEngine;

/// <summary>
/// 不依赖mesh renderer，直接通过uiRender 渲染
/// </summary>
[ExecuteInEditMode]
[RequireComponent(typeof(CanvasRenderer))]
public class UIMeshRender : MonoBehaviour {
    public Mesh mesh;
    public Material  customMaterial;

    CanvasRenderer   m_CanvasRender;

    // Use this for initialization
    void Start () {
        m_CanvasRender = GetComponent<CanvasRenderer>();
        ChangeData();
    }
 
    [ContextMenu("Update Data")]
    void ChangeData() {
        // Later edits to the mesh or material fields apply only when ChangeData runs again.
        m_CanvasRender.SetMaterial(customMaterial, null);
        m_CanvasRender.SetMesh(mesh);
    }
}
