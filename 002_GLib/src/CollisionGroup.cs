/*
 * Holds one culling shape and a set of collision shapes, and draws each of them that is not null
 * as editor gizmos.
 */
using UnityEngine;

    public class CollisionGroup : MonoBehaviour
    {
        public CollisionShape cullingShape;
        public CollisionShape[] collisionShapes;

        void OnDrawGizmos()
        {
            if (cullingShape != null)
                cullingShape.OnDrawGizmos();
            foreach (CollisionShape shape in collisionShapes)
            {
                if (shape != null)
                    shape.OnDrawGizmos();
            }
        }

    }
