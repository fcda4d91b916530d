/*
 * Login view state enum holding only None, value 0.
 */
namespace GLib.Common
{
    public enum LoginViewState
    {
        None = 0
    }
}
