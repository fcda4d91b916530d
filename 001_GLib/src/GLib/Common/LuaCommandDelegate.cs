/*
 * Two string-keyed callback shapes: one takes a CLuaParam, the other a LitJson JsonData.
 */
using GLib;
namespace GLib.Common
{
    public delegate void LuaCommandDelegate(string strKey, CLuaParam CParam);

    public delegate void LuaMessageDelegate(string strKey, LitJson.JsonData json);
}
