/*
 * Lists the kinds of effect a buff can apply, numbered 0 to 10 without gaps; the stat members
 * share names with eEntityProp but not numbers, for example Attack is 3 here and 9 there.
 */
using pbr = global::Google.Protobuf.Reflection;

namespace game.schemes {
	/// <summary>
	/// Buff效果枚举
	/// </summary>
	public enum eBuffEffectType
	{
		[pbr::OriginalName("None")] None = 0,
		[pbr::OriginalName("CurHP")] CurHp = 1,
		[pbr::OriginalName("MaxHP")] MaxHp = 2,
		[pbr::OriginalName("Attack")] Attack = 3,
		[pbr::OriginalName("Defense")] Defense = 4,
		[pbr::OriginalName("MoveSpeed")] MoveSpeed = 5,
		[pbr::OriginalName("ViewRange")] ViewRange = 6,
		[pbr::OriginalName("Animation")] Animation = 7,
		[pbr::OriginalName("SpecialEffect")] SpecialEffect = 8,
		[pbr::OriginalName("ModelColor")] ModelColor = 9,
		[pbr::OriginalName("ModelScale")] ModelScale = 10,
	}
}
