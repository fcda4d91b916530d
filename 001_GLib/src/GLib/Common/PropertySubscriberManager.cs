/*
 * Tracks property-change subscriptions on entities, grouped into one PropertyConnectionList per
 * entity uid. Subscribe checks the callback, the property id and that the entity exists, then
 * reuses or creates that uid's list and returns the new PropertyConnection as an opaque handle.
 * UnSubscribe takes that handle back, removes it and drops the list once it is empty, while
 * Release tears down every list at once.
 */
namespace GLib.Common
{
    using System.Collections.Generic;

    public class PropertySubscriberManager : Singleton<PropertySubscriberManager>
    {
        /// <summary>
        /// Searched linearly by uid; a list is created only when findConnectionList misses, which
        /// keeps one list per uid.
        /// </summary>
        private List<PropertyConnectionList> m_listSubscriber = new List<PropertyConnectionList>();

        public object Subscribe(long uid, uint propid, GLib.Common.PropertyChangedFunctor func)
        {
            if (func == null)
            {
                TRACE.ErrorLn("PropertySubscriberManager_Subscribe failed! An Invalid UID or Callbackfunc. propid = " + propid);
                return null;
            }

            // Only property ids 1 to 100 inclusive pass, so 0 or 101 log an error and return null.
            if (propid < 1 || propid > 100)
            {
                TRACE.ErrorLn("PropertySubscriberManager_Subscribe failed! An Invalid UID or Callbackfunc. propid = " + propid);
                return null;
            }

            IEntity entity = GlobalGame.Instance.EntityClient.Get(uid);
            if (entity == null)
            {
                TRACE.ErrorLn("PropertySubscriberManager_Subscribe failed! An Invalid UID. propid = " + propid);
                return null;
            }

            PropertyConnectionList conList = findConnectionList(uid);
            if (conList == null)
            {
                conList = new PropertyConnectionList();
                conList.Create(uid);
                m_listSubscriber.Add(conList);
            }

            // The entity's GetNumProp result for propid is handed to the new connection, together
            // with the callback and the owning list.
            int index = entity.GetNumProp(propid);
            PropertyConnection subscriber = new PropertyConnection(propid, index, func, conList);
            if (subscriber == null)
            {
                return null;
            }
            conList.Add(subscriber);

            // Returned as object, so callers hold a handle that only UnSubscribe interprets.
            return subscriber;
        }

        public void UnSubscribe(object ob)
        {
            if (ob == null)
            {
                return;
            }

            // Any other object type is ignored without logging.
            if (ob is PropertyConnection)
            {
                PropertyConnection subscriber = (PropertyConnection)ob;
                PropertyConnectionList conList = subscriber.m_pConList;
                conList.Remove(subscriber);
                // An emptied list is released and removed, so a later Subscribe for the same uid
                // builds a fresh one.
                if (conList.Size() == 0)
                {
                    conList.Release();
                    m_listSubscriber.Remove(conList);
                }
            }
        }

        public PropertyConnectionList findConnectionList(long uid)
        {
            for (int i = 0; i < m_listSubscriber.Count; i++)
            {
                PropertyConnectionList conList = m_listSubscriber[i];

                // Returns the first match; null means that uid has no subscriptions.
                if (conList.uid == uid)
                {
                    return conList;
                }
            }

            return null;
        }

        public void Release()
        {

            // Each list is released before the collection is cleared, which leaves the manager
            // empty and ready for new subscriptions.
            for (int i = 0; i < m_listSubscriber.Count; i++)
            {
                PropertyConnectionList conList = m_listSubscriber[i];
                conList.Release();
                conList = null;
            }
            m_listSubscriber.Clear();
        }

    };
}
