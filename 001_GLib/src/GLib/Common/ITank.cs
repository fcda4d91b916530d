/*
 * Tank entity that adds a robot master check.
 */
using Google.Protobuf;
using UnityEngine;
namespace GLib.Common
{
    /// <summary>
    /// 服务器载具坦克接口
    /// </summary>
    public interface ITank : ICreature, IEntity
    { 
        void CheckRobotMaster();
    }
}
