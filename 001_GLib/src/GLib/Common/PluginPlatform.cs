/*
 * Lazily builds one PluginPlatform whose constructor looks for the "_Manager(Clone)" object and,
 * if it exists, hangs a child "PluginPlatform" object carrying an IOSPlugin component under it.
 * Callers reach that component through Plugin() and use the IPluginPlatform surface. Request
 * methods (payment, permission, login, phone info) pass work to the static IOSSDKOS entry points
 * or to stored delegates. Results come back through string-taking callback methods, which parse
 * them and forward to the stored delegate or to registered listeners. Both IOSPlugin and
 * AndoridPlugin change screen orientation with a per-request coroutine that polls the screen size
 * and then runs the caller's action.
 */
using UnityEngine;
using System.Collections;
using System.Runtime.InteropServices;
using System;
using System.Collections.Generic;

// Android平台插件扩展
namespace GLib.Common
{
    public class PluginPlatform
    {
        /// <summary>
        /// Created on first access to Instance; the constructor runs only that once, so if the
        /// manager object does not exist yet at that moment, m_PluginP stays null for the life of
        /// the singleton.
        /// </summary>
        private static PluginPlatform _Instance;
        public static PluginPlatform Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new PluginPlatform();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// Null until the constructor finds the manager object; Plugin() hands this value out
        /// unchanged.
        /// </summary>
        private IPluginPlatform m_PluginP = null;

        public int gAppendPosX = 88;

        /// <summary>
        /// SetParent with worldPositionStays false keeps the new object's local transform values
        /// instead of converting them relative to the parent.
        /// </summary>
        public PluginPlatform()
        {
            GameObject platformObject = GameObject.Find("_Manager(Clone)");
            if (platformObject != null)
            {
                GameObject platform = new GameObject("PluginPlatform");
                platform.transform.SetParent(platformObject.transform, false);
                // The component attached here is IOSPlugin on every platform; AndoridPlugin is not
                // created by this constructor.
                m_PluginP = platform.AddComponent<IOSPlugin>();

            }
        }

        /// <summary>
        /// Returns null when "_Manager(Clone)" was missing at construction, so callers must check
        /// before use.
        /// </summary>
        public IPluginPlatform Plugin()
        {
            return m_PluginP;
        }


        /// <summary>
        /// Constant false on every platform.
        /// </summary>
        public bool GetIsIntranet()
        {
            return false;
        }

    }

    /// <summary>
    /// Static entry points used by IOSPlugin; apart from UUID, every body here is empty, so calls
    /// through them return without effect.
    /// </summary>
    internal static class IOSSDKOS
    {
        public static void JLInit(bool isIntranet)
        {

        }

        public static void addImageToGallery(string fileName)

        {

        }

        /// <summary>
        /// Takes a UserID between productID and PayNum; IOSPlugin.IOSZF fills that slot with an
        /// empty string.
        /// </summary>
        public static void IOSZF(string productID,
            string UserID,
            string PayNum,
            string OrderItem,
            string OrderNo,
            string OrderSign,
            string currencyType)
        {
        }

        public static void IOSZFComplete(string transactionIdentifier)
        {

        }

        public static void IOSOpenAlbum()
        {

        }

        public static void IOSOpenCamera()
        {

        }

        //检查照片权限
        public static void GetPhotoPermission()
        {

        }

        //检查摄像头权限
        public static void GetCameraPermissionState()
        {

        }

        //检查照片权限
        public static void GetPhotoPermissionState()
        {

        }

        //检查摄像头权限
        public static void GetCameraPermission()
        {

        }

        //检查麦克风权限
        public static void GetMicrophonePermission()
        {

        }

        public static void GetMicrophonePermissionState()
        {
        }

