/*
 * Contract for a game entity. It covers name, class, type, UID and string GUID, and position,
 * facing and move speed. It also covers numeric and string properties, message dispatch to vote
 * and execute subscribers, view creation and commands, config data and jump state. Release and
 * Restore pair with the entity recycling calls on IEntityClient.
 */
using Google.Protobuf;
using UnityEngine;
namespace GLib.Common
{
    public interface IEntity
    {
        string GetName();

        void Release();

        void Restore();

        IEntityClass GetEntityClass();


        EMEntityType GetEntityType();

        long GetUID();

        string GetStrGUID();
        Vector3 GetPosition();

        void SetPosition(Vector3 vPos);

        Vector3 GetForward();

        void SetForward(Vector3 vForward);

        float GetMoveSpeed();

        byte GetEventSourceType();

        bool SetNumProp(uint dwPropID, int nValue);

        int GetNumProp(uint dwPropID);

        bool SetStrProp(uint dwPropID, string pszValue);

        /// <summary>
        /// The head and packet default to an empty head and null, so a message can be raised by its
        /// ID alone.
        /// </summary>
        bool OnMessage(uint dwMsgID, SGameMsgHead pGameMsgHead = default(SGameMsgHead), CPacketRecv pszMsg = null);

        /// <summary>
        /// Subscibe and UnSubscibe are overloaded per sink kind, so a sink must be removed through
        /// the overload that matches how it was added.
        /// </summary>
        bool Subscibe(uint dwMsgID, IMessageVoteSink pVoteSink, string pszDesc);

        bool UnSubscibe(uint dwMsgID, IMessageVoteSink pVoteSink);

        bool Subscibe(uint dwMsgID, IMessageExecuteSink pExecuteSink, string pszDesc);

        bool UnSubscibe(uint dwMsgID, IMessageExecuteSink pExecuteSink);

        uint GetEntityViewID();

        bool CreateView();

        void sendCommand(uint cmdid, int nParam, string strParam, System.Object ptrParam);

        IMessage GetConfigInfo();

        int GetModelID();

        int GetConfigID();

        int GetEntityFactoryConfigID();
        EntityJumpDef GetJumpState();
        bool SetJumpState(EntityJumpDef state);
    }

}
