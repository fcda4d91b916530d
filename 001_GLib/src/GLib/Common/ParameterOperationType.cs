/*
 * Parameter operation kind whose only member is UpdateValue, value 0.
 */
namespace GLib.Common
{
    public enum ParameterOperationType
    {
        UpdateValue = 0,  //更新参数
    }
}
