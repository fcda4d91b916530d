/*
 * Declares the collision callback delegate and enums for collision role, collision shape and
 * callback argument type.
 */
using System;

public delegate void CollisionEventHandler(AttackCollisionGroup sender, CollisionArgs arg);

[Serializable]
public enum CollisionTypeEnum
{
    Attacked = 0,
    Attack = 1,
}

[Serializable]
public enum CollisionShapeEnum
{
    Sphere = 0,
    Capsule = 1
}

public enum CollisionArgType
{
    CollisionDetected = 0,
    CollisionDestroy = 1,
}
