/*
 * Typed, pooled async request: Cancel flags it and reports its asset, while Recycle notifies,
 * clears its state and returns it to the pool cache.
 */
using UnityEngine;

namespace GLib
{
	public class ZAsyncRequest<T>  : GAsynOperation
	{
		public delegate void OnAsyncLoadFinish( string  path , T r );
        public OnAsyncLoadFinish onLoadFinish;
        public bool isCanceled = false;

        public T asset = default(T);

        public  delegate void OnRecycledDelegate( int reqID );
        public OnRecycledDelegate onRecycled;

        public delegate void OnCanceledDelegate( int reqID , T item );
		public OnCanceledDelegate onCanceled;
        
		public  void Recycle()
		{
            // onRecycled is handed ID before ResetRequest runs.
            if (onRecycled != null)
                onRecycled(ID);

            this.ResetRequest();

			// 重置标识
			this.isCanceled = false;
			this.asset = default(T);

			// The callbacks are dropped so that a reused request does not call an earlier owner's
			// handlers.
			this.onCanceled = null;
			this.onRecycled = null;
			this.onLoadFinish = null;			

			// 回池
			MonoBehaviourEX<GSpawnPool>.Instance.RecycleObjectItemToCaches<ZAsyncRequest<T>>( this );

		}

		public void Cancel()
		{
			this.isCanceled = true;

			if(onCanceled != null)
			{
				// Cancel does not recycle the request, and asset may still be default(T) here.
				onCanceled(ID , this.asset);
			}
			
		}

    }
}
