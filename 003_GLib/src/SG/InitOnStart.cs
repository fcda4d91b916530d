/*
 * Serves as both prefab source and data source for the NewLoopScrollRect on the same object,
 * recycling cell objects through a stack. When Model_After_CreateUnitView arrives, its int payload
 * becomes the list's total count and the list is refilled. The scroll rect then takes cells from
 * GetObject, hands them back through ReturnObject, and each cell is told its index by a
 * ScrollCellIndex message.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;
using GLib;
using GLib.Common;



namespace SG
{
    [RequireComponent(typeof(NewLoopScrollRect))]
	[DisallowMultipleComponent]
    public class InitOnStart : MonoBehaviour, LoopScrollPrefabSource, LoopScrollDataSource, IEventExecuteSink
    {
        public GameObject item;

		public GameObject GetObject()
        {
            // An empty pool makes a new copy of item; otherwise the most recently returned cell is
            // reactivated and reused.
            if (pool.Count == 0)
            {
                return GameObject.Instantiate(item);
            }
			Transform candidate = pool.Pop();
			candidate.gameObject.SetActive(true);
            return candidate.gameObject;
        }

        public void ReturnObject(Transform trans)
        {
            // Lets the cell clean up first; DontRequireReceiver allows cells with no handler. The
            // cell is then hidden and moved under this object without keeping its world position.
            trans.SendMessage("ScrollCellReturn", SendMessageOptions.DontRequireReceiver);
			trans.gameObject.SetActive(false);
            trans.SetParent(transform, false);
            pool.Push(trans);
        }

        public void ProvideData(Transform transform, int idx)
        {
            // Sent with the default option, so Unity logs an error if no component on the cell
            // handles ScrollCellIndex.
            transform.SendMessage("ScrollCellIndex", idx);
        }

        private Stack<Transform> pool = new Stack<Transform>(); // 使用备用链表作为对象池。


        //---------------------------------------------------------------------------------
        //保证这个脚本，UInode要比其他listerner先添加，避免 AddListening或removelistener时候还没有subscribe 引擎
        public void Awake()
        {
            GHelp.GetEventEngine().Subscibe(this, (ushort)GameMessageDefine.Model_After_CreateUnitView, (Byte)SrcTypeSystemEnum.ESTE_Net_System, 0, "开始生成");
        }

        //-----------------------------------------------------------
        public void OnDestroy()
        {
            GHelp.GetEventEngine().UnSubscibe(this, (ushort)GameMessageDefine.Model_After_CreateUnitView, (Byte)SrcTypeSystemEnum.ESTE_Net_System, 0);
        }

        public void OnExecute(UInt16 wEventID, Byte bSrcType, UInt32 dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case (ushort)GameMessageDefine.Model_After_CreateUnitView:
                    {
                        // pContext must be a boxed int; other types make the cast throw.
                        Show((int)pContext);
                    }
                    break;
            }
        }
        //------------------------------------------------------------
        private void Show(int totalCount)
        {
            var ss = GetComponent<NewLoopScrollRect>();
            // Both sources are set on every Show, before RefillCells, so the refill always draws
            // from this pool.
            ss.prefabSource = this;
            ss.dataSource = this;
            //改变 数据总数 就能改变ScrollRact 的长度
            ss.totalCount = totalCount;
            //刷新列表
            ss.RefillCells();
        }
    }
}
