using GLib.Common;
using System;
namespace GLib.UI {
    /// <summary>
    /// Values start at 0 and are not powers of two, so combining them with | does not give distinct
    /// flags.
    /// </summary>
    [Flags]
    public enum MouseType
    {
        LeftButton,
        RightButton,
        CenterButton
    }
    /// <summary>
    /// button equals icon | emoji, so a combined value cannot tell the two apart.
    /// </summary>
    [Flags]
    public enum TagType
    {
        /// <summary>
        /// 头像表情展示
        /// </summary>
        icon=1,
        /// <summary>
        /// Emoji表情转换
        /// </summary>
        emoji=2,
        /// <summary>
        /// 按钮
        /// </summary>
        button = 3,
        /// <summary>
        /// 超链接
        /// </summary>
        hyperlink = 4,
    }
    /// <summary>
    /// 动画当前状态
    /// </summary>
    public enum Common_AnimationState : byte
    {
        /// <summary>
        /// 状态
        /// </summary>
        None = 0,
        /// <summary>
        /// 播放显示动画
        /// </summary>
        ShowPlay = 1,
        /// <summary>
        /// 播放隐藏动画
        /// </summary>
        HidePlay = 2,
        /// <summary>
        /// 延时播放显示动画
        /// </summary>
        DealyPlayShow = 3,
        /// <summary>
        /// 插入动画到当前动画之前
        /// </summary>
        PlayInterrupt = 4,
    }
    /// <summary>
    /// 视频双击时间
    /// </summary>
    public struct VideoDoubleClick
    {
        //接收方
        public AVProVideoPlayWindowBase aVProVideoPlayWindowBase;
        /// <summary>
        /// Tells the receiving window whether the click was a double click.
        /// </summary>
        public bool isDoubleClick;
    }
    /// <summary>
    /// 动态单元格
    /// </summary>
    public interface IScrollElementHandler
    {
        /// <summary>
        /// 加载对象脚本
        /// </summary>
        /// <param name="obj">预制件</param>
        /// <param name="idx">索引</param>
        void ScrollCellContent(System.Object obj, int idx);
        /// <summary>
        /// 保存预制件名称
        /// </summary>
        string SaveOrGetPrefabName { get; set; }
        /// <summary>
        /// 单数据刷新
        /// </summary>
        /// <param name="data"></param>
        void SetSingleData(System.Object data);
        /// <summary>
        /// 回收
        /// </summary>
        //动态UI单元格预制件回收
        void recycle();
    }
    /// <summary>
    /// Implemented by windows that adapt their canvas to the screen resolution.
    /// </summary>
    public interface IUIConfig
    {
        /// <summary>
        /// 广告自适应屏幕分辨率
        /// </summary>
        void AdjustCanvas();
    }
    /// <summary>
    /// 自动布局接口
    /// </summary>
    public interface IScrollTaskEquipment
    {
        /// <summary>
        /// 获得容器
        /// </summary>
        void GetParent();
    }
}
namespace UnityEngine.UI
{
    /// <summary>
    /// 循环滚动
    /// </summary>
    public interface LoopScrollDataSource
    {
        /// <summary>
        /// Fills the cell at transform with the data at index idx.
        /// </summary>
        void ProvideData(Transform transform, int idx);
    }
    /// <summary>
    /// 动态生成预制件
    /// </summary>
    public interface LoopScrollPrefabSource
    {
        /// <summary>
        /// GetObject and ReturnObject act as a pair; every object obtained should be given back
        /// through ReturnObject.
        /// </summary>
        GameObject GetObject();
        void ReturnObject(Transform trans);
    }
}
