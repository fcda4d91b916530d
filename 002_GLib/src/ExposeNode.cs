/*
 * Physics node that applies a single explosion to its attached rigidbody when it begins. The
 * settings come from the Inspector, or are replaced by PhysicsExposeData passed to Play; null data
 * or data of another type keeps the existing settings.
 */
using UnityEngine;




[System.Serializable]
public class PhysicsExposeData
{
    public Vector3 ExplosePos = Vector3.zero;
    public float ExploseRadiu = 0;
    public float ExploseForce = 0;
    public float UpForwardModifier = 0;
}


public class ExposeNode : PhysicNodeBase
{
    public ForceMode mode = ForceMode.Force;
    public PhysicsExposeData m_data;


    public override void Play(System.Object data = null, float delayPlayTime = 0)
    {
        base.Play(data, delayPlayTime);

        PhysicsExposeData expose_data = (data as PhysicsExposeData);
        if (expose_data != null)
        {
            m_data = expose_data;
        }
    }

    protected override void OnBegin()
    {
        if (null == m_rig)
            return;

        if (m_data == null)
            return;

        // The body is made non-kinematic and given the node's drag, gravity, angular drag and
        // constraints before the force, because a kinematic body ignores forces.
        m_rig.isKinematic = false;
        property.SetProperty(m_rig);
        // The explosion radius comes from ExploseRadiu.
        m_rig.AddExplosionForce(m_data.ExploseForce,
            m_data.ExplosePos, m_data.ExploseRadiu,
            m_data.UpForwardModifier, mode);
    }
}
