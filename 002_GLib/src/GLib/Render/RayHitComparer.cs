/*
 * Orders boxed RaycastHit values by distance, so Array.Sort puts the nearest hit first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace GLib.Render
{
    public class RayHitComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            RaycastHit h1 = (RaycastHit)x;
            float f = h1.distance;
            return f.CompareTo(((RaycastHit)y).distance);
        }

    }
}
