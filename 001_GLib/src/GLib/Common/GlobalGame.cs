using GLib.Common;

namespace GLib.Common
{
    /// <summary>
    /// 游戏单例
    /// </summary>
    public class GlobalGame
    {
        /// <summary>
        /// 游戏的全局单例
        /// </summary>
        public static IGame Instance;

        /// <summary>
        /// 设置游戏
        /// </summary>
        /// <param name="game"></param>
        public static void SetGame(IGame game)
        {
            // Replaces any earlier instance; Instance stays null until this is called.
            Instance = game;
        }
    }

    /// <summary>
    /// SDK用户信息定义
    /// </summary>
    public class CSDKUserInfo
    {
        public string userID { get; set; }
        public string access_token { get; set; }
        public string sdkUserID { get; set; }
        public string username { get; set; }
        public string sdkUsername { get; set; }

        /// <summary>
        /// amp账户登录token
        /// </summary>
        public string token { get; set; }

        /// <summary>
        /// amp账户登录时间戳
        /// </summary>
        public string timestamp { get; set; }

        /// <summary>
        /// 目标建模用户openID
        /// </summary>
        public string robotTargetID { get; set; }

        public string phoneNumber { get; set; }
    }

}
