/*
 * Entity part linking a person to a tank. It enters, exits or puts down the tank, reports the
 * riding and driving state and the tank's UID, and drives the tank by a path or by a joystick
 * message.
 */
using Google.Protobuf;
using System.Collections.Generic;
using UnityEngine;

namespace GLib.Common
{
    /// <summary>
    /// 载具部件接口
    /// </summary>
    public interface IPersonTankPart : IEntityPart
    {
        ITank GetTank();

        long GetTankUID();

        bool IsOnTank();

        bool IsOnDriver();

        bool ExitTank();

        bool PutDownTank();

        /// <summary>
        /// bClientMoveFlag defaults to true, so a path move counts as client-started unless the
        /// caller says otherwise.
        /// </summary>
        bool DriverTankMove(List<Vector3> vPathList, byte bFlag, bool bClientMoveFlag = true);

        bool DriverTankMoveJoystick(SMsgActionJoystick3DMove_CS msgJoystickCmd);

        bool EnterTank(ICreature person, ITank tank);
    }
}
