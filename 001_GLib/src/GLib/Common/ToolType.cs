/*
 * Tool kinds numbered from 0 to 16 without gaps, with none as the default. Values 1 to 4 carry
 * usage comments, while the later members are names used as they stand.
 */
namespace GLib.Common
{
    /// <summary>
    /// 工具类型
    /// </summary>
    public enum ToolType
    {
        none = 0,              // 无
        OperationClass = 1,    // 操作类 需要外部操作去控制
        DirectUse = 2,         // 直接使用类  
        IndirectUse = 3,       // 间接使用类  先使用A物体，然后使用B 
        Passive = 4,           // 被动工具 
        Normal = 5,
        TriggerInUse = 6,
        TriggerWaitUse = 7,
        TypeSetFale = 8,
        Rotation = 9,
        GJ = 10,
        JSQ1 = 11,
        TP7 = 12,
        YS2 = 13,
        YS21 = 14,
        YS32 = 15,
        YZJ1 = 16,
        
    }
}
