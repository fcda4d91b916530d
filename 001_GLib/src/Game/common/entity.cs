/*
 * Lists the entity property IDs and the entity kinds, each member tagged with its schema name
 * through OriginalName. Property IDs run without gaps from 0 to 30 and are capped by EEntityMax at
 * 100, while entity kinds run from 0 to 15 with Max one past the last kind. Both enums start with
 * a zero None member, which is what an unset protobuf field of either type reads as.
 */
using pbr = global::Google.Protobuf.Reflection;

namespace game.common{
	public enum eEntityProp
	{
		[pbr::OriginalName("eEntity_None")] EEntityNone = 0,
		[pbr::OriginalName("eEntity_Sex")] EEntitySex = 1,
		/// <summary>
		/// CurHp is 2 here but 1 in eBuffEffectType, so a value of one enum can't be cast to the
		/// other.
		/// </summary>
		[pbr::OriginalName("eEntity_CurHP")] EEntityCurHp = 2,
		[pbr::OriginalName("eEntity_MaxHP")] EEntityMaxHp = 3,
		[pbr::OriginalName("eEntity_MoveSpeed")] EEntityMoveSpeed = 4,
		[pbr::OriginalName("eEntity_FaceID")] EEntityFaceId = 5,
		[pbr::OriginalName("eEntity_Level")] EEntityLevel = 6,
		[pbr::OriginalName("eEntity_GoldCoin")] EEntityGoldCoin = 7,
		[pbr::OriginalName("eEntity_Diamond")] EEntityDiamond = 8,
		[pbr::OriginalName("eEntity_Attack")] EEntityAttack = 9,
		[pbr::OriginalName("eEntity_Defense")] EEntityDefense = 10,
		[pbr::OriginalName("eEntity_ViewRange")] EEntityViewRange = 11,
		[pbr::OriginalName("eEntity_Camp")] EEntityCamp = 12,
		[pbr::OriginalName("eEntity_Position")] EEntityPosition = 13,
		[pbr::OriginalName("eEntity_Angle")] EEntityAngle = 14,
		[pbr::OriginalName("eEntity_TaskID")] EEntityTaskId = 15,
		/// <summary>
		/// 16 to 30 are the further properties that the entity code names; their numbers are assigned
		/// here.
		/// </summary>
		[pbr::OriginalName("eEntity_BodyMoveSpeed")] EEntityBodyMoveSpeed = 16,
		[pbr::OriginalName("eEntity_OriginMoveSpeed")] EEntityOriginMoveSpeed = 17,
		[pbr::OriginalName("eEntity_MAttackRate")] EEntityMAttackRate = 18,
		[pbr::OriginalName("eEntity_MCritRate")] EEntityMCritRate = 19,
		[pbr::OriginalName("eEntity_MCritDemage")] EEntityMCritDemage = 20,
		[pbr::OriginalName("eEntity_MAbsorbRate")] EEntityMAbsorbRate = 21,
		[pbr::OriginalName("eEntity_CDAttackRate")] EEntityCDAttackRate = 22,
		[pbr::OriginalName("eEntity_CDCritRate")] EEntityCDCritRate = 23,
		[pbr::OriginalName("eEntity_CDAbsorbRate")] EEntityCDAbsorbRate = 24,
		[pbr::OriginalName("eEntity_CDReduceRate")] EEntityCDReduceRate = 25,
		[pbr::OriginalName("eEntity_CDWovenRate")] EEntityCDWovenRate = 26,
		/// <summary>
		/// From 27 on the schema names use the EEP_ prefix, and the C# names keep that spelling as
		/// it stands instead of the EEntity form.
		/// </summary>
		[pbr::OriginalName("EEP_magicpoints")] EEP_magicpoints = 27,
		[pbr::OriginalName("EEP_herosoul")] EEP_herosoul = 28,
		[pbr::OriginalName("EEP_shengming_value")] EEP_shengming_value = 29,
		[pbr::OriginalName("EEP_jiefang_value")] EEP_jiefang_value = 30,
		/// <summary>
		/// 100 caps the property range. Values 31 to 99 are not named.
		/// </summary>
		[pbr::OriginalName("eEntity_Max")] EEntityMax = 100,
	}

	/// <summary>
	/// 实体类型
	/// </summary>
	public enum eEntityType
	{
		[pbr::OriginalName("eEntityType_None")] None = 0,
		[pbr::OriginalName("eEntityType_Player")] Player = 1,
		[pbr::OriginalName("eEntityType_Robot")] Robot = 2,
		[pbr::OriginalName("eEntityType_Npc")] Npc = 3,
		[pbr::OriginalName("eEntityType_Monster")] Monster = 4,
		[pbr::OriginalName("eEntityType_Goods")] Goods = 5,
		[pbr::OriginalName("eEntityType_Pitfall")] Pitfall = 6,
		[pbr::OriginalName("eEntityType_TreasureBox")] TreasureBox = 7,
		[pbr::OriginalName("eEntityType_Portal")] Portal = 8,
		[pbr::OriginalName("eEntityType_Wall")] Wall = 9,
		[pbr::OriginalName("eEntityType_GoldCoin")] GoldCoin = 10,
		[pbr::OriginalName("eEntityType_Diamond")] Diamond = 11,
		[pbr::OriginalName("eEntityType_Lego")] Lego = 12,
		[pbr::OriginalName("eEntityType_Generator")] Generator = 13,
		[pbr::OriginalName("eEntityType_RideLego")] RideLego = 14,
		[pbr::OriginalName("eEntityType_WeaponLego")] WeaponLego = 15,
		/// <summary>
		/// Max is 16, one past WeaponLego at 15, so it equals the count of values from None through
		/// WeaponLego and can size an array indexed by entity kind.
		/// </summary>
		[pbr::OriginalName("eEntityType_Max")] Max = 16,
	}
}
