using System;
using UnityEngine;


namespace GLib.Common
{
    /// <summary>
    /// Platform SDK
    /// </summary>
    public interface IPluginPlatform
    {
        /// <summary>
        /// Bridge to native platform features; listeners get SDK callbacks.
        /// </summary>
        void RegListener(IPluginListener listener);

        void UnRegListener(IPluginListener listener);

        /// <summary>
        /// Sets the user ID reported to Bugly.
        /// </summary>
        void SetBuglyUserID(String userID);

        /// <summary>
        /// Saves the named file into the device gallery.
        /// </summary>
        void addImageToGallery(string fileName);

        /// <summary>
        /// 更改游戏的竖屏横屏显示
        /// </summary>
        /// <param name="screenVector">屏幕大小分辨率大小</param>
        /// <param name="bHorizontalScreen">进入横屏，进入竖屏</param>
        /// <param name="action">改变完成的回调委托</param>
        void ChangeScreenOrientation(Vector2 screenVector, bool bHorizontalScreen, Action action);

        /// <summary>
        /// 切换屏幕完成--function
        /// </summary>
        /// <param name="changeScreenIndex">更改屏幕的索引值，用来控制那个功能切换屏幕完成的标志量</param>
        void ChangeScreenOrientationFinish(int changeScreenIndex);

        /// <summary>
        /// 获取系统相册
        /// </summary>
        void GetSystemPhoto();

        /// <summary>
        /// 打开系统摄像头并显示到画布上
        /// </summary>
        void TakePhoto();

        /// <summary>
        /// 获取PID
        /// </summary>
        /// <returns></returns>
        String PID();

        /// <summary>
        /// 获取RADID
        /// </summary>
        /// <returns></returns>
        String Radid();

        /// <summary>
        /// 获取RSID
        /// </summary>
        /// <returns></returns>
        String Rsid();

        /// <summary>
        /// 开启摄像头并保存为Texture
        /// </summary>
        void OpenCameraAndSaveTexture();

        /// <summary>
        /// Starts an iOS payment with product, amount, order and currency details.
        /// </summary>
        void IOSZF(string productID, string PayNum, string OrderItem, string OrderNo, string OrderSign,
            string currencyType);

        /// <summary>
        /// Finishes the iOS payment with its transaction identifier.
        /// </summary>
        void IOSZFComplete(string transactionIdentifier);

        //IOS在手机相册中获取图片路径
        void GetImagePath(string str);

        //打开和关闭状态栏
        //true打开false关闭
        void SetStatusBar(bool isShwo);

        /// <summary>
        /// 获取Mac地址
        /// </summary>
        /// <returns>Mac地址</returns>
        string GetMac();

        //获取phonefo
        void GetPhoneInfo(Action<string> phoneInfo);

        //统一称symmetricKey
        void AuthLogin(Action<string> info);

        /// <summary>
        /// Checks whether an app with the given identifier is installed.
        /// </summary>
        bool FindPhoneHaveAssignApp(string AppIdentify);

        /// <summary>
        /// 设置游戏协议栏的状态
        /// </summary>
        void SetAgreementDialogState(int state);

        /// <summary>
        /// 检查android手机权限
        /// </summary>
        /// <param name="permission">检查权限名称</param>
        /// <param name="permissionState">权限状态委托事件</param>
        void CheckPermission(string permission, Action<int> permissionState);

        /// <summary>
        /// 获取插件拓展信息
        /// </summary>
        /// <returns>拓展信息</returns>
        string GetExtensionInfo();

        /// <summary>
        /// 请求权限回调协议
        /// </summary>
        /// <param name="permissionState">权限状态json</param>
        void PermissionState(string permissionState);

        /// <summary>
        /// Notch presence and size, for laying out around it.
        /// </summary>
        bool NotchInScreen();
        /// <summary>
        /// Size values are returned as an int array.
        /// </summary>
        int[] GetNotchSize();
    }
}
