/*
 * Empties the assigned TextMesh's text whenever this component is disabled, if a mesh is assigned.
 */
using UnityEngine;

namespace GLib.Render
{
public class ShowTextInLEDCtrl : MonoBehaviour {

    /// <summary>
    ///复位数字
    /// </summary>
    public TextMesh mesh;

    void OnDisable()
    {
        if (mesh != null)
        {
            mesh.text = "";
        }
    }
}
}
