/*
 * Input handler that receives each input event through OnUpdate and returns a bool.
 */
namespace GLib.Common
{
    public interface IInputEvent
    {
        bool OnUpdate(InputEvent inputevent);
    }
}
