/*
 * Makes a model clickable through the combination manager and the event engine. Start registers
 * this object for enter, grab, select-enter and press combinations and subscribes to the UI select
 * event; OnDestroy undoes every one of these. A press-down made of just a press raises the
 * model-click event and clears the outline. Select events turn the outline on for state 1 and off
 * for any other state. Outline changes are sent as events that name this transform.
 */
using System.Collections.Generic;
using UnityEngine;
using GLib.Common;

namespace GLib.Render
{
    /// <summary>
    /// 模型拾取计算脚本
    /// </summary>
    public class ModelClick : MonoBehaviour, ICombinactionExecuteSink, IEventExecuteSink, IEventSink
    {
        public List<cmd_OneRayChange> m_eventRayTypes { get; set; }

        public cmd_OneRayChange m_RayEnterType { get; set; }

        public cmd_OneRayChange m_RayGrapType { get; set; }

        public cmd_OneRayChange m_RayPressType { get; set; }

        public cmd_OneRayChange m_RaySelectType { get; set; }

        protected RayEventState m_RayEventState = RayEventState.None;

        public void OnPressDownExecute(List<EventType> eventTypes, EventCallBackParameter param)
        {
            // The press is handled only when the combination manager reports the list equal to a
            // single EventPress; other registered combinations fall through without effect.
            if (GHelp.GetCombinactionManager().CompareListEquals(eventTypes, new EventType[] { EventType.EventPress }))
            {
                this.OnPress();
                return;
            }
        }

        public void OnPressUpExecute(EventType eventType, EventCallBackParameter param = null)
        {

        }

        public void Start()
        {
            GHelp.GetCombinactionManager().RegPressDownCombination(this.gameObject, this, EventType.EventEnter);
            GHelp.GetCombinactionManager().RegPressDownCombination(this.gameObject, this, EventType.EventGrap);
            GHelp.GetCombinactionManager().RegPressDownCombination(this.gameObject, this, EventType.EventSelectEnter);
            GHelp.GetCombinactionManager().RegPressDownCombination(this.gameObject, this, EventType.EventPress);

            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)GameEvent.GameSelect, (byte)MessageSrcType.UI, 0);
            // Starts with the outline off, so the model is not highlighted before any selection
            // event.
            SetOutLine(false);
        }
        public void OnDestroy()
        {
            GHelp.GetCombinactionManager().UnRegPressDownCombination(this.gameObject, this, EventType.EventEnter);
            GHelp.GetCombinactionManager().UnRegPressDownCombination(this.gameObject, this, EventType.EventGrap);
            GHelp.GetCombinactionManager().UnRegPressDownCombination(this.gameObject, this, EventType.EventSelectEnter);
            GHelp.GetCombinactionManager().UnRegPressDownCombination(this.gameObject, this, EventType.EventPress);

            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)GameEvent.GameSelect, (byte)MessageSrcType.UI, 0);

        }

        public void Init()
        {


        }

        public void OnPress()
        {
            // Raised with source id 0 and an empty string as context, so the event carries no
            // identity of the clicked model.
            GHelp.FireExecute((ushort)GameEvent.ModelClick, (byte)MessageSrcType.UI, 0, "");
            SetOutLine(false);
        }
        public void SetOutLine(bool enable)
        {
            // The outline request names the model by this transform's name rather than passing the
            // object itself.
            OutLineDate outLine = new OutLineDate();
            outLine.modelName = this.transform.name;
            outLine.Enable = enable;
            GHelp.FireExecute((ushort)GameEvent.GameOutLine, (byte)MessageSrcType.UI, 0, outLine);
        }
        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case (ushort)GameEvent.GameSelect:
                    {
                        int state = (int)pContext;
                        if (state == 1)
                        {
                            SetOutLine(true);
                        }
                        else
                        {
                            SetOutLine(false);
                        }
                    }
                    return;
            }
        }
    }
}
