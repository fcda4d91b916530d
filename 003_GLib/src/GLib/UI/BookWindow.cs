/*
 * Window that listens for HIDE_MYWINDOW from Awake until OnDestroy and routes that event through
 * OnExecute. Show runs the base show and then branches on the current technique.
 */
using GLib.Common;
using UnityEngine;
namespace GLib.UI
{
    public class BookWindow : UIWindow, IEventExecuteSink, IEventSink
    {
        public void Awake()
        {
            GHelp.GetEventEngine().Subscibe(this, WindowAsyncCmdID.HIDE_MYWINDOW, (byte)EM_NotifySourceType.NSTSystem, 0, "");
        }
        public void OnDestroy()
        {
            // Mirrors the Subscibe call in Awake with the same event id, source type and source
            // id, so the sink registration is removed before the object goes away.
            GHelp.GetEventEngine().UnSubscibe(this, WindowAsyncCmdID.HIDE_MYWINDOW, (byte)EM_NotifySourceType.NSTSystem, 0);
        }
        public override void Show()
        {
            base.Show();
            switch (GHelp.GetTechnology())
            {
                case ArtsCrafts.MakingEntanta:
                    break;
                case ArtsCrafts.RuanTuoLuo:
                    break;
            }   
        }

        public void SetSoftWare()
        {
           
        }

        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case WindowAsyncCmdID.HIDE_MYWINDOW:
                    {
                      
                    }
                    break;
            }
        }
    }
}
