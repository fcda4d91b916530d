/*
 * Numbers the entity message codes inside the 4000 to 4999 block that CodeMinEntityMessageCodes
 * and CodeMaxEntityMessageCodes mark out. Each OriginalName keeps the schema spelling that
 * Google.Protobuf uses when it reads or writes the enum as JSON. Codes ending in Cs start at 4001
 * and codes ending in Sc start at 4501. Where both exist for one action, the Sc value is the Cs
 * value plus 500.
 */
using pbr = global::Google.Protobuf.Reflection;

namespace Game.Entity
{
    public enum MessageCodesOfEntity
    {
        [pbr::OriginalName("Code_None")] CodeNone = 0,
        /// <summary>
        /// Both bounds are plain members declared before the codes they enclose; C# enum values
        /// don't depend on declaration order, so the codes from 4001 on still fall between them.
        /// </summary>
        [pbr::OriginalName("Code_MinEntityMessageCodes")] CodeMinEntityMessageCodes = 4000,
        [pbr::OriginalName("Code_MaxEntityMessageCodes")] CodeMaxEntityMessageCodes = 4999,
        [pbr::OriginalName("Code_MCMoveTo_CS")] CodeMcmoveToCs = 4001,
        [pbr::OriginalName("Code_MCSyncPos_CS")] CodeMcsyncPosCs = 4002,
        [pbr::OriginalName("Code_PlayerNickName_CS")] CodePlayerNickNameCs = 4003,
        [pbr::OriginalName("Code_Entity_CreateHero")] CodeEntityCreateHero = 4004,
        [pbr::OriginalName("Code_Entity_CreateEntity")] CodeEntityCreateEntity = 4005,
        /// <summary>
        /// No member has 4006, 4007 or 4011, so casting one of those numbers gives an enum value
        /// with no name.
        /// </summary>
        [pbr::OriginalName("Code_Entity_DestroyEntity")] CodeEntityDestroyEntity = 4008,
        [pbr::OriginalName("Code_Entity_HeroMove")] CodeEntityHeroMove = 4009,
        [pbr::OriginalName("Code_Entity_SyncMove")] CodeEntitySyncMove = 4010,
        [pbr::OriginalName("Code_Entity_MoveTo")] CodeEntityMoveTo = 4012,
        [pbr::OriginalName("Code_Entity_PickUp")] CodeEntityPickUp = 4013,
        [pbr::OriginalName("Code_Entity_StartTreasureBox")] CodeEntityStartTreasureBox = 4014,
        [pbr::OriginalName("Code_Entity_EndTreasureBox")] CodeEntityEndTreasureBox = 4015,
        [pbr::OriginalName("Code_Entity_UpdateProp")] CodeEntityUpdateProp = 4016,
        [pbr::OriginalName("Code_Entity_OpenTreasureBox")] CodeEntityOpenTreasureBox = 4017,
        [pbr::OriginalName("Code_Entity_Ride")] CodeEntityRide = 4018,
        [pbr::OriginalName("Code_Entity_GoodsApply")] CodeEntityGoodsApply = 4019,
        [pbr::OriginalName("Code_Entity_Telesport")] CodeEntityTelesport = 4020,
        [pbr::OriginalName("Code_Entity_SyncProp")] CodeEntitySyncProp = 4021,
        [pbr::OriginalName("Code_Entity_Damage")] CodeEntityDamage = 4022,
        [pbr::OriginalName("Code_Entity_AddBuff")] CodeEntityAddBuff = 4023,
        [pbr::OriginalName("Code_Entity_CancelBuff")] CodeEntityCancelBuff = 4024,
        [pbr::OriginalName("Code_Entity_Die")] CodeEntityDie = 4025,
        [pbr::OriginalName("Code_Entity_JumpFinish")] CodeEntityJumpFinish = 4026,
        [pbr::OriginalName("Code_Entity_Expend_CS")] CodeEntityExpendCs = 4027,
        [pbr::OriginalName("Code_Entity_Increase_CS")] CodeEntityIncreaseCs = 4028,
        /// <summary>
        /// Paired with CodeMcmoveToCs: 4001 + 500 = 4501, the same offset that links 4003 to 4503,
        /// 4027 to 4527 and 4028 to 4528.
        /// </summary>
        [pbr::OriginalName("Code_MCMoveTo_SC")] CodeMcmoveToSc = 4501,
        [pbr::OriginalName("Code_PlayerNickName_SC")] CodePlayerNickNameSc = 4503,
        [pbr::OriginalName("Code_Entity_Expend_SC")] CodeEntityExpendSc = 4527,
        [pbr::OriginalName("Code_Entity_Increase_SC")] CodeEntityIncreaseSc = 4528,
        /// <summary>
        /// 4529 has no Cs partner at 4029.
        /// </summary>
        [pbr::OriginalName("Code_Entity_MoveStop_SC")] CodeEntityMoveStopSc = 4529,
    }
}
