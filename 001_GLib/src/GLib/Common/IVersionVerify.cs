/*
 * Version-check contract: VerifyVersion takes a version number, a version info URL and an
 * IVersionVerifyHandler, the same handler type CancelVerify accepts; per-file calls read a version
 * string or check one against a version and size, beside an error message getter and Release.
 */
namespace GLib.Common
{
    public interface IVersionVerify
    {
        void VerifyVersion(int nVersion, string szVersionInfoURL, IVersionVerifyHandler pHandler);

        void CancelVerify(IVersionVerifyHandler pHandler);

        string GetFileVersion(string szFileName);

        bool VerifyFileVersion(string szFileName, string szVersion, int nFileSize);

        string GetErrorMessage();

        void Release();
    }
}
