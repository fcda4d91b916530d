/*
 * Female is 0, the value an unset protobuf gender field reads as.
 */
using pbr = global::Google.Protobuf.Reflection;
namespace game.scene {
  #region Enums
  public enum GenderType {
    [pbr::OriginalName("Female")] Female = 0,
    [pbr::OriginalName("Male")] Male = 1,
  }

  #endregion

}
