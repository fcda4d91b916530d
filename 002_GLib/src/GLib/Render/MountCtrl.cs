/*
 * Links creatures as carrier and carried, each side using its own MountCtrl. On the carrier, Mount
 * records an ExtData per creature ID, and CheckAndMount finds a bind transform from the skin root
 * (optionally a named child) or BipHorse, then calls the carried creature's OnMounted, which
 * reparents it there and sets its walk and stand actions. UnMount reverses this through the
 * carried side's OnUnMounted. MountEntity works by entity ID; when the creature does not exist yet
 * it caches the ExtData and finishes in OnCreatureCreated. OnMountStateChanged reports Mount and
 * UnMount from the carrier and OnMounted and OnUnMounted from the carried side.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
namespace GLib.Render
{
    public class MountCtrl:IMount,IMountable
    {
        public enum MountState
        {
            OnMounted,
            OnUnMounted,
            Mount,
            UnMount,
        }

        public class MountStateChangeEvent : UnityEvent<MountState, Creature, string> { }
        public MountStateChangeEvent OnMountStateChanged = new MountStateChangeEvent();

        public Creature owner;

        /// <summary>
        /// Mounts wanted, keyed by creature ID. A record is kept even when the creature is not
        /// found yet, so OnRootTransformChanged can try it again.
        /// </summary>
        private Dictionary<int,ExtData> m_ExtDatas;

        /// <summary>
        /// Pending mounts keyed by entity ID, waiting for the creature to be created.
        /// </summary>
        private Dictionary<uint, ExtData> m_CachedExtDatas;

        /// <summary>
        /// Bind transform each carried creature was attached to; SetCustomBindNode uses it to
        /// restore the default node.
        /// </summary>
        private Dictionary<int, Transform> m_OriginBindNodes;

        private Transform m_CustomBindNode;

        public MountCtrl(Creature owner)
        {
            this.owner = owner;
            this.m_ExtDatas = new Dictionary<int, ExtData>();
            this.m_CachedExtDatas = new Dictionary<uint, ExtData>();
            this.m_OriginBindNodes = new Dictionary<int, Transform>();
        }
        public void MountEntity(uint extEntityID, ExtData extData)
        {

            EntityView entityview = MonoBehaviourEX<EntityFactory>.Instance.getEntityViewByID(extEntityID);

            if (entityview != null && entityview.creature != null)
            {
                Mount(entityview.creature.creatureID, extData);
            }
            else
            {
                if (m_CachedExtDatas.ContainsKey(extEntityID))
                {
                    // A repeat for the same entity is ignored when the bind node is empty or
                    // unchanged; only a different non-empty node replaces the cached record.
                    if (string.IsNullOrEmpty(extData.bindNode)||m_CachedExtDatas[extEntityID].bindNode == extData.bindNode)
                    {
                        return;
                    }
                }

                m_CachedExtDatas[extEntityID] = extData;

                // The factory calls OnCreatureCreated once the creature for this entity exists.
                MonoBehaviourEX<CreatureFactory>.Instance.RegOnCreatureCreateListener(extEntityID, OnCreatureCreated);
            }
        }

        public void UnMountEntity(uint extEntityID)
        {

            EntityView entityview = MonoBehaviourEX<EntityFactory>.Instance.getEntityViewByID(extEntityID);
            if (entityview != null && entityview.creature != null)
            {
                UnMount(entityview.creature.creatureID);
            }
            else
            {
                // With no creature yet, the pending record is dropped and the listener stops.
                m_CachedExtDatas.Remove(extEntityID);
                MonoBehaviourEX<CreatureFactory>.Instance.UnRegOnCreatureCreateListener(extEntityID, OnCreatureCreated);
            }
        }

        public void Mount(int extID, ExtData extData)
        {
            if (m_ExtDatas.ContainsKey(extID)) 
            {
                // Same rule as for pending entities: only a different non-empty bind node records
                // again and attaches again.
                if (string.IsNullOrEmpty(extData.bindNode) || m_ExtDatas[extID].bindNode == extData.bindNode)
                {
                    return;
                }
            }
            m_ExtDatas[extID] = extData;
            CheckAndMount(extID, extData);
        }
        public void UnMount(int extID)
        {
            // Without a skin root or BipHorse no unmount callbacks fire, but the record is removed anyway.
            if ((owner.skinCtrl != null && owner.skinCtrl.rootNode != null) || owner.BipHorse != null)
            {

                Creature mount = MonoBehaviourEX<CreatureFactory>.Instance.GetCreature(extID);
                if (mount != null)
                {
                    if (OnMountStateChanged!=null)
                    {
                        OnMountStateChanged.Invoke(MountState.UnMount, mount, null);
                    }
                    // The carried side detaches itself and resets its pose.
                    mount.mountCtrl.OnUnMounted(owner);
                }
            }
            m_ExtDatas.Remove(extID);
        }

        public void OnMounted(Creature mount, Transform bindTran, ExtData ext,bool visable)
        {
            owner.SetActive(true);
            owner.stateMachine.mountAction = ext.walkAction;
            owner.stateMachine.mountAction2 = ext.standAction;

            if (OnMountStateChanged != null)
            {
                OnMountStateChanged.Invoke(MountState.OnMounted, mount, "");
            }

            // The world pose is kept through the reparent, then overridden: a fixed -90 degree
            // turn about Y and zero local position.
            owner.transform.SetParent(bindTran, true);
            owner.transform.localRotation = Quaternion.Euler(new Vector3(0,-90,0));


            float scale = 1;

            if (mount.skinCtrl!=null)
            {
                scale = mount.skinCtrl.skinScale;
            }

            // Cancels the carrier's skin scale, e.g. skinScale 2 gives localScale 0.5.
            owner.transform.localScale = Vector3.one/scale;

            owner.transform.localPosition = Vector3.zero;

            // For a puppet carrier, effects use the carrier object as their source, and the name
            // display follows the carrier at its height, lowered by 1.2.
            if (mount.isPuppet)
			{
				if (owner.effectManager != null)
				{
					owner.effectManager.SetCustomSrcObject(mount.gameObject);
				}

                if (owner.displayInfo != null)
                {
                    owner.displayInfo.SetHeightOffset(-1.2f);
                    owner.displayInfo.SetCustomAttachedTransform(mount.transform, mount.property.CreatureHeightInMeters);
                }
            }
        }

        public void OnUnMounted(Creature mount)
        {
            owner.transform.SetParent(null);
            // Reparenting into the container with worldPositionStays false keeps the current local
            // position values, now relative to the container.
            owner.transform.SetParent(MonoBehaviourEX<CreatureFactory>.Instance.containerTransform, false);

            owner.transform.localRotation = Quaternion.identity;
            owner.transform.localScale = Vector3.one;

            if (OnMountStateChanged != null)
            {
                OnMountStateChanged.Invoke(MountState.OnUnMounted, mount, null);
            }

            // Clearing both actions stops the state machine from using the carrier's animations.
            owner.stateMachine.mountAction = "";
            owner.stateMachine.mountAction2 = "";

        }

        public void SetCustomBindNode(Transform customBindNode)
        {
            m_CustomBindNode= customBindNode;

            if (owner.skinCtrl.rootNode != null)
            {
                
                Transform bindTran = null;
                foreach (var item in m_ExtDatas)
                {
                    Creature mount = MonoBehaviourEX<CreatureFactory>.Instance.GetCreature(item.Key);

                    if (mount != null)
                    {
                        m_OriginBindNodes.TryGetValue(item.Key, out bindTran);

                        if (bindTran==null)
                        {
                            continue;
                        }

                        // A null custom node falls back to the recorded node, so passing null
                        // restores the defaults; worldPositionStays false keeps local offsets.
                        // Creatures with no recorded node are skipped.
                        bindTran = (m_CustomBindNode != null) ? m_CustomBindNode : bindTran;

                        mount.transform.SetParent(bindTran, false);
                    }
                    
                }
            }
        }

        public void OnRootTransformChanged()
        {
            foreach (var item in m_ExtDatas)
            {

                // The old node may belong to the replaced skin, so it is cleared before the node
                // is looked up again.
                m_OriginBindNodes[item.Key] = null;
                CheckAndMount(item.Key, item.Value);

            }
        }

        public void OnRecycle ()
        {
            // Only the custom node is reset; the mount records stay.
            m_CustomBindNode = null;
        }

        void CheckAndMount(int extID, ExtData extData)
        {
            Creature mount = MonoBehaviourEX<CreatureFactory>.Instance.GetCreature(extID);
            if (mount != null)
            {
                Transform bindTran = null;
                bool visable = false;
                if (owner.skinCtrl != null && owner.skinCtrl.rootNode!=null)
                {
                    
                    bindTran = owner.skinCtrl.rootNode;
                    if (!string.IsNullOrEmpty(extData.bindNode))
                    {
                        visable = true;
                        // Find takes a child name or a slash-separated path; a miss logs and
                        // returns without recording a node or firing events.
                        bindTran = bindTran.Find(extData.bindNode);

                        if (bindTran == null)
                        {
                            TRACE.ErrorLn("Can't find the bind node:" + extData.bindNode);
                            return;
                        }
                    }
                } else if (owner.BipHorse != null)
                {
                    // BipHorse is used only when there is no skin root.
                    bindTran = owner.BipHorse;
                }
                // The node is recorded before any events fire, so SetCustomBindNode can rely on
                // it.
                m_OriginBindNodes[extID] = bindTran;

                if (OnMountStateChanged != null)
                {
                    OnMountStateChanged.Invoke(MountState.Mount, mount, null);
                }

                mount.mountCtrl.OnMounted(owner, bindTran, extData,visable);
            }
        }

        void OnCreatureCreated(uint careID, int creatureID, Creature creature)
        {
            ExtData tmpExtData;
            if(m_CachedExtDatas.TryGetValue(careID, out tmpExtData))
            {
                // Unregistering first makes this run once per entity; the record moves from its
                // entity ID key to the creature ID key before the mount is made.
                MonoBehaviourEX<CreatureFactory>.Instance.UnRegOnCreatureCreateListener(careID, OnCreatureCreated);
                m_ExtDatas[creatureID] = tmpExtData;
                m_CachedExtDatas.Remove(careID);

                CheckAndMount(creatureID, tmpExtData);
            }	

        }
    }
}
