/*
 * Numbers the skill actions in the 7000 to 7999 block; the finish reply 7004 sits right after
 * 7003, and OriginalName keeps the SKillFinish spelling for JSON.
 */
using pbr = global::Google.Protobuf.Reflection;
namespace game.scene {
  #region Enums
  public enum SkillAction {
    [pbr::OriginalName("SkillAction_None")] None = 0,
    [pbr::OriginalName("SkillAction_MinCode")] MinCode = 7000,
    [pbr::OriginalName("SkillAction_UseSkill")] UseSkill = 7001,
    [pbr::OriginalName("SkillAction_BreakSkill")] BreakSkill = 7002,
    [pbr::OriginalName("SkillAction_SKillFinish")] SkillFinish = 7003,
    [pbr::OriginalName("SkillAction_SKillFinish_SC")] SkillFinishSc = 7004,
    [pbr::OriginalName("SkillAction_Max")] Max = 7999,
  }

  #endregion

}
