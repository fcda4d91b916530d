/*
 * At start, turns off physics contacts between this object's collider and the chosen other
 * collider.
 */
using UnityEngine;

    public class IgnoreCollider : MonoBehaviour
    {
        public Collider otherCollider;

        void Start()
        {
            Physics.IgnoreCollision(GetComponent<Collider>(), otherCollider, true);
        }
    }
