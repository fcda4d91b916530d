/*
 * Player entity with death state, move and hero checks, and batch property updates from either a
 * protobuf message or a received packet.
 */
using Google.Protobuf;
using UnityEngine;

namespace GLib.Common
{
    /// <summary>
    /// Entity服务器玩家类接口
    /// </summary>

    public interface IPerson : ICreature, IEntity
    {
        bool IsDeath();

        void SetDeathState(bool bDeath);

        bool CanMove();

        bool IsHero();
        
        bool BatchUpdateProp(IMessage pszProp, int nLen);

        bool BatchUpdateProp(CPacketRecv pszProp, int nLen);
    }
}
