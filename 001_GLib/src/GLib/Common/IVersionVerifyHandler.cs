/*
 * Callbacks for a version check outcome, each given the version number: a match, a mismatch with
 * error text, or a failed check with error text.
 */
namespace GLib.Common
{
    public interface IVersionVerifyHandler
    {
        void onVersionMatch(int nVersion);

        void onVersionNotMatch(int nVersion, string szErrInfo);

        void onVersionMatchFailed(int nVersion, string szErrInfo);
    }
}
