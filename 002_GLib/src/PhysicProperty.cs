/*
 * Serializable rigidbody settings. SetProperty copies drag, angular drag, gravity and constraints
 * onto a body, but does not apply isKinematic.
 */
using UnityEngine;



[System.Serializable]
public class PhysicProperty
{
    public bool isKinematic = true;
    public bool useGravity = false;
    public float drag = 0.0f;
    public float angularDrag = 0.02f;
    public RigidbodyConstraints constraints = 0;


    public void SetProperty(Rigidbody rig)
    {

        if (null == rig)
            return;

        rig.drag = drag;
        rig.useGravity = useGravity;
        rig.angularDrag = angularDrag;
        rig.constraints = constraints;
    }


}
