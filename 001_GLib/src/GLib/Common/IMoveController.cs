/*
 * Module that moves a creature along a path with a flag byte and ends a move by UID.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GLib.Common
{
    public interface IMoveController : IModule
    {
        bool MoveTarget(ICreature creature, List<Vector3> pathList, byte bFlag);

        bool MoveEnd(long uid);
    }

}
