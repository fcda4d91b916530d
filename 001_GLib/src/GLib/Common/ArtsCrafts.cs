using UnityEngine;

namespace GLib.Common
{
    //艺术制作
    public enum ArtsCrafts
    {
        /// <summary>
        ///  制作折纸
        /// </summary>
        MakiE = 1,

        /// <summary>
        /// 制作器械摆件
        /// </summary>
        Ornaments = 2,
    }
}
