/*
 * Opens the book window when this object receives the Right_Select press. Start registers four
 * single-event press-down combinations for this GameObject with the combination manager, and
 * OnDestroy removes the same four. OnPressDownExecute receives all of them but acts only on
 * Right_Select. For that press it builds a cmd_BookWindow that asks for the window to be created
 * with parent3DUI set, and fires it under GVT_A_BOOKWINDOW. Press-up does nothing.
 */
using GLib.Common;
using System.Collections.Generic;
using UnityEngine;


namespace GLib.Render
{
    public class OpenBookUI : MonoBehaviour,ICombinactionExecuteSink
    {
        protected RayEventState m_RayEventState = RayEventState.None;
        public List<cmd_OneRayChange> m_eventRayTypes { get; set; }

        public cmd_OneRayChange m_RayEnterType { get; set; }
        public cmd_OneRayChange m_RayGrapType { get; set; }
        public cmd_OneRayChange m_RayPressType { get; set; }
        public cmd_OneRayChange m_RaySelectType { get; set; }


        private void Start()
        {       
            GHelp.GetCombinactionManager().RegPressDownCombination(gameObject, this, new EventType[] { (EventType)BasicOperation_Event_Type.Right_Select });
            GHelp.GetCombinactionManager().RegPressDownCombination(gameObject, this, new EventType[] { (EventType)BasicOperation_Event_Type.LeftHand_Click });
            GHelp.GetCombinactionManager().RegPressDownCombination(gameObject, this, new EventType[] { (EventType)BasicOperation_Event_Type.RightHand_Click });
            GHelp.GetCombinactionManager().RegPressDownCombination(gameObject, this, new EventType[] { (EventType)BasicOperation_Event_Type.Head_Click });
        }
        public void OnDestroy()
        {
            // Mirrors Start entry for entry, with the same GameObject, sink and one-event array.
            GHelp.GetCombinactionManager().UnRegPressDownCombination(gameObject, this, new EventType[] { (EventType)BasicOperation_Event_Type.Right_Select });
            GHelp.GetCombinactionManager().UnRegPressDownCombination(gameObject, this, new EventType[] { (EventType)BasicOperation_Event_Type.LeftHand_Click });
            GHelp.GetCombinactionManager().UnRegPressDownCombination(gameObject, this, new EventType[] { (EventType)BasicOperation_Event_Type.RightHand_Click });
            GHelp.GetCombinactionManager().UnRegPressDownCombination(gameObject, this, new EventType[] { (EventType)BasicOperation_Event_Type.Head_Click });
        }

        public void OnPressDownExecute(List<EventType> eventTypes, EventCallBackParameter param)
        {
            // LeftHand_Click, RightHand_Click and Head_Click presses arrive here too and are
            // ignored.
            if (GHelp.GetCombinactionManager().CompareListEquals(eventTypes, new EventType[] { (EventType)BasicOperation_Event_Type.Right_Select }))
            {

                // A fresh command is built on each press, so repeated presses each fire their own
                // create request.
                cmd_BookWindow bw = new cmd_BookWindow();
                bw.wModel = WindowModel.BookWindow;
                bw.aCommandState = AsyncCommandState.CreateCommmand;
                bw.parent3DUI = true;


                GHelp.FireExecute(GameLogicDef.GVT_A_BOOKWINDOW, (byte)EMEventSource.EVENTSOURCE_NONE, 0, bw);

            }
        }
        public void OnPressUpExecute(EventType eventType, EventCallBackParameter param = null)
        {
            
        }
    }
}
