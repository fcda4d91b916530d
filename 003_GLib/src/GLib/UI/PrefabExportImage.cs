/*
 * Exports this object as an image. OnExportImage hides m_ToImageTool, then passes this GameObject,
 * the name "Classlay" and the offset m_VectPos to GuidPrefabToImage.OnPrefabCutImage.
 */
using GLib.Client;
using GLib.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static UnityEngine.UI.Dropdown;

namespace GLib.UI
{
    public class PrefabExportImage : MonoBehaviour, IPointerDownHandler
    {
        [SerializeField]
        private Vector3 m_VectPos = new Vector3(-25, 115, 0);

        [SerializeField]
        private GameObject m_ToImageTool;


        [SerializeField]
        private MouseType m_MouseType;

    public void OnPointerDown(PointerEventData eventData)
        {
        }

        public void OnExportImage()
        {
            // Hidden before the capture call runs.
            m_ToImageTool.gameObject.SetActive(false);
            GuidPrefabToImage.OnPrefabCutImage("Classlay", gameObject, m_VectPos);
        }
    }

}