        /// <summary>
        /// Returns Unity's SystemInfo.deviceUniqueIdentifier; IOSPlugin.GetMac uses it as its
        /// result.
        /// </summary>
        public static string UUID()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }
    }

    /// <summary>
    /// Keeps pay-result listeners, the last delegate for each request kind, and per-request
    /// orientation coroutines; native results arrive through the public string callbacks below.
    /// </summary>
    public class IOSPlugin : MonoBehaviour, IPluginPlatform
    {
        /// <summary>
        /// Orientation completion actions keyed by the request index from m_changeScreenIndex;
        /// ChangeScreenOrientationFinish looks them up here.
        /// </summary>
        Dictionary<int, Action> m_ScreenOrientationCallBackDic = new Dictionary<int, Action>();
        /// <summary>
        /// Orientation coroutines keyed by the same index, so a coroutine can find and stop itself.
        /// </summary>
        Dictionary<int, IEnumerator> m_ScreenOrientationcoroutineDic = new Dictionary<int, IEnumerator>();
        /// <summary>
        /// Each of these three holds only the most recent delegate; a second request before the
        /// reply replaces the first.
        /// </summary>
        Action<string> m_phoneInfo;
        Action<string> m_autoLoginInfo;
        Action<int> m_permissionState;

        /// <summary>
        /// List.Add allows the same listener twice, and it would then get each pay callback twice;
        /// Remove drops only the first match.
        /// </summary>
        List<IPluginListener> m_listeners = new List<IPluginListener>();

        public void RegListener(IPluginListener listener)
        {
            m_listeners.Add(listener);
        }

        public void UnRegListener(IPluginListener listener)
        {
            m_listeners.Remove(listener);
        }

        /// <summary>
        /// Incremented before use, so the first orientation request gets index 1 and every later
        /// one gets a new key.
        /// </summary>
        int m_changeScreenIndex = 0;

        public void SetBuglyUserID(string userID)
        {

        }

        void Awake()
        {
        }

        /// <summary>
        /// Runs once when the component starts, initialising the native side with isIntranet false.
        /// </summary>
        void Start()
        {
            IOSSDKOS.JLInit(false);
        }


        /// <summary>
        /// mac always starts empty, so the result is always the device identifier from
        /// IOSSDKOS.UUID.
        /// </summary>
        public string GetMac()
        {
            {
                string mac = string.Empty;

                if (string.IsNullOrEmpty(mac))
                {
                    mac = IOSSDKOS.UUID();

                }
                return mac;
            }
        }
        public string PID()
        {
            return "";
        }
        /// <summary>
        /// Always returns "100".
        /// </summary>
        public string Radid()
        {
            return (100).ToString() ?? "";
        }
        public string Rsid()
        {
            return "0";
        }

        /// <summary>
        /// Forwards to IOSSDKOS.IOSZF with an empty string in the UserID position.
        /// </summary>
        public void IOSZF(string productID,
            string PayNum,
            string OrderItem,
            string OrderNo,
            string OrderSign,
            string currencyType)
        {

            IOSSDKOS.IOSZF(productID,
           "",
            PayNum,
            OrderItem,
            OrderNo,
            OrderSign,
            currencyType);
        }


        //监听支付回调
        public void JLZFCallback(string data)
        {
            Debug.Log("ZF  " + data);
            // Expects "<order>_<state>", e.g. "123_1" gives order 123 and state "1"; only the
            // first two parts are used, text with no underscore is ignored, a null string makes
            // Split throw, and a non-integer first part makes int.Parse throw a FormatException.
            string[] splitStrings = data.Split('_');
            if (splitStrings.Length > 1)
            {
                int surl = int.Parse(splitStrings[0]);//这里就是客户端需要的订单号了
                string state = splitStrings[1];//这里是支付结果
                // Listeners that register or unregister from inside PayCallback change the list
                // during this foreach, which makes List enumeration throw.
                foreach (var item in m_listeners)
                {
                    item.PayCallback(surl, state);
                }
            }
        }

        public void IOSZFComplete(string transactionIdentifier)
        {
            IOSSDKOS.IOSZFComplete(transactionIdentifier);
        }

        public void addImageToGallery(string fileName)
        {
            IOSSDKOS.addImageToGallery(fileName);
        }

        /// <summary>
        /// Each call gets a fresh index, stores its coroutine under it and starts it; an earlier
        /// request's coroutine keeps running alongside the new one.
        /// </summary>
        public void ChangeScreenOrientation(Vector2 screenVector, bool bHorizontalScreen, Action action)
        {
            m_changeScreenIndex++;
            if (m_ScreenOrientationcoroutineDic.ContainsKey(m_changeScreenIndex))
            {
                if (m_ScreenOrientationcoroutineDic[m_changeScreenIndex] != null)
                {
                    StopCoroutine(m_ScreenOrientationcoroutineDic[m_changeScreenIndex]);
                }
            }
            IEnumerator coroutine = ChangeScreenOrientationEx(screenVector, bHorizontalScreen, action, m_changeScreenIndex);
            m_ScreenOrientationcoroutineDic[m_changeScreenIndex] = coroutine;
            StartCoroutine(coroutine);
        }

        /// <summary>
        /// Sets orientation and autorotation, then waits frame by frame until Screen.width equals
        /// screenVector.y and Screen.height equals screenVector.x; for example (1080, 1920) waits
        /// for a 1920 by 1080 screen. The callback runs once, either on a match or when
        /// GHelp.GetTwoDateTimeInterval with mode 1 exceeds 2.
        /// </summary>
        IEnumerator ChangeScreenOrientationEx(Vector2 screenVector, bool bHorizontalScreen, Action action, int changeScreenIndex)
        {
            bool iswait = false;
            // Stored under the index before any waiting so ChangeScreenOrientationFinish can find
            // it by index alone.
            m_ScreenOrientationCallBackDic[changeScreenIndex] = action;
            DateTime starttime = DateTime.Now;
            if (bHorizontalScreen)
            {
                Screen.orientation = ScreenOrientation.LandscapeRight;
                Screen.autorotateToPortrait = false;
                Screen.autorotateToPortraitUpsideDown = false;
                Screen.autorotateToLandscapeLeft = true;
                Screen.autorotateToLandscapeRight = true;
                while (Screen.width != screenVector.y || Screen.height != (screenVector.x))
                {
                    DateTime endtime = DateTime.Now;
                    if (GHelp.GetTwoDateTimeInterval(starttime, endtime, 1) > 2)
                    {
                        // Marks the timeout path so the code after the loop does not run the
                        // callback a second time; StopCoroutine on its own coroutine keeps it from
                        // being resumed after the yield.
                        iswait = true;
                        ChangeScreenOrientationFinish(changeScreenIndex);
                        if (m_ScreenOrientationcoroutineDic[changeScreenIndex] != null)
                        {
                            StopCoroutine(m_ScreenOrientationcoroutineDic[changeScreenIndex]);
                        }
                    }
                    yield return null;
                }
            }
            else
            {
                Screen.orientation = ScreenOrientation.Portrait;
                Screen.autorotateToPortrait = true;
                Screen.autorotateToPortraitUpsideDown = false;
                Screen.autorotateToLandscapeLeft = false;
                Screen.autorotateToLandscapeRight = false;
                while (Screen.width != screenVector.y || Screen.height != (screenVector.x))
                {
                    DateTime endtime = DateTime.Now;
                    if (GHelp.GetTwoDateTimeInterval(starttime, endtime, 1) > 2)
                    {
                        iswait = true;
                        ChangeScreenOrientationFinish(changeScreenIndex);
                        if (m_ScreenOrientationcoroutineDic[changeScreenIndex] != null)
                        {
                            StopCoroutine(m_ScreenOrientationcoroutineDic[changeScreenIndex]);
                        }
                    }
                    yield return null;
                }
            }
            // Reached only when the size matched, so the callback runs exactly once on the success
            // path as well.
            if (!iswait)
            {
                ChangeScreenOrientationFinish(changeScreenIndex);
                if (m_ScreenOrientationcoroutineDic[changeScreenIndex] != null)
                {
                    StopCoroutine(m_ScreenOrientationcoroutineDic[changeScreenIndex]);
                }
            }


        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for an index never stored by
        /// ChangeScreenOrientationEx; a stored null action is skipped.
        /// </summary>
        public void ChangeScreenOrientationFinish(int changeScreenIndex)

        {
            TRACE.TraceLn("ChangeScreenOrientationFinish", null);
            if (m_ScreenOrientationCallBackDic[changeScreenIndex] != null)
            {
                m_ScreenOrientationCallBackDic[changeScreenIndex]();
            }
        }
        public void GetSystemPhoto()
        {

        }

        public void TakePhoto()
        {

        }

        public void OpenCameraAndSaveTexture()
        {

            // Only fires EVENT_CHAT_SENDIMAGE with source type 2, id 0 and no context.
            GHelp.FireExecute((ushort)EventID.EVENT_CHAT_SENDIMAGE, 2, 0, null);

        }

        /// <summary>
        /// Fires the path event first, then fires the texture event from the callback that
        /// LoadFileTexture hands the loaded Texture2D to, so listeners see the path before the
        /// texture.
        /// </summary>
        public void GetImagePath(string str)
        {

            TRACE.TraceLn("===str:" + str, null);
            GHelp.FireExecute((ushort)EventID.EVENT_GETPHOTOPATH, 2, 0, str);
            GHelp.LoadFileTexture(str, delegate (Texture2D texture)
            {
                GHelp.FireExecute((ushort)EventID.EVENT_GETPHTOTEXTURE, 2, 0, texture);
            });

        }

        public void SetStatusBar(bool isShwo)
        {

        }

        /// <summary>
        /// Stores the delegate and at once calls it with a fixed '&amp;'-separated string;
        /// GetPhoneInfoCallback only logs and does not call the stored delegate.
        /// </summary>
        public void GetPhoneInfo(Action<string> phoneInfo)
        {
            m_phoneInfo = phoneInfo;
            phoneInfo("未知错误&电信&1111****1111");
        }

        public void GetPhoneInfoCallback(string s)
        {
            Debug.LogWarning(s);
        }


        //获取到token后调用这个时间请求登录
        public void AuthLogin(Action<string> info)
        {
            m_autoLoginInfo = info;
            info("1&tokentoken");
        }

        public void AuthLoginCallback(string s)
        {
            if (m_autoLoginInfo != null)
            {
                m_autoLoginInfo(s);
            }
        }

        public bool FindPhoneHaveAssignApp(string AppIdentify)
        {
            return false;
        }

        public void SetAgreementDialogState(int state)
        {
        }

        //检查权限用接口
        public void CheckPermission(string permission, Action<int> permissionState)
        {
            switch (permission)
            {
                case "Camera":
                    IOSSDKOS.GetCameraPermission();
                    m_permissionState = permissionState;
                    break;
                case "ExternalStorageRead":
                    IOSSDKOS.GetPhotoPermission();
                    m_permissionState = permissionState;
                    break;
                case "Microphone":
                    IOSSDKOS.GetMicrophonePermission();
                    m_permissionState = permissionState;
                    break;
                default:
                    permissionState(3);//未知
                    break;
            }
        }

        //权限结果回调接口
        public void PermissionState(string permissionState)
        {
            TRACE.TraceLn("获取的权限结果:" + permissionState, null);
            if (m_permissionState != null)
            {
                m_permissionState(Convert.ToInt32(permissionState));
            }
        }

        //是否为全面屏
        public bool NotchInScreen()
        {
            return false;
        }

        //获取刘海尺寸
        public int[] GetNotchSize()
        {
            int[] result = new int[2];
            return result;
        }

        //获取拓展信息，装备镶嵌宝石等
        public string GetExtensionInfo()
        {
            return "";
        }
    }


    /// <summary>
    /// Android implementation of IPluginPlatform with the same orientation coroutine as IOSPlugin;
    /// most other members are empty or return constants, and the status-bar helpers call through
    /// the static m_AndroidJO and m_Window, which must hold objects before applyUIStates runs on
    /// Android.
    /// </summary>
    public class AndoridPlugin : MonoBehaviour, IPluginPlatform
    {
        List<IPluginListener> m_listeners = new List<IPluginListener>();
        Dictionary<int, Action> m_ScreenOrientationCallBackDic = new Dictionary<int, Action>();
        Dictionary<int, IEnumerator> m_ScreenOrientationcoroutineDic = new Dictionary<int, IEnumerator>();
        Action<string> m_phoneInfo;
        Action<string> m_autoLoginInfo;
        Action<int> m_permissionState;
        static AndroidJavaObject m_AndroidJO;
        static AndroidJavaObject m_Window;

        public void Awake()
        {
        }

        /// <summary>
        /// Does not keep the listener, so no listener is called through this class.
        /// </summary>
        public void RegListener(IPluginListener listener)
        {

        }

        public void UnRegListener(IPluginListener listener)
        {

        }

        public void SetCrashAppVersion()
        {

        }

        public void SetBuglyUserID(string userID)
        {
        }


        /// <summary>
        /// Logs and returns an empty string.
        /// </summary>
        public string GetMac()
        {
            string mac = string.Empty;

            TRACE.TraceLn("macaddress:" + mac, null);
            return mac;
        }
        /// <summary>
        /// Always "1"; Radid and Rsid below return empty strings.
        /// </summary>
        public string PID()
        {
            string rid = "1";
            return rid;

        }
        public string Radid()
        {
            string rid = "";
            return rid;
        }
        public string Rsid()
        {
            string Device_sid = "";

            return Device_sid;
        }

        #region 苹果平台

        public void IOSZF(string productID,
            string PayNum,
            string OrderItem,
            string OrderNo,
            string OrderSign,
            string currencyType)
        {
        }

        public void IOSZFComplete(string transactionIdentifier)
        {

        }


        public  void addImageToGallery(string fileName)
        {

        }

        #endregion

        int m_changeScreenIndex = 0;

        /// <summary>
        /// Same per-request index and coroutine scheme as IOSPlugin.ChangeScreenOrientation.
        /// </summary>
        public void ChangeScreenOrientation(Vector2 screenVector, bool bHorizontalScreen, Action action)
        {
            m_changeScreenIndex++;
            if (m_ScreenOrientationcoroutineDic.ContainsKey(m_changeScreenIndex))
            {
                if (m_ScreenOrientationcoroutineDic[m_changeScreenIndex] != null)
                {
                    StopCoroutine(m_ScreenOrientationcoroutineDic[m_changeScreenIndex]);
                }
            }
            IEnumerator coroutine = ChangeScreenOrientationEx(screenVector, bHorizontalScreen, action, m_changeScreenIndex);
            m_ScreenOrientationcoroutineDic[m_changeScreenIndex] = coroutine;
            StartCoroutine(coroutine);
        }

        /// <summary>
        /// Same wait as the IOSPlugin version: width must equal screenVector.y and height
        /// screenVector.x, with the callback run once on match or on the GHelp interval check
        /// passing 2.
        /// </summary>
        IEnumerator ChangeScreenOrientationEx(Vector2 screenVector, bool bHorizontalScreen, Action action, int changeScreenIndex)
        {
            bool iswait = false;
            m_ScreenOrientationCallBackDic[changeScreenIndex] = action;
            DateTime starttime = DateTime.Now;
            TRACE.TraceLn("bHorizontalScreen:" + bHorizontalScreen, null);
            if (bHorizontalScreen)
            {
                Screen.orientation = ScreenOrientation.LandscapeRight;
                Screen.autorotateToPortrait = false;
                Screen.autorotateToPortraitUpsideDown = false;
                Screen.autorotateToLandscapeLeft = true;
                Screen.autorotateToLandscapeRight = true;
                while (Screen.width != screenVector.y || Screen.height != (screenVector.x))
                {
                    DateTime endtime = DateTime.Now;
                    if (GHelp.GetTwoDateTimeInterval(starttime, endtime, 1) > 2)
                    {
                        iswait = true;
                        ChangeScreenOrientationFinish(changeScreenIndex);
                        if (m_ScreenOrientationcoroutineDic[changeScreenIndex] != null)
                        {
                            StopCoroutine(m_ScreenOrientationcoroutineDic[changeScreenIndex]);
                        }
                    }
                    yield return null;

                }
            }
            else
            {
                Screen.orientation = ScreenOrientation.Portrait;
                Screen.autorotateToPortrait = true;
                Screen.autorotateToPortraitUpsideDown = false;
                Screen.autorotateToLandscapeLeft = false;
                Screen.autorotateToLandscapeRight = false;
                while (Screen.width != screenVector.y || Screen.height != (screenVector.x))
                {
                    DateTime endtime = DateTime.Now;
                    if (GHelp.GetTwoDateTimeInterval(starttime, endtime, 1) > 2)
                    {
                        iswait = true;
                        ChangeScreenOrientationFinish(changeScreenIndex);
                        if (m_ScreenOrientationcoroutineDic[changeScreenIndex] != null)
                        {
                            StopCoroutine(m_ScreenOrientationcoroutineDic[changeScreenIndex]);
                        }
                    }
                    yield return null;
                }
            }
            if (!iswait)
            {
                ChangeScreenOrientationFinish(changeScreenIndex);
                if (m_ScreenOrientationcoroutineDic[changeScreenIndex] != null)
                {
                    StopCoroutine(m_ScreenOrientationcoroutineDic[changeScreenIndex]);
                }
            }
        }

        public void ChangeScreenOrientationFinish(int changeScreenIndex)
        {
            TRACE.TraceLn("ChangeScreenOrientationFinish", null);
            if (m_ScreenOrientationCallBackDic[changeScreenIndex] != null)
            {
                m_ScreenOrientationCallBackDic[changeScreenIndex]();
            }
        }
        public void GetSystemPhoto()
        {

        }

        public void TakePhoto()
        {

        }


        public void GetImagePath(string str)
        {

            GHelp.FireExecute((ushort)EventID.EVENT_GETPHOTOPATH, 2, 0, str);
            GHelp.LoadFileTexture(str, delegate (Texture2D texture)
            {
                GHelp.FireExecute((ushort)EventID.EVENT_GETPHTOTEXTURE, 2, 0, texture);
            });

        }
        public void OpenCameraAndSaveTexture()
        {
            GHelp.FireExecute((ushort)EventID.EVENT_CHAT_SENDIMAGE, 2, 0, null);
        }

        public void SetStatusBar(bool isShwo)
        {
        }

        /// <summary>
        /// Written by applyUIStates before the runnables are posted and read later on the Android
        /// UI thread by setFlagsInThread.
        /// </summary>
        int m_flagsValue = 0;
        /// <summary>
        /// Does nothing unless running on Android; resets the flags, ORs in one of two values, then
        /// posts three runnables that set window flags, system UI visibility and status bar colour.
        /// </summary>
        void applyUIStates(bool isShwo)
        {


            if (Application.platform == RuntimePlatform.Android)
            {
                m_flagsValue = 0;
                if (isShwo)
                {
                    m_flagsValue |= 0x00000800; //全屏layout的标记
                }
                else
                {
                    m_flagsValue |= 0x00000500; //Unity3d记住的标记  
                }

                runOnAndroidUiThread(setFlagsInThread);
                runOnAndroidUiThread(setSystemUiVisibilityInThread);
                runOnAndroidUiThread(applyUIColorsAndroidInThread);
            }
        }

        /// <summary>
        /// Wraps the action in an AndroidJavaRunnable and asks the activity held in m_AndroidJO to
        /// run it on its UI thread.
        /// </summary>
        void runOnAndroidUiThread(Action target)
        {
            m_AndroidJO.Call("runOnUiThread", new AndroidJavaRunnable(target));
        }

        void setFlagsInThread()
        {
            // Android's setFlags replaces the bits selected by the mask; int.MaxValue selects
            // every bit except the sign bit, so all of those become what m_flagsValue holds.
            m_Window.Call("setFlags", m_flagsValue, int.MaxValue);
        }

        void setSystemUiVisibilityInThread()
        {
            // The using block disposes the Java reference to the decor view once the call returns.
            using (AndroidJavaObject obj = m_Window.Call<AndroidJavaObject>("getDecorView"))
            {
                obj.Call("setSystemUiVisibility", 0x00002000);
            }
        }

        //把状态栏设置为白色
        static void applyUIColorsAndroidInThread()
        {
            // unchecked is needed because 0xffffffff is above int.MaxValue; the cast gives -1,
            // which carries the same 32 bits to Java.
            m_Window.Call("setStatusBarColor", unchecked((int)0xffffffff));
        }


        /// <summary>
        /// Only stores the delegate; it is called later from GetPhoneInfoCallback.
        /// </summary>
        public void GetPhoneInfo(Action<string> phoneInfo)
        {
            m_phoneInfo = phoneInfo;
        }

        /// <summary>
        /// Forwards the string to the stored delegate if there is one, then logs it either way.
        /// </summary>
        public void GetPhoneInfoCallback(string s)
        {
            if (m_phoneInfo != null)
            {
                m_phoneInfo(s);
            }

            Debug.LogWarning("OnTokenListener Success callback:" + s);
        }

        //获取到token后调用这个时间请求登录
        public void AuthLogin(Action<string> info)
        {
            m_autoLoginInfo = info;
        }

        public void AuthLoginCallback(string s)
        {
            if (m_autoLoginInfo != null)
            {
                m_autoLoginInfo(s);
            }
        }

        //查找手机上是否装有应用
        public bool FindPhoneHaveAssignApp(string AppIdentify)
        {
            return false;
        }

        //用于防沉迷中弹出取消依旧可以游戏的调用方法固定传1
        public void SetAgreementDialogState(int state)
        {
        }


        //检查权限用接口
        public void CheckPermission(string permission, Action<int> permissionState)
        {
        }

        //权限结果回调接口
        public void PermissionState(string permissionState)
        {
            TRACE.TraceLn("GHelp_进入到PermissionState", null);
            if (m_permissionState != null)
            {
                m_permissionState(Convert.ToInt32(permissionState));
            }
        }


        //是否为全面屏
        public bool NotchInScreen()
        {
            bool result = false;
            return result;
        }

        //获取刘海尺寸[0]刘海高度，[1]刘海宽度
        public int[] GetNotchSize()
        {
            int[] result = null;
            return result;
        }

        //获取拓展信息，装备镶嵌宝石等
        public string GetExtensionInfo()
        {
            string result = "";
            return result;
        }

    }
}
