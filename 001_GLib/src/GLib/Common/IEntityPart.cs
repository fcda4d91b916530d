/*
 * Component attached to an entity. Create binds it to its master with setup data, and
 * ImportBuildContext loads a protobuf context. After that it handles messages, commands and death,
 * and it can be activated or frozen with a context. Release and Restore mirror the entity's own
 * pair.
 */
using Google.Protobuf;

namespace GLib.Common
{
    public interface IEntityPart
    {
        void Release();

        void Restore();

        bool Create(IEntity pMaster, object pszData);

        uint GetPartID();

        /// <summary>
        /// Returns an int result, unlike IEntity.OnMessage, which returns a bool.
        /// </summary>
        int OnMessage(uint dwMsgID, CPacketRecv pszMsg);

        IEntity GetMaster();

        bool Active(object pszContext);

        bool Freeze(object pszContext);

        bool ImportBuildContext(IMessage pszContext, int nLen);

		bool onCommand(uint cmdid, int nParam, string strParam, System.Object ptrParam);
     
        /// <summary>
        /// 部件响应死亡
        /// </summary>
        /// <param name="pszMsg"></param>
        void OnDie(Game.Entity.Entity_Die_SC pszMsg);
    }

}
