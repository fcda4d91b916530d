/*
 * OnExecute is virtual so subclasses can handle events; here it matches no event id, and
 * SwitchBrushes has no body.
 */
using GLib.Common;
using UnityEngine;

namespace GLib.Render
{
    public class BrushesTool : MonoBehaviour,IEventExecuteSink
    {
        public virtual void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
            }
        }
        void SwitchBrushes(int id)
        {
        }
    }
}
