/*
 * Tracks one treasure-box open request at a time: the box uid, an auto-pick flag, request and open
 * start ticks, a skep id and whether a reply arrived. The public __OpenBox__ forwards to openBox,
 * which asks CommonApi to start opening the box for the hero and records the request state only
 * when that call returns true. closeBox and closeBoxOnly reset the state; closeBox also clears the
 * skep id, but it returns early when a box uid is set and the skep id is zero. The load, unload,
 * show, hide and OnExecute hooks do nothing.
 */
using System;
using UnityEngine;


namespace GLib.Common
{
    public class CPickupObj : IPickupObj
    {
        private const int BOX_OPENSETTLE_TIME = 60;
        private long uid = 0;
        /// <summary>
        /// Api.GetTickCount value when the open request began; zero when there is no request.
        /// </summary>
        private int startRequestTime = 0;//开始请求的时间mm秒
        private int boxOpenStartTime = 0;
        private int skepId = 0;
        private bool autoPick = false;
        /// <summary>
        /// Reset to false on each new request and on close, and set by dataReceived.
        /// </summary>
        private bool dataRecived = false; //请求是否受到应答

        private void create()
        {
        }

        private void destroy()
        {
        }

        private void openBox(long uid, bool autoPick)
        {
            if (uid == 0)
            {
                IEntity entity = GHelp.GetEntityByUID(uid);
                if (entity == null)
                {
                    return;
                }
                // Null hero throws here; state changes only if the request starts.
                if (CommonApi.StartOpenTreasureBox(GHelp.GetHero().GetStrGUID(), entity.GetStrGUID()))
                {
                    this.uid = uid;
                    this.autoPick = autoPick;
                    this.boxOpenStartTime = 0;
                    this.dataRecived = false;
                    this.startRequestTime = Api.GetTickCount();

                    TRACE.DebugLog("request open box", null);
                }
            }
            else
            {
                //先关闭上个宝箱
                this.closeBox();

                IEntity entity = GHelp.GetEntityByUID(uid);
                // State changes only if StartOpenTreasureBox returns true; on false, the reset
                // done by closeBox remains.
                if (CommonApi.StartOpenTreasureBox(GHelp.GetHero().GetStrGUID(),entity.GetStrGUID()))
                {
                    this.uid = uid;
                    this.autoPick = autoPick;
                    this.boxOpenStartTime = 0;
                    this.dataRecived = false;
                    this.startRequestTime = Api.GetTickCount();
                }
            }
        }

        public void setSkepId(int skepId)
        {
            this.skepId = skepId;
        }

        private int getSkepId()
        {
            return skepId;
        }

        /// <summary>
        /// Records when opening began. If no box uid is set at that point, the state is reset
        /// through closeBox.
        /// </summary>
        private void startOpen()
        {
            boxOpenStartTime = Api.GetTickCount();
            if (uid == 0)
            {
                closeBox();
            }
        }

        private void dataReceived()
        {
            // Only the first reply sets the flag and logs; later calls do nothing.
            if (!dataRecived)
            {
                dataRecived = true;
                TRACE.DebugLog("dataReceived", null);
            }
        }

        private void closeBox()
        {
            // Example: with uid 5 and skepId 0, the method returns and nothing is reset; with uid
            // 5 and skepId 3, everything is cleared, including skepId.
            if (skepId == 0 && uid != 0)
            {
                return;
            }
            TRACE.DebugLog("closeBox enter into", null);
            if (uid != 0)
            { 
                TRACE.DebugLog("closeBox,box uid = " + uid.ToString(), null);
            }
            skepId = 0;
            uid = 0;
            autoPick = false;
            dataRecived = false;
            startRequestTime = 0;
            boxOpenStartTime = 0;


        }

        /// <summary>
        /// Resets the same fields as closeBox but keeps skepId, and has no early return.
        /// </summary>
        private void closeBoxOnly()
        {           
            TRACE.DebugLog("closeBox enter into", null);
            if (uid != 0)
            {
                TRACE.DebugLog("closeBox,box uid = " + uid.ToString(), null);
            }           
            uid = 0;
            autoPick = false;
            dataRecived = false;
            startRequestTime = 0;
            boxOpenStartTime = 0;
        }

        private void onBoxDestroy(object pContext)
        {
        }

        public void __OpenBox__(long uid, bool isPick)
        {
            this.openBox(uid, isPick);
        }

        private void PickupObj_Show()
        {
        }
        private void PickupObj_Hide() 
        {
        }

        public bool PickupObj_Load()
        {
            this.create();
            return true;
        }
        public void PickupObj_Unload()
        {
            this.destroy();
        }

        public void OnExecute(UInt16 wEventID, byte bSrcType, UInt32 dwSrcID, object pContext)
        {
        }


        /// <summary>
        /// Always reports success.
        /// </summary>
        public bool PickupItem()
        {
            return true;
        }

    };

}
