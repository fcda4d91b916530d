/*
 * Routes typed arguments to UnityEvent listeners stored under a 64-bit key built from an event ID
 * and an optional sub ID. Handlers registered on the bare event ID also receive every fire of its
 * sub IDs, after the sub-ID handlers.
 */
using System.Collections.Generic;
using UnityEngine.Events;

namespace GLib
{
    public class ZEventArgs
    {
      

    }

public class EventDispatch<TEventArgs> 
				where TEventArgs : ZEventArgs
	{
		public class ZEventHandler : UnityEvent<TEventArgs>{ }
		private Dictionary<ulong, ZEventHandler> mHandlers;

		public EventDispatch()
		{
			mHandlers = new Dictionary<ulong, ZEventHandler>();
		}
		public void RegEventHandler(uint eventID, UnityAction<TEventArgs> hander, uint? subID = null)
		{
			ulong key = GenerateEventKey(eventID, subID);
			if (!mHandlers.ContainsKey(key))
			{
                mHandlers.Add(key, new ZEventHandler());
            }
            // Removing before adding keeps a handler registered once, even if RegEventHandler is
            // called repeatedly for the same key.
            mHandlers[key].RemoveListener(hander);
            mHandlers[key].AddListener(hander);
        }

		public void UnRegEventHandler(uint eventID, UnityAction<TEventArgs> hander, uint? subID = null)
		{
			ulong key = GenerateEventKey(eventID, subID);
			if (mHandlers.ContainsKey(key))
			{
				mHandlers[key].RemoveListener(hander);
			}
		}

		public void GenerateEvent(uint eventID, TEventArgs args = null, uint? subID = null)
		{
			ulong key = GenerateEventKey(eventID, subID);
			if (mHandlers.ContainsKey(key) && mHandlers[key] != null)
			{
				mHandlers[key].Invoke(args);
			}
			// A sub-ID fire also reaches handlers registered with no sub ID; with subID 0 both
			// lookups hit the same key.
			if (subID.HasValue)
			{
				key = GenerateEventKey(eventID, null);
				if (mHandlers.ContainsKey(key) && mHandlers[key] != null)
				{
					mHandlers[key].Invoke(args);
				}
			}
		}

		private ulong GenerateEventKey(uint eventID, uint? subID)
		{
			if (eventID == 0)
			{
				TRACE.ErrorLn("EventID cann't be zero.");
			}

			// The event ID goes in the high 32 bits and the sub ID in the low 32, so event 3, sub
			// 7 gives 0x0000000300000007, and no sub ID equals sub 0.
			ulong key = ((ulong)eventID) << 32;
			if (subID.HasValue)
			{
				key |= subID.Value;
			}
			return key;
		}

		public void ClearEventListenesr(uint eventID, uint? subID = null)
		{
			ulong key = GenerateEventKey(eventID, subID);
			// Drops the whole listener set for the key, unlike UnRegEventHandler, which removes
			// one listener.
			mHandlers.Remove(key);
		}

		public void ClearAllEventHandler()
		{
			mHandlers.Clear();
		}
	}
}
