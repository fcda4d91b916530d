using UnityEngine;

/// <summary>
/// One shape of a collision group; it only draws itself in the editor.
/// </summary>
public class CollisionShape : MonoBehaviour
{
    public void OnDrawGizmos()
    {
    }
}

/// <summary>
/// Collision group of an attack; its events are raised through CollisionEventHandler.
/// </summary>
public class AttackCollisionGroup : CollisionGroup
{
}
