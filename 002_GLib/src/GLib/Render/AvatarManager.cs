/*
 * Shows one object from m_ShouShis, chosen by the avatar index kept in GHelp, and sets a matching
 * camera. Awake hides every entry and subscribes to the hand-switch event from the skill source.
 * OnExecute routes that event to QieHuan, which hides all entries again before showing the
 * selected one. OnDestroy hides the entries, sets the stored index to -1 and unsubscribes with the
 * same event id and source type used in Awake.
 */
using GLib.Common;
using System.Collections.Generic;
using UnityEngine;

namespace GLib.Render
{
    public class AvatarManager : MonoBehaviour,IEventExecuteSink
    {
      
        public List<GameObject> m_ShouShis;
        private void Awake()
        {
            if (m_ShouShis.Count!=0)
            {
                foreach (GameObject item in m_ShouShis)
                {
                    item.SetActive(false);
                }

            }
            GlobalGame.Instance.EventEngine.Subscibe((IEventExecuteSink)this, (ushort)GameEvent.EVENT_HANDSWITCH, (byte)EVENT_SOURCE_TYPE.EVENT_SOURCE_SKILL, 0, "");
        }
        public void OnDestroy()
        {
            if (m_ShouShis.Count != 0)
            {
                foreach (GameObject item in m_ShouShis)
                {
                    item.SetActive(false);
                }
            }
            GHelp.SetAvatarIndex(-1);
            GlobalGame.Instance.EventEngine.UnSubscibe((IEventExecuteSink)this, (ushort)GameEvent.EVENT_HANDSWITCH, (byte)EVENT_SOURCE_TYPE.EVENT_SOURCE_SKILL, 0);

        }
        public void QieHuan()
        {
          
                // With an empty list nothing is hidden or shown, and the camera is left alone.
                if (m_ShouShis.Count != 0)
                {
                    foreach (GameObject item in m_ShouShis)
                    {
                        item.SetActive(false);
                    }

                // -1 means no selection; any other index is used directly, so it must be below
                // m_ShouShis.Count.
                if (GHelp.GetAvatarIndex() != -1)
                {
                    m_ShouShis[GHelp.GetAvatarIndex()].SetActive(true);
                    // Index 1, for example, shows the second entry and calls SetCamera(35, ...);
                    // an index above 2 shows its entry with no camera change.
                    switch (GHelp.GetAvatarIndex())
                    {
                        case 0:
                            GHelp.SetCamera(34, 1, false, null);
                            break;
                        case 1:
                            GHelp.SetCamera(35, 1, false, null);
                            break;
                        case 2:
                            GHelp.SetCamera(36, 1, false, null);
                            break;
                        default:
                            break;
                    }

                }
               
            }
            
           
        }
        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            // Only EVENT_HANDSWITCH is acted on; other event ids fall through.
            switch (wEventID)
            {
                case ((ushort)GameEvent.EVENT_HANDSWITCH):
                    {
                        QieHuan();
                        break;

                    }
                   
            }
        }




    }
}
