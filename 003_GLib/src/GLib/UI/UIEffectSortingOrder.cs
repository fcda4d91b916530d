/*
 * Applies the Inspector-set sortingOrder once, in Start, to the Renderer on the same object. This
 * decides how a UI effect layers against other renderers. Objects without a Renderer are left
 * alone.
 */
using UnityEngine;

namespace GLib.UI
{
    [DisallowMultipleComponent]
    public class UIEffectSortingOrder : MonoBehaviour
    {
        public int sortingOrder = 0;


        void Start()
        {

            Renderer renderer = gameObject.GetComponent<Renderer>();
            if (renderer != null)
            {
                renderer.sortingOrder = sortingOrder;

            }
        }
    }
}
