/*
 * Operation kind: parameter operation at 0, the default, or block operation at 1.
 */
namespace GLib.Common
{
    public enum OperationType
    {
        ParameterOperation = 0,  //参数操作
        BlockOperation = 1    //积木操作
    }
}
