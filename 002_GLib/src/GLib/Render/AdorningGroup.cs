/*
 * Loads and unloads a batch of decorations through AdorningManager. Each entry in m_AdorningList
 * is an index into the layer's adorningDataList. A flag keeps repeated load or unload calls from
 * reaching the manager twice.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GLib.Render
{
    public class AdorningGroup :  MonoBehaviour
    {
        [SerializeField]
        private List<int> m_AdorningList;
        [System.NonSerialized]
        public Vector3 position;
        public uint m_nSpaceID = 0;
        public Vector3 m_CenterPosition;
        [System.NonSerialized]
        public bool isLoadedOrLoading = false;

        void Awake()
        {
            // Caches the world position once at Awake, so later moves of the transform do not
            // update it.
            position = transform.position;
        }

        public void LoadAdornings(AdorningLayer adorningLayer, bool enablePool,bool enableStaticBatching,bool preload = false, LoadPriority priority = LoadPriority.Normal)
        {
            if (isLoadedOrLoading)
                return;
            // A preload leaves the flag false, so a later real load still runs, and an unload
            // after only a preload returns early.
            isLoadedOrLoading = !preload;
            for (int i = 0; i < m_AdorningList.Count; i++)
            {
                AdorningManager.Instance.LoadAdorning(adorningLayer.adorningDataList[m_AdorningList[i]], transform,
                    priority, enablePool, enableStaticBatching,preload); 
            }
        }

        public void UnLoadAdornings(AdorningLayer adorningLayer,bool destroy = true)
        {
            if (!isLoadedOrLoading)
                return;
            for (int i = 0; i < m_AdorningList.Count; i++)
            {
                // Unloads by each record's id, not by the list index that was used for loading.
                AdorningManager.Instance.UnLoadAdorning(adorningLayer.adorningDataList[m_AdorningList[i]].id, destroy);
            }
            isLoadedOrLoading = false;
        }

        private class AdorningRecord
        {
            public int id;
            public Adorning Adorning;

            public AdorningRecord(int id, Adorning adorning)
            {
                this.id = id;
                this.Adorning = adorning;
            }
        }
    }
}
