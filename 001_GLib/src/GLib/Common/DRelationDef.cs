/*
 * Declares an empty internal class, visible only inside its own assembly.
 */
using UnityEngine;

namespace GLib.Common
{
    internal class DRelationDef
    {
    }
}
