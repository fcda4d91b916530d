using System.Collections.Generic;
using UnityEngine;
namespace GLib.Common
{
    /////////////////////////////////////////////////
    //使用技能执行上下文
    public struct SkillContext
    {
        /// <summary>
        /// Ids of the caster and the target of this use.
        /// </summary>
        public long uidOperator; //施法者的唯一标识
        public long uidTarget; //目标唯一标识

        /// <summary>
        /// Cast position split into x, y and z.
        /// </summary>
        public float fPosX; //施法位置
        public float fPosY;
        public float fPosZ;

        /// <summary>
        /// Facing direction split into x, y and z.
        /// </summary>
        public float fForwardX; //方向朝向
        public float fForwardY;
        public float fForwardZ;

        public float fAngle; //角度
        /// <summary>
        /// Skill group; skillsubid chooses the behaviour within it.
        /// </summary>
        public ushort skillid; //技能组（施法效果，技能上下文）
        public ushort skillsubid; //技能子ID 技能行为（施法行为）

        /////////////////////////////////////////////////
        //技能不保存的属性
        public int result; //技能结果（事实）

        /// <summary>
        /// Delay before the skill takes effect.
        /// </summary>
        public uint hitTicks; //多少时间后开始生效

        //以下都是相对时间
        public uint pre_count; //预备的时长
        public uint viewid; //GameWorld的CreatureProxy
        /// <summary>
        /// Duration of the skill, measured relative to the cast.
        /// </summary>
        public uint tick; //技能时长

        //这是绝对的tick时间，用于Creature::Process , 对比CurrentTick
        public uint arrived_tick; //到达目标时间
        public uint breakFlag; //技能中断标记
        public uint dwZoneID; //技能作用区域ID，目前用来判断伤人的范围
        /// <summary>
        /// Hits are computed together with the cast; the list may be null.
        /// </summary>
        public List<SSkillHitEntity> listHitEntity; //技能伤害列表，同步计算
    };

    //一次命中
    public struct SSkillHitEntity
    {
        //命中的目标
        public uint dwEntityID;

        //命中的时间点，从施法的那一刻开始计时，毫秒
        public ushort wHitTime;
    }
}
