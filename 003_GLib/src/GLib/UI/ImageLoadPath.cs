/*
 * Holds a shared resource path prefix for tool images as a public static field, so any code can
 * read or reassign it.
 */
using UnityEngine;

namespace GLib.UI
{
    public static class ImageLoadPath
    {
        public static string ToolImagePath = @"UI/ToolImage";
    }
}
