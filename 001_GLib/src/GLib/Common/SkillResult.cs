namespace GLib.Common
{
    /////////////////////////////////////////////////
    //技能结果
    //强制类型转换为int
    public enum SkillResult
    {
        /// <summary>
        /// Values are implicit from 0, so inserting a member renumbers every value after it.
        /// </summary>
        SkillResult_Success = 0, //成功
        /// <summary>
        /// Value 1.
        /// </summary>
        SkillResult_InvalidArgs, //协议参数非法
        SkillResult_Unknow, //未知错误
        SkillResult_SkillIDError, //技能标识符错误
        SkillResult_SkillTypeError, //技能类型错误
        /// <summary>
        /// Value 5; resource and distance failures follow from 6.
        /// </summary>
        SkillResult_InvalidAttackCount, //一段时间内超过攻击次数限制

        /// <summary>
        /// Value 6.
        /// </summary>
        SkillResult_ScantyMP, //MP不足
        SkillResult_ScantyHP, //HP不足
        /// <summary>
        /// Value 8; TooNear is 9.
        /// </summary>
        SkillResult_TooFar, //距离太远
        SkillResult_TooNear, //距离太近
        SkillResult_IAmDead, //自己已经死了
        SkillResult_NoTarget, //没有目标
        SkillResult_InvalidTarget, //目标无效
        /// <summary>
        /// Line of sight is blocked in the skill's direction.
        /// </summary>
        SkillResult_Block, //方向上存在障碍阻挡
        SkillResult_Colding, //技能冷却中
        /// <summary>
        /// A previous skill is still playing.
        /// </summary>
        SkillResult_SkillNotFinished, //前一个技能还在播放中
        SkillResult_StateError, //当前状态下不能使用
        SkillResult_NoUse, //技能已经过期不能使用了
        /// <summary>
        /// Count sentinel (18), not a real result; keep it last.
        /// </summary>
        MaxSkillResultCount
    }
}
