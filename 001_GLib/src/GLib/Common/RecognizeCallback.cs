namespace GLib.Common
{
    //语音识别回调  //code:识别适配器的code  //result:UsefulText
    public delegate void RecognizeCallback(int code, string usefulText);
}
