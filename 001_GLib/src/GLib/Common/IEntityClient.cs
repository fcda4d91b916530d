/*
 * Entity module. It holds the hero's DB ID, the zone ID and the map ID. It finds entities by UID,
 * class, SNO or name, and broadcasts a packet to one class. Entities are recycled into pools and
 * taken back out by class; ReconnectedClearAll resets state after a reconnect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Google.Protobuf;

namespace GLib.Common
{
    public interface IEntityClient : IModule
    {
        void SendTest();
        IPerson GetHero();

        void SetHeroPBDBID(uint dwPBDBID);

        void SetZoneID(uint dwZoneID);

        uint GetZoneID();

        void SetMapID(uint dwMapID);

        uint GetMapID();


        IEntity Get(long uid, uint dwClass);

        /// <summary>
        /// The array and count are passed by ref, so the call can fill or replace both; the bool
        /// reports success.
        /// </summary>
        bool Get(ref long[] uidEntityArray, ref int nSize, uint dwClass);

        IEntity Get(long uid);

        IEntity GetBySNO(uint dwSNO);

        List<IEntity> GetByName(string name);

        void BroadcastMessage(uint dwMsgID, CPacketRecv pMsg, uint dwClass);

        IEntityWorld GetEntityWorld();

        void SetOption(bool isOpen);

        bool onEntityEvent(uint entityID, uint eventID, int nParam, string strParam, System.Object ptrParam);

        void RecycleEntity(IEntity entity);
        /// <summary>
        /// Takes a pooled entity of the given class for reuse instead of building a new one.
        /// </summary>
        IEntity GetEntityFromRecyclePool(EMtEntity_Class entityClass);

        void ReconnectedClearAll();

    }
}
