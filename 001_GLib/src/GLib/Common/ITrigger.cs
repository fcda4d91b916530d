/*
 * Trigger contract: a bool-returning Setup, an int id setter and getter, Release, and an int type
 * code.
 */
namespace GLib.Common
{
    public interface ITrigger
    {
        bool Setup();
        void SetID(int id);
        int GetID();
        void Release();
        int GetTriggerType();
    }
}
