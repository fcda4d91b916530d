/*
 * A UIWindow subclass that adds no members of its own.
 */
using GLib.Common;
using UnityEngine.Events;

namespace GLib.UI
{
    public class StartMakeWindow : UIWindow
    {
    }
}
