/*
 * Spawns pooled creature GameObjects by entity type, keeps the live ones in a table keyed by a
 * generated integer ID, and returns them to the pool on recycle. Awake builds the map from entity
 * type to prefab path out of the serialized configs, so no creation can succeed before it runs.
 * Start then picks the parent transform that new objects are placed under. A separate registry of
 * UnityEvents keyed by careID lets callers wait for a creature: they register a callback under a
 * nonzero careID, and OnCreatureInited fires it with that careID, the creature's ID and the
 * creature.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using GLib.Common;
using UnityEngine.Events;
namespace GLib.Render
{
    public class CreatureFactory : MonoBehaviourEX<CreatureFactory>
    {
        public UnityEngine.Transform containerTransform;

        private Dictionary<uint, OnCreatureCreatedEvent> m_OnCreatureCreatedListeners;
        public List<PrefabConfig> prefabConfigs;

        /// <summary>
        /// Live creatures keyed by the ID from GenerateCreatureID; an entry is added when creation
        /// succeeds and removed on recycle.
        /// </summary>
        private Dictionary<int, Creature> m_Creatures;
        private Dictionary<EMEntityType, string> m_PrefabPaths;

        private CreatureCastControl m_castControl;

        public CreatureCastControl CastControl
        {
            get
            {
                return m_castControl;
            }
        }

        private int m_IndexCount = 0;

        [Serializable]
        public class PrefabConfig
        {
            public EMEntityType entityType;
            public ResourceRef prefabRef;
        }

        public class OnCreatureCreatedEvent : UnityEvent<uint, int, Creature>
        { }

        public override void Awake()
        {
            base.Awake();
            m_castControl = new CreatureCastControl();
            m_castControl.Init();
            m_OnCreatureCreatedListeners = new Dictionary<uint, OnCreatureCreatedEvent>();
            m_Creatures = new Dictionary<int, Creature>();
            m_PrefabPaths = new Dictionary<EMEntityType, string>();
            for (int i = 0; i < prefabConfigs.Count; i++)
            {
                // Indexer assignment, not Add, so when two configs share an entity type the later
                // path wins instead of throwing.
                m_PrefabPaths[prefabConfigs[i].entityType] = prefabConfigs[i].prefabRef.path;
            }
        }

        public void Start()
        {
            // Resolved relative to the parent, so the factory needs a sibling named
            // _Manager(Clone) with an EntityGroup child; otherwise Find returns null.
            containerTransform = transform.parent.Find("_Manager(Clone)/EntityGroup");
        }

        public Creature CreateCreature(string modelPath, EMEntityType entityType, uint careID = 0)
        {
            string prefabPath = "";
            // An unconfigured type logs an error and returns null without touching the pool.
            bool ret = m_PrefabPaths.TryGetValue(entityType, out prefabPath);
            if (!ret)
            {
                TRACE.ErrorLn(
                    "Can't find the prefabpath,please config it first! entity type:" + entityType.ToString());
                return null;
            }

            GameObject creatureGo = MonoBehaviourEX<GSpawnPool>.Instance.GetItemToParent(prefabPath, containerTransform);

            Creature creature = null;
            if (creatureGo != null)
            {
                // The object is activated whether or not it carries a Creature, so a prefab
                // without one is left active but untracked.
                creatureGo.SetActive(true);
                creature = creatureGo.GetComponent<Creature>();
                if (creature != null)
                {
                    creature.g_strMoudleName = creatureGo.name;
                    // An ID is assigned only when the Creature component exists, and
                    // Dictionary.Add throws if that ID is still present in m_Creatures.
                    int creatureID = this.GenerateCreatureID();
                    creature.creatureID = creatureID;
                    creature.prefabPath = prefabPath;
                    creature.creatureType = entityType;
                    m_Creatures.Add(creatureID, creature);
                }
                else
                {
                    TRACE.DebugLog("prefabPath not has Creature ");
                }
            }
            else
            {
                Debug.LogError("The creatureGo is null:" + prefabPath);
            }

            return creature;
        }

        /// <summary>
        /// Returns 1, 2, 3 and so on; the modulo only changes the value at the top of the range,
        /// e.g. 2147483646 + 1 becomes 2147483647 % 2147483647 = 0, after which counting restarts
        /// at 1.
        /// </summary>
        private int GenerateCreatureID()
        {
            ++m_IndexCount;
            m_IndexCount = m_IndexCount % Int32.MaxValue;
            return m_IndexCount;
        }

        public void OnCreatureInited(Creature creature, uint careID)
        {
            OnCreatureCreatedEvent creatureEvent;
            // A careID of 0 never notifies, so listeners registered under 0 are never invoked from
            // here.
            if (careID != 0 &&
                m_OnCreatureCreatedListeners.TryGetValue(careID, out creatureEvent))
            {
                creatureEvent.Invoke(careID, creature.creatureID, creature);
            }
        }

        public void RegOnCreatureCreateListener(uint careID, UnityAction<uint, int, Creature> callBack)
        {
            OnCreatureCreatedEvent creatureEvent;
            if (!m_OnCreatureCreatedListeners.TryGetValue(careID, out creatureEvent))
            {
                // The event for a careID is created on first registration and kept; unregistering
                // removes only the callback and leaves the entry in the map.
                creatureEvent = new OnCreatureCreatedEvent();
                m_OnCreatureCreatedListeners.Add(careID, creatureEvent);
            }

            creatureEvent.AddListener(callBack);
        }

        public void UnRegOnCreatureCreateListener(uint careID, UnityAction<uint, int, Creature> callBack)
        {
            OnCreatureCreatedEvent creatureEvent;
            if (m_OnCreatureCreatedListeners.TryGetValue(careID, out creatureEvent))
            {
                creatureEvent.RemoveListener(callBack);
            }
        }

        public Creature GetCreature(int creatureID)
        {
            Creature creature;
            // On a miss TryGetValue leaves the out value null, so an unknown ID returns null.
            m_Creatures.TryGetValue(creatureID, out creature);
            return creature;
        }

        public void RecycleCreature(Creature creature)
        {
            if (creature != null)
            {
                // OnRecycle runs before the object goes back to the pool cache keyed by its prefab
                // path, and the table entry is removed last; a null creature is ignored.
                creature.OnRecycle();
                MonoBehaviourEX<GSpawnPool>.Instance.RecycleItemToCaches(creature.prefabPath, creature.gameObject);
                m_Creatures.Remove(creature.creatureID);
            }
        }
    }
}
