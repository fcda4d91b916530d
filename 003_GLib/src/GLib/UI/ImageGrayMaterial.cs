/*
 * Switches an Image between the assigned material and none: Show(true) applies the material, and
 * Show(false) clears it so the Image uses its default material.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GLib.UI
{
    public class ImageGrayMaterial : MonoBehaviour
    {
        public Image image;

        public Material material;

        public void Awake()
        {
        }

        public void Show(bool IsShow)
        {
            if(IsShow)
            {
                image.material = material;
            }
            else
            {
                image.material = null;
            }
        }

        public void OnDestroy()
        {

        }
    }
}
