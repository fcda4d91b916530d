/*
 * These types hold effect optimization settings. Each LightingEffectOptimizeConfig has an on/off
 * switch, a play-count cap and distance thresholds per optimization level. The ScriptableObject
 * asset holds one config for each effect category, plus a total and an unknown entry.
 */
using System;
using UnityEngine;

namespace UnityEngine
{
    /// <summary>
    /// Level distances are stored squared, so the defaults 16, 64 and 144 correspond to 4, 8 and 12
    /// units.
    /// </summary>
    [Serializable]
    public class LightingEffectOptimizeConfig
    {
        //是否开启优化
        public bool bOptimized = true;
        //最大播放数
        public uint nMaxCount = 100;
        //是否允许根据距离优化
        public bool bOptimizedByDistance = true;
        //各优化级别的距离平方
        public float[] layersSqrDistance = new float[]{16.0f, 64.0f, 144.0f};
    }
    
    public class LightingEffectHighLevelOptimizeConfig : ScriptableObject
    {
        //开枪特效
        public LightingEffectOptimizeConfig SourceFormHero_Config;
        //受击特效
        public LightingEffectOptimizeConfig TargetToHero_Config;
        //其他玩家
        public LightingEffectOptimizeConfig OtherPlayer_Config;
        //其他无玩家实体
        public LightingEffectOptimizeConfig NonPlayerEntityView_Config;
        /// UI上的效果
        public LightingEffectOptimizeConfig UI_Config;
        //绑定于常驻单位的特效
        public LightingEffectOptimizeConfig ConstantBind_Config;
        
        //全局
        public LightingEffectOptimizeConfig Total_Config;
        //未知
        public LightingEffectOptimizeConfig UnKnown_Config;
    }
}
