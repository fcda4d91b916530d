/*
 * Connects one event-engine subscription to a named Lua function. The key fields decide the mode:
 * with neither uid nor id set, it subscribes with source id 0; with only id set, it uses that id;
 * with uid set, it looks up the entity, takes the entity's event source type and uses the serial
 * number extracted from the uid. Sources of type GLOBAL_UPDATE go to the update engine's event
 * engine, and all others go to the main event engine. Release repeats the same choices, so it
 * unsubscribes from the same engine with the same keys.
 */
using System;
using GLib;
using GLib.Common;
namespace GLib.Lua
{
    public class CommonEventTrigger : ITrigger, IEventExecuteSink
    {

        /// <summary>
        /// Leaves every key at zero, so Setup would take the no-id branch.
        /// </summary>
        public CommonEventTrigger()
        {

        }
        // 构造函数
        public CommonEventTrigger(ushort wEventID, byte byType, string strFunc, string strEventMsg, ulong uid)
        {
            subscriber_func = (strFunc);
            subscriber_uid = (uid);
            subscriber_eventid = (wEventID);
            subscriber_sourcetype = (byType);
            subscriber_des = (strEventMsg);
        }
        // 构造函数
        public CommonEventTrigger(ushort wEventID, byte byType, string strFunc, string strEventMsg, uint id)
        {
            subscriber_func = (strFunc);
            subscriber_id = (id);
            subscriber_eventid = (wEventID);
            subscriber_sourcetype = (byType);
            subscriber_des = (strEventMsg);
        }

        // 设置触发器
        public bool Setup()
        {
            if (subscriber_uid == 0 && subscriber_id == 0)
            {
                if (subscriber_sourcetype == (byte)EM_EVENT_SOURCE.EVENT_SOURCE_GLOBAL_UPDATE)
                {
                    GLib.Common.GHelp.GetUpdateEngine().GetEventEngine().Subscibe(this, subscriber_eventid, subscriber_sourcetype, 0, subscriber_des);
                }
                else
                {
                    GLib.Common.GHelp.GetEventEngine().Subscibe(this, subscriber_eventid, subscriber_sourcetype, 0, subscriber_des);
                }

            }
            else if (subscriber_uid == 0 && subscriber_id != 0)
            {
                if (subscriber_sourcetype == (byte)EM_EVENT_SOURCE.EVENT_SOURCE_GLOBAL_UPDATE)
                {
                    GLib.Common.GHelp.GetUpdateEngine().GetEventEngine().Subscibe(this, subscriber_eventid, subscriber_sourcetype, subscriber_id, subscriber_des);
                }
                else
                {
                    GLib.Common.GHelp.GetEventEngine().Subscibe(this, subscriber_eventid, subscriber_sourcetype, subscriber_id, subscriber_des);
                }
            }
            else
            {
                // In entity mode the event source type passed to the constructor is replaced by
                // the entity's own type.
                GLib.Common.IEntity pEntity = GLib.Common.GHelp.GetEntityClient().Get((long)subscriber_uid);
                if (pEntity == null)
                {
                    // A missing entity clears the source type and returns false; TriggerManager
                    // then calls Release and discards the trigger.
                    subscriber_sourcetype = 0;
                    return false;
                }

                // OnExecute filters on this stored type, so events must come from the entity's
                // actual source type.
                subscriber_sourcetype = pEntity.GetEventSourceType();
                if (subscriber_sourcetype == (byte)EM_EVENT_SOURCE.EVENT_SOURCE_GLOBAL_UPDATE)
                {
                    GLib.Common.GHelp.GetUpdateEngine().GetEventEngine().Subscibe(this, subscriber_eventid, subscriber_sourcetype, GLib.Common.UID_DATA.ANALYZEUID_SERIALNO((long)subscriber_uid), subscriber_des);
                }
                else
                {
                    GLib.Common.GHelp.GetEventEngine().Subscibe(this, subscriber_eventid, subscriber_sourcetype, GLib.Common.UID_DATA.ANALYZEUID_SERIALNO((long)subscriber_uid), subscriber_des);
                }

            }

            return true;
        }
        // 释放触发器
        public void Release()
        {
            if (subscriber_id == 0 && subscriber_uid == 0)
            {
                if (subscriber_sourcetype == (byte)EM_EVENT_SOURCE.EVENT_SOURCE_GLOBAL_UPDATE)
                {
                    GLib.Common.GHelp.GetUpdateEngine().GetEventEngine().UnSubscibe(this, subscriber_eventid, subscriber_sourcetype, 0);
                }
                else
                {
                    GLib.Common.GHelp.GetEventEngine().UnSubscibe(this, subscriber_eventid, subscriber_sourcetype, 0);
                }
            }
            else if (subscriber_uid == 0 && subscriber_id != 0)
            {
                if (subscriber_sourcetype == (byte)EM_EVENT_SOURCE.EVENT_SOURCE_GLOBAL_UPDATE)
                {
                    GLib.Common.GHelp.GetUpdateEngine().GetEventEngine().UnSubscibe(this, subscriber_eventid, subscriber_sourcetype, subscriber_id);
                }
                else
                {
                    GLib.Common.GHelp.GetEventEngine().UnSubscibe(this, subscriber_eventid, subscriber_sourcetype, subscriber_id);
                }
            }
            else
            {
                // A RESERVE source type is skipped here.
                if (subscriber_sourcetype != (byte)EM_EVENT_SOURCE.EVENT_SOURCE_RESERVE)
                {
                    if (subscriber_sourcetype == (byte)EM_EVENT_SOURCE.EVENT_SOURCE_GLOBAL_UPDATE)
                    {
                        GLib.Common.GHelp.GetUpdateEngine().GetEventEngine().UnSubscibe(this, subscriber_eventid, subscriber_sourcetype, GLib.Common.UID_DATA.ANALYZEUID_SERIALNO((long)subscriber_uid));
                    }
                    else
                    {
                        GLib.Common.GHelp.GetEventEngine().UnSubscibe(this, subscriber_eventid, subscriber_sourcetype, GLib.Common.UID_DATA.ANALYZEUID_SERIALNO((long)subscriber_uid));
                    }

                }
            }
        }
        // 事件触发
        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            //执行Lua回调
            if (wEventID == subscriber_eventid && bSrcType == subscriber_sourcetype)
            {
                // Forwards only events whose id and source type match the subscription, passing
                // event id, source type, source id and context to the Lua function.
                GLib.Common.GHelp.ToLuaDataByFunction(subscriber_func, wEventID, bSrcType, dwSrcID, pContext);
            }
        }
        /// <summary>
        /// The id is assigned by TriggerManager.AddTrigger after a successful Setup.
        /// </summary>
        public void SetID(int id) { m_nTriggerID = id; }
        public int GetID() { return m_nTriggerID; }
        public int GetTriggerType() { return (int)TriggerTypeDef.GTrigger_Common; }


        protected string subscriber_func;
        protected string subscriber_des;
        protected UInt64 subscriber_uid;     // 监听对象的UID
        protected UInt16 subscriber_eventid;
        protected UInt32 subscriber_id;
        protected byte subscriber_sourcetype;		// 注册的某个对象的类型
        protected int m_nTriggerID;
    }
}
