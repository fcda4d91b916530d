using UnityEngine;
using GLib;

namespace GLib
{
    /// <summary>
    /// KEEdits层次事件定义
    /// </summary>
    public class KEEditsEventManager  {

        //剪切节点到属性面板
        public const int KE_CUT_PREFAB_TO_PROPERTIES_PANE = 11001;

        //查询操作场景模式
        public const int KE_CHECK_OPERST_MODE = 11002;

        //获取可选脚本列表
        public const int KE_CAN_SELECT_SCRIPT = 11003;

        //确认选择脚本的信息
        public const int KE_CONFIRM_SELECT_SCRIPT = 11004;

    }
}
