using System.Collections.Generic;
using UnityEngine;
namespace GLib
{
    /// <summary>
    /// 基础脚本类 
    /// </summary>
    public class BaseScript
    {
        /// <summary>
        /// 基础脚本类的id
        /// </summary>
        public int m_Id { get; set; }
        /// <summary>
        /// 基础脚本类的介绍说明
        /// </summary>
        public string m_ClassIntroduce { get; set; }
        /// <summary>
        /// 基础脚本类的名称
        /// </summary>
        public string m_ClassName { get; set; }
        /// <summary>
        /// 基础脚本类的类型名
        /// </summary>
        public string m_ClassTypeName { get; set; }
        /// <summary>
        /// 基础脚本类的操作类型
        /// </summary>
        public List<KEEventType> m_ScriptOperationType { get; set; }
    }

    /// <summary>
    /// 基础脚本属性类
    /// </summary>
    public class ScriptProperty
    {
        /// <summary>
        /// 基础脚本的属性id
        /// </summary>
        public int m_Id { get; set; }
        /// <summary>
        /// 基础脚本的属性名称
        /// </summary>
        public string m_PropertyName { get; set; }
        /// <summary>
        /// 基础脚本的属性介绍
        /// </summary>
        public string m_PropertyIntroduce { get; set; }
        /// <summary>
        /// 基础脚本的属性所属的脚本ID
        /// </summary>
        public int m_ScriptId { get; set; }

    }

    /// <summary>
    /// 可选的脚本
    /// </summary>
    public class BaseCanSelectScript
    {
        /// <summary>
        /// 可选的脚本列表
        /// </summary>
        public List<System.Type> listCanSelectScript { get; set; }
        /// <summary>
        /// 作用的游戏对象prefabId
        /// </summary>
        public int prefabId { get; set; }
    }


    /// <summary>
    /// 确认选择脚本
    /// </summary>
    public class ConfirmSelectScript
    {
        /// <summary>
        /// prefabId
        /// </summary>
        public int prefabId { get; set; }
        /// <summary>
        /// 脚本type
        /// </summary>
        public System.Type ScriptType { get; set; }
        /// <summary>
        /// 脚本的KEEventType
        /// </summary>
        public KEEventType ScriptKEEventType { get; set; }
    }
}
