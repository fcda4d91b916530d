/*
 * Lookup contract returning a UITextInfo record for an int id.
 */
namespace GLib.Common
{
    public interface IUIText
    {
         UITextInfo GetUITextInfoByID(int tID);
    }
}
