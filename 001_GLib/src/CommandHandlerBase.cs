/*
 * Routes events from the global event engine to a MonoBehaviour subclass, keyed by event id. Each
 * RegHandler variant records a HandlerInfo and subscribes this object. OnExecute checks that the
 * payload is a cmd_Base, takes a reference on it and calls the subclass's onCommand; a true result
 * releases that reference through RecycleObjectToCaches. Payloads whose registration recorded a
 * type return to the GSpawnPool cache once their count reaches zero. Awake must run before any
 * registration because it creates the dictionary, and OnDestroy unsubscribes every registered id.
 */
using System;
using System.Collections.Generic;
using GLib;
using GLib.Common;
using UnityEngine;

public abstract class CommandHandlerBase<T> : MonoBehaviourEX<T>, IEventExecuteSink, IEventSink where T : MonoBehaviour
{
    /// <summary>
    /// Per-event registration record: the source type used to subscribe and unsubscribe, the
    /// handler delegate, and the payload type. A null type means payloads of that event are not
    /// returned to the pool.
    /// </summary>
    public struct HandlerInfo
    {
        public byte srcType;
        public Delegate Handler;
        public Type type;
    }

    /// <summary>
    /// Holds one entry per event id; a second registration of the same id is rejected, so each id
    /// maps to one source type and one handler.
    /// </summary>
    public Dictionary<ushort, HandlerInfo> commandHandlers;

    public abstract bool onCommand(ushort wEventID, cmd_Base info);

    public override void Awake()
    {
        base.Awake();
        commandHandlers = new Dictionary<ushort, HandlerInfo>();
    }

    public void OnDestroy()
    {
        foreach (KeyValuePair<ushort, HandlerInfo> pair in commandHandlers)
        {
            GlobalGame.Instance.EventEngine.UnSubscibe(this, pair.Key, pair.Value.srcType, 0);
        }
        // The clear runs after the loop because modifying a Dictionary while enumerating it
        // throws.
        commandHandlers.Clear();
    }

    public void RegHandler(ushort wEventID, byte bSrcType, Delegate handler, int nMaxObjectCacheAmount = 0)
    {
        if (commandHandlers.ContainsKey(wEventID))
        {
            // Duplicate ids are logged and ignored; the earlier handler and its subscription stay
            // in place.
            TRACE.ErrorLn("RegHandler failed! already exists. wEventID = " + wEventID, null);
            return;
        }
        // The type stays null here, so RecycleObjectToCaches never returns payloads of this event
        // to the pool.
        commandHandlers.Add(wEventID, new HandlerInfo { srcType = bSrcType, Handler = handler, type = null });
        GlobalGame.Instance.EventEngine.Subscibe(this, wEventID, bSrcType, 0, "");
    }

    public void RegHandler<TItem>(ushort wEventID, byte bSrcType, Delegate handler, int nMaxObjectCacheAmount = 0) where TItem : cmd_Base
    {
        if (commandHandlers.ContainsKey(wEventID))
        {
            TRACE.ErrorLn("RegHandler failed! already exists. wEventID = " + wEventID, null);
            return;
        }
        // Sets the pool's cache limit for TItem to nMaxObjectCacheAmount before the first payload
        // arrives.
        MonoBehaviourEX<GSpawnPool>.Instance.SetObjectItemMaxAmount<TItem>(nMaxObjectCacheAmount, true);
        // Recording typeof(TItem) is what later lets RecycleObjectToCaches return these payloads
        // to the pool.
        commandHandlers.Add(wEventID, new HandlerInfo { srcType = bSrcType, Handler = handler, type = typeof(TItem) });
        GlobalGame.Instance.EventEngine.Subscibe(this, wEventID, bSrcType, 0, "");
    }

    public void RegHandlerUI(ushort wEventID, byte bSrcType, Delegate handler, int nMaxObjectCacheAmount = 0)
    {
        if (commandHandlers.ContainsKey(wEventID))
        {
            TRACE.ErrorLn("RegHandlerUI failed! already exists. wEventID = " + wEventID, null);
            return;
        }
        commandHandlers.Add(wEventID, new HandlerInfo { srcType = bSrcType, Handler = handler, type = null });
        GlobalGame.Instance.EventEngine.Subscibe(this, wEventID, bSrcType, 0, "");
    }

    public void RegHandlerUI<TItem>(ushort wEventID, byte bSrcType, Delegate handler, int nMaxObjectCacheAmount = 0) where TItem : cmd_Base
    {
        if (commandHandlers.ContainsKey(wEventID))
        {
            TRACE.ErrorLn("RegHandlerUI failed! already exists. wEventID = " + wEventID, null);
            return;
        }
        // Sets TItem's pool cache limit to 0 whatever nMaxObjectCacheAmount is, and then stores a
        // null type for this event.
        MonoBehaviourEX<GSpawnPool>.Instance.SetObjectItemMaxAmount<TItem>(0, true);
        commandHandlers.Add(wEventID, new HandlerInfo { srcType = bSrcType, Handler = handler, type = null });
        GlobalGame.Instance.EventEngine.Subscibe(this, wEventID, bSrcType, 0, "");
    }

    public void UnRegHandler(ushort wEventID, byte bSrcType)
    {
        // Removing an id that is not registered leaves the dictionary unchanged; the unsubscribe
        // still runs with the given source type.
        commandHandlers.Remove(wEventID);
        GlobalGame.Instance.EventEngine.UnSubscibe(this, wEventID, bSrcType, 0);
    }

    public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
    {
        if (!commandHandlers.ContainsKey(wEventID))
        {
            // Events for unregistered ids are only traced; the cast to EntityLogicDef lets the log
            // show the enum name.
            TRACE.TraceLn("Hander not reg for Event:" + ((EntityLogicDef)wEventID).ToString(), null);
            return;
        }
        if (pContext == null)
        {
            TRACE.ErrorLn("CommandHandlerBase OnExecute failed! pContext == null. wEventID = " + ((EntityLogicDef)wEventID).ToString(), null);
            return;
        }
        cmd_Base info = pContext as cmd_Base;
        if (info == null)
        {
            TRACE.ErrorLn("CommandHandlerBase OnExecute failed! pContext is cmd_Base == false." + ((EntityLogicDef)wEventID).ToString(), null);
            return;
        }
        // Takes a reference before dispatch. The reference is released only through
        // RecycleObjectToCaches, which this method calls only when onCommand returns true.
        info.IncRef();
        if (onCommand(wEventID, info))
        {
            RecycleObjectToCaches(wEventID, info);
        }
    }

    public void RecycleObjectToCaches(ushort wEventID, cmd_Base info)
    {
        info.DecRef();
        // Thanks to short-circuiting, the dictionary lookup happens only once the count reaches 0
        // or below. At that point the id must still be registered, because the indexer throws
        // KeyNotFoundException otherwise.
        if (info.GetRefCount() <= 0 && commandHandlers[wEventID].type != null)
        {
            // The object is reset before it enters the cache, which is keyed by its runtime type.
            info.ReSet();
            MonoBehaviourEX<GSpawnPool>.Instance.RecycleObjectItemToCaches(info.GetType(), info);
        }
    }
}
