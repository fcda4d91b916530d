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
        ART_TEST = 0,
        Dx9 = MakiE,
        Dx11 = Ornaments,
        Single = 5,
        Bright = 6,
        Technology_7 = 7,
        Build = 8,
        CG = 9,
        Carving = 10,
        Clay = 11,
        Craft = 12,
        MakingEntanta = MakiE,
        RuanTuoLuo = Ornaments,
        TPEC = 15,
        VR = 16,
        PC = 17,
        VRHandSingle = 18,
        VRHandDouble = 19,
    }
}
