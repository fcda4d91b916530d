/*
 * Keeps a fixed 1024-slot array of entity ids and, on request, turns it into a list of person
 * entities. The constructor sizes the array and zeroes it before any lookup. GetListData resolves
 * each nonzero id through the entity client from GHelp and keeps only those whose class is person.
 * Create returns the result of LoadScheme. The per-frame hooks, the network message handler and
 * the timer handler do nothing, and every event reaching OnExecute is logged as unhandled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GLib.Common;

namespace GLib.Client
{
    public class CTankClient : ITankClient, IModule, IMessageHandler, ITimerHandler, IEventExecuteSink, IEventSink
    {
        #region IModule :  模块实现
        public string ModuleName { get; set; }

        /// <summary>
        /// 加载状态
        /// </summary>
        public EMModuleLoadState ModuleLoadState { get; set; }

        /// <summary>
        /// 加载进度
        /// </summary>
        public float Progress { get; set; }
        /// <summary>
        /// 是否已加载
        /// </summary>
        public bool mIsLoaded { get; set; }
        public void Update()
        {

        }

        public void FixedUpdate()
        {

        }

        public void LateUpdate()
        {

        }

        /// <summary>
        /// Succeeds only when LoadScheme succeeds; LoadScheme returns true, so Create returns true.
        /// </summary>
        public bool Create()
        {
            if (!LoadScheme())
                return false;
            return true;
        }

        public void Release()
        {
            
        }
      

        public CTankClient()
        {
            // GetListData loops up to m_nEntityArraySize while indexing m_uidEntityArray, so the
            // size must stay equal to the array length or below it.
            m_nEntityArraySize = 1024;
            m_uidEntityArray = new long[1024];
            //清空实体名编号
            Api.memset(m_uidEntityArray, m_nEntityArraySize, 0L);

        }

        private bool LoadScheme()
        {
            
            return true;
        }
        #endregion
        
        #region IMessageHandler : 网络消息：处理

        public void OnMessage(SGameMsgHead head, CPacketRecv data)
        {
           
        }
        #endregion


        #region IEventExecuteSink : 事件：处理
        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pszContext)
        {
            switch (wEventID)
            {
                default:
                    // The switch has no cases, so every event ID ends here and produces an error
                    // log line naming the unhandled event.
                    TRACE.ErrorLn("载具客户端有一个事件订阅了但未处理，wEventID = " + wEventID, null);
                    break;
            }
        }
        #endregion

        #region ITimerHandler : 定时器处理

        public void OnTimer(TimerInfo dwTimerID)
        {
          
        }
        #endregion
        #region ITankClient : 载具：实现

        /// <summary>
        /// 创建个人载具
        /// </summary>
        /// <returns></returns>
        public IPersonTankPart CreatePersonTankPart()
        {
            return new CPersonTankPart();
        }

        /// <summary>
        /// 返回实体数组大小
        /// </summary>
        /// <returns></returns>
        public int GetListCount()
        {
            // Returns the capacity of the id array, not how many slots hold an id; with the
            // constructor's setting it is 1024 even when every slot is 0.
            return m_nEntityArraySize;
        }

        /// <summary>
        /// 返回当前玩家
        /// </summary>
        /// <returns></returns>
        public List<IPerson> GetListData()
        {
            IEntityClient pEntityClient = GHelp.GetEntityClient();

            // Returns null, not an empty list, when there is no entity client or the array size is
            // below 1, so callers must check for null.
            if ((null == pEntityClient) || (m_nEntityArraySize < 1))
            {
                return null;
            }

            List<IPerson> pLists = new List<IPerson>();

            // The ushort index covers the 1024 slots; the size must stay below 65536 for this loop
            // to end.
            for (ushort i = 0; i < m_nEntityArraySize; i++)
            {

                long dwEntityID = m_uidEntityArray[i];

                // Slots holding 0, which the constructor fills in, or a negative value mark no
                // entity and are skipped.
                if (dwEntityID < 1)
                {
                    continue;
                }

                // The lookup result is cast to IPerson before the class check; a null result
                // passes the cast and is dropped below.
                IPerson pEntityNow = (IPerson)pEntityClient.Get(dwEntityID, 1u);
                
                // Only entities whose class low byte is 1 (see CEntityClass.IsPerson) are kept;
                // any other class in the id array is skipped.
                if ((null == pEntityNow) || (!pEntityNow.GetEntityClass().IsPerson()))
                {
                    continue;
                }
                
                pLists.Add(pEntityNow);
            }

            return pLists;
        }
        
        #endregion

        #region CTankClient : 成员变量
        /// <summary>
        /// Entity ids indexed by slot; 0 marks an empty slot.
        /// </summary>
        long[] m_uidEntityArray;

        int m_nEntityArraySize;
        #endregion
    }
}
