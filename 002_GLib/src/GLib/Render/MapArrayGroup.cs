/*
 * Declares an empty MonoBehaviour with no fields or behavior of its own.
 */
using UnityEngine;

namespace GLib.Render
{
    public class MapArrayGroup : MonoBehaviour
    {

    }
}
