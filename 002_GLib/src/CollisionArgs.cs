/*
 * Event data for one collision: its kind, world position, a feedback ID, and the attacking and
 * attacked entity IDs.
 */
using UnityEngine;
using System;

    public class CollisionArgs : EventArgs
    {
        /// <summary>
        /// Defaults to a destroy-type collision at the origin with every ID zero.
        /// </summary>
        public CollisionArgs()
        {
            type = CollisionArgType.CollisionDestroy;
            collisionPos = new Vector3();
            nFeedBackID = 0;
            nAttackEntityID = 0;
            nAttackedEntityID = 0;
        }
        
        public CollisionArgType type;
        public Vector3 collisionPos;
        public int nFeedBackID;
        public int nAttackEntityID;
        public int nAttackedEntityID;
    }
