/*
 * Serializable HTTP error body: ErrorSerial wraps one HttpError, whose message is shown as a
 * top-center system tip after passing through Api.NTR.
 */
using System;

namespace GLib.Common
{
    //错误序列化类
    [Serializable]
    public class HttpError
    {
        public string code;
        public string message;
        public void PromptErrorMessage()
        {
            GHelp.addSystemTips(EMInfoPos.InfoPos_ScreenTopCenterStop, Api.NTR(this.message));
        }

    }

    [Serializable]
    public class ErrorSerial
    {
        public HttpError error;
    }
}
