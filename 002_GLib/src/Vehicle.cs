/*
 * Owns a rigidbody for its object and the physics nodes registered on it, and turns named events
 * into node playback. Each Vehicle joins a static list on Awake, so BroadcastEvent reaches every
 * live vehicle. InvokeEvent plays each node whose eventTag matches, waking the vehicle first if it
 * is asleep. Waking creates or reuses the body, applies physicData and mass, and attaches it to
 * all nodes; sleeping destroys the body.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("Physics/Add Vehicle")]
public class Vehicle : MonoBehaviour
{

    /// <summary>
    /// Used by getDuration when at most one node is tagged "All".
    /// </summary>
    public static readonly float defaultDuration = 3.0f;


    public PhysicProperty physicData;

    public bool playOnAwake = false;
    public float mass = 1.0f;
    public float startTime = 0.0f;

    float m_fTimePlayed = 0.0f;


    /// <summary>
    /// Recomputed on every read by scanning the nodes.
    /// </summary>
    public float duration { get { return getDuration(); } }


    public Vector3 massCenter = Vector3.zero;
    public float destroyTime = -1.0f;

    private List<PhysicNodeBase> actions = new List<PhysicNodeBase>();

    private Rigidbody m_rig = null;

    private bool m_bSleep = false;

    private static List<Vehicle> _allVehicles = new List<Vehicle>();

    public static void BroadcastEvent(string eventTag, object data)
    {
        for (int i = 0; i < _allVehicles.Count; i++)
        {
            _allVehicles[i].InvokeEvent(eventTag, data);
        }
    }

    /// <summary>
    /// Returns the largest startTime among nodes tagged "All". The search starts from
    /// defaultDuration when there are zero or one such nodes, and from 0 otherwise, and node
    /// durations are not counted. Example: startTimes 1 and 2 give 2, and a single node with 5
    /// gives 5.
    /// </summary>
    private float getDuration()
    {
        float dura = 0;
        PhysicNodeBase[] nodes = GetAllNodes();

        if (1 >= nodes.Length)
        {
            dura = defaultDuration;
        }

        for (int i = 0; i < nodes.Length; i++)
        {
            if (nodes[i].startTime > dura)
            {
                dura = nodes[i].startTime;
            }
        }

        return dura;
    }

    public PhysicNodeBase[] GetAllNodes()
    {
        // Only nodes whose eventTag is literally "All" are returned; no tag acts as a wildcard.
        return GetNodesByTag("All");
    }

    public PhysicNodeBase[] GetNodesByTag(string tag)
    {
        // The result is a new array in registration order; an unmatched tag gives an empty array.
        List<PhysicNodeBase> nodes = new List<PhysicNodeBase>();

        for (int i = 0; i < actions.Count; i++)
        {
            if (actions[i].eventTag == tag)
            {
                nodes.Add(actions[i]);
            }
        }

        return nodes.ToArray();
    }

    public bool VehicleHasTagNode(string tag)
    {
        for (int i = 0; i < actions.Count; i++)
        {
            if (actions[i].eventTag == tag)
            {
                return true;
            }
        }

        return false;

    }


    void Awake()
    {
        // Registering first means broadcasts reach this vehicle even while it sleeps.
        _allVehicles.Add(this);

        m_rig = GetComponent<Rigidbody>();

        GetPhysicProperty(m_rig);

        if (!playOnAwake)
        {
            // Sleeping destroys the Rigidbody, so a vehicle that does not play on awake starts
            // without physics until an event wakes it.
            Sleep();
        }
        else
        {
            WakeUp();
        }
    }

    void OnDestroy()
    {
        _allVehicles.Remove(this);
    }

    public void AddNode(PhysicNodeBase node)
    {
        actions.Add(node);
        // A node that registers after WakeUp (its Awake runs after this one's) gets the body too.
        if (!m_bSleep)
            node.Attach(m_rig);
    }

    public void RemoveNode(PhysicNodeBase node)
    {
        actions.Remove(node);
    }

    //***********************************************************
    // here set parameter for the mother rigdbody
    // before we call wake up , we have to init the rigidbody
    private void GetPhysicProperty(Rigidbody rig)
    {
        // Default settings are created only when a body already exists. While physicData is null,
        // SetPhysicProperty skips every setting, mass included.
        if (null != rig)
        {
            if (physicData == null)
            {
                physicData = new PhysicProperty();
            }
        }
    }

    public void SetPhysicProperty(Rigidbody rig)
    {
        if (null == rig)
            return;

        if (physicData == null)
            return;

        rig.drag = physicData.drag;
        rig.angularDrag = physicData.angularDrag;
        rig.constraints = physicData.constraints;
        rig.useGravity = physicData.useGravity;
        rig.isKinematic = physicData.isKinematic;
        rig.mass = mass;
    }


    void Update()
    {
        if (m_bSleep)
        {
            return;
        }

        m_fTimePlayed += Time.deltaTime;

        // Example: with no node tagged "All", the duration is 3, so the vehicle sleeps and
        // disables itself on the first frame after 3 seconds of play.
        if (m_fTimePlayed > getDuration())
        {
            Sleep();
            // Disabling stops Update until WakeUp sets enabled again.
            this.enabled = false;
        }

    }

    void WakeUp()
    {

        Renderer renderer = gameObject.GetComponent<Renderer>();
        if (null != renderer)
        {
            Material mat = renderer.sharedMaterial;
            if (null != mat)
            {
                // The tag is set on the shared material, so it affects every renderer that uses
                // that material.
                mat.SetOverrideTag("DisableBatching ", "True");
            }
        }

        // create rigidbody
        if (null == m_rig)
        {
            // The body found in Awake is reused if it is still present; Sleep destroys it, so
            // after sleeping a new one is added.
            m_rig = gameObject.AddComponent<Rigidbody>();
        }

        SetPhysicProperty(m_rig);
        //related with the mother rigbody
        for (int j = 0; j < actions.Count; j++)
        {
            // All nodes get the same body, so forces from different nodes combine on it.
            actions[j].Attach(m_rig);
        }

        m_bSleep = false;
        this.enabled = true;

        m_fTimePlayed = 0.0f;
    }

    void Sleep()
    {
        // The body is removed immediately. Nodes are not detached and keep their reference to the
        // destroyed component.
        DestroyImmediate(m_rig);
        m_rig = null;
        m_bSleep = true;
    }

    public void InvokeEvent(string eventTag, object data)
    {
        for (int i = 0; i < actions.Count; i++)
        {
            if (actions[i].eventTag == eventTag)
            {
                // Waking happens at the first matching node, so a vehicle with no matching node
                // stays asleep.
                if (m_bSleep)
                {
                    WakeUp();
                }

                // The vehicle's startTime becomes each node's Play delay and is added to the
                // node's own startTime.
                actions[i].Play(data, startTime);
            }
        }
    }



}
