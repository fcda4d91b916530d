/*
 * Defines cmd_Base, the root of the command objects, which has a reference count and a virtual
 * ReSet. Also defines cmd_AsyncBase, which adds window placement and load-callback fields.
 */
using UnityEngine;

namespace GLib.Common
{
    public class cmd_Base
    {
        private int mRefs = 0;

        public int nParam = 0;
        public string strParam = null;

        public int GetRefCount()
        {
            return mRefs;
        }

        public int IncRef()
        {
            return ++mRefs;
        }

        /// <summary>
        /// Clamps at zero, so extra calls on an unreferenced command return 0 rather than a
        /// negative count.
        /// </summary>
        public int DecRef()
        {
            mRefs--;
            if (mRefs <= 0)
                mRefs = 0;

            return mRefs;
        }

        public virtual void ReSet()
        {
        }
    }

    public class cmd_AsyncBase : cmd_Base
    {
        public WindowModel wModel = WindowModel.None;

        public AsyncCommandState aCommandState = AsyncCommandState.UpdateCommand;

        public Vector3 position = Vector3.zero;

        public bool parent3DUI = false;

        public WindowLoadCall loadCall = null;
    }
}
