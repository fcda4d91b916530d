/*
 * Declares an empty MonoBehaviour component in the render namespace.
 */
using UnityEngine;

namespace GLib.Render{
    public class CameraMOve : MonoBehaviour{
    }
}
