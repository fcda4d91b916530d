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
        // The windows name the two crafts also as Bright/Single (help, tool), Clay/Carving (making)
        // and TPEC/Craft (quiz): the MakiE side takes camera 6 and texts 1xxx, Ornaments 21 and 2xxx.
        Single = Ornaments,
        Bright = MakiE,
        Technology_7 = 7,
        Build = 8,
        CG = 9,
        Carving = Ornaments,
        Clay = MakiE,
        Craft = Ornaments,
        MakingEntanta = MakiE,
        RuanTuoLuo = Ornaments,
        TPEC = MakiE,
        VR = 16,
        PC = 17,
        VRHandSingle = 18,
        VRHandDouble = 19,
    }
}
