/*
 * On start, sets point filtering on the font texture of every dynamic-font Text under this object,
 * including inactive ones. Each checked link in the chain must be non-null. Because the texture
 * belongs to the font's material, the change affects every Text that uses that font.
 */
using GLib.Common;
using UnityEngine;
using UnityEngine.UI;

namespace GLib.UI
{
    public class WindowAdapter : MonoBehaviour
    {
        void Start()
        {
            Text[] tegComponents = this.gameObject.GetComponentsInChildren<Text>(true);
            foreach (Text t in tegComponents)
            {
                Text tx = t.GetComponent<Text>();
                if (tx != null && tx.font != null && tx.font.dynamic && tx.font.material != null && tx.font.material.mainTexture != null)
                {
                    tx.font.material.mainTexture.filterMode = FilterMode.Point;
                }
            }
        }
    }

}
