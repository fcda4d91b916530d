/*
 * Physics node that, while playing, pushes its attached rigidbody on every fixed step with
 * world-space and local-space forces and torques. Play makes the body non-kinematic, and ending
 * turns gravity on.
 */
using UnityEngine;


[AddComponentMenu("Physics/Physic Node/ Constant Force")]
public class ConstantForceNode : PhysicNodeBase
{

    public Vector3 force = new Vector3();
    public Vector3 relativeForce = new Vector3();
    public Vector3 torque = new Vector3();
    public Vector3 relativeTorque = new Vector3();

    public override void Play(object data = null, float delayPlayTime = 0)
    {
        base.Play(data, delayPlayTime);
        m_rig.isKinematic = false;
    }



    public override void FixedUpdate()
    {
        // The base step runs first, so the begin and end checks update m_bIsPlay before forces are
        // applied on this step.
        base.FixedUpdate();

        if (null == m_rig)
            return;

        if (!m_bIsPlay)
            return;

        m_rig.AddForce(force);
        m_rig.AddRelativeForce(relativeForce);
        m_rig.AddTorque(torque);
        m_rig.AddRelativeTorque(relativeTorque);
    }

    protected override void OnEnd()
    {
        base.OnEnd();

        if (null != m_rig)
        {
            m_rig.useGravity = true;
        }
    }
}
