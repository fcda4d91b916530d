/*
 * Keeps the property listeners for one entity. Create stores the uid, allocates the list and
 * subscribes to EVENT_ENTITY_UPDATEPROP for that entity. Each event rereads every watched numeric
 * property and calls the listener's functor when the value differs from the last one seen. Release
 * unsubscribes and drops the list. Create must come before Add, Remove or Size, because the list
 * is null until then.
 */
using System;
using System.Collections.Generic;

using GLib;

namespace GLib.Common
{
    public class PropertyConnectionList : IEventExecuteSink
    {
        // 构造函数
        public PropertyConnectionList()
        { }
        // 创建物件列表
        public void Create(long uid)
        {
            m_Uid = uid;
            m_ConList = new List<PropertyConnection>();
            m_SouceType = 0;

            // Subscribing comes after the list exists, because OnExecute iterates it.
            Subscribe();
        }

        // 释放物件列表
        public void Release()
        {
            UnSubscribe();
            m_SouceType = 0;
            if (m_ConList != null)
            {
                m_ConList.Clear();
                m_ConList = null;
            }
            m_Uid = 0;
        }

        public long uid
        {
            get { return m_Uid; }
            set { m_Uid = value; }
        }

        // 加入属性连接
        public void Add(PropertyConnection con)
        {
            m_ConList.Add(con);
        }

        // 去除属性连接
        public void Remove(PropertyConnection con)
        {
            m_ConList.Remove(con);
        }
        // 订阅事件	
        public Boolean Subscribe()
        {
            IEntity pEntity = GlobalGame.Instance.EntityClient.Get(m_Uid);
            if (pEntity == null)
            {
                // Marking the source as RESERVE makes UnSubscribe skip the engine call later.
                m_SouceType = (byte)EM_EVENT_SOURCE.EVENT_SOURCE_RESERVE;
                return false;
            }
            m_SouceType = pEntity.GetEventSourceType();
            // The subscription is keyed by the entity's event source type and the serial number
            // extracted from its uid.
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)EM_EVENT.EVENT_ENTITY_UPDATEPROP, m_SouceType, UID_DATA.ANALYZEUID_SERIALNO((long)m_Uid), Api.NTR("属性更新"));
            return true;
        }
        public Boolean UnSubscribe()
        {
            if (m_SouceType == (byte)EM_EVENT_SOURCE.EVENT_SOURCE_RESERVE)
                return false;
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)EM_EVENT.EVENT_ENTITY_UPDATEPROP, m_SouceType, UID_DATA.ANALYZEUID_SERIALNO((long)m_Uid));
            return true;
        }

        public int Size()
        {
            return m_ConList.Count;
        }

        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            if (wEventID != (ushort)EM_EVENT.EVENT_ENTITY_UPDATEPROP)
            {
                TRACE.ErrorLn("PropertyConnectionList.OnEcecute failed! wEventID!=EVENT_ENTITY_UPDATEPROP. wEventID = " + wEventID.ToString());
                return;
            }
            // find Entity
            IEntity pEntity = GlobalGame.Instance.EntityClient.Get(m_Uid);
            // An entity that no longer exists fires no callbacks and leaves m_nLast untouched.
            if (pEntity == null) return;

            for (int n = 0; n < m_ConList.Count; n++)
            {
                PropertyConnection pConn = m_ConList[n];
                int value = pEntity.GetNumProp(pConn.m_nIndex);
                // 属性发生更新了，通知调用者
                if (value != pConn.m_nLast)
                {
                    // The functor receives only the property index and must read the new value
                    // itself.
                    pConn.m_pFunctor(pConn.m_nIndex);
                    pConn.m_nLast = value;
                }

                // The CATTRA_NUMERIC_MAXNUM index fires on every update event; when its value also
                // changed, the functor is called twice.
                if (pConn.m_nIndex == (uint)ENTITY_PROPERTY_NUMERIC.CATTRA_NUMERIC_MAXNUM)
                {
                    pConn.m_pFunctor(pConn.m_nIndex);
                    pConn.m_nLast = value;
                }
            }
        }

        // 成员
        private Int64 m_Uid;         // 哪个对象的属性连接
        private byte m_SouceType;    // 对象类型
        private List<PropertyConnection> m_ConList = null;		// 对象的属性连接链表
    };
}
