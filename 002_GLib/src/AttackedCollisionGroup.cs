/*
 * A collision group that also records its owning entity's ID.
 */
using UnityEngine;

    public class AttackedCollisionGroup : CollisionGroup
    {
        public int nEntityID;
    }
