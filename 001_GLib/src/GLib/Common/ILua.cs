/*
 * Lua module with a Create and Release pair; ILuaManager registers it by name.
 */
namespace GLib.Common
{

    public interface ILua
    {
        bool Create();

        void Release();

    }
}
