/*
 * Looks up a language entry either by its text or by its integer ID.
 */
namespace GLib.Common
{
	public interface ILanguage
	{
		LanguageInfo GetLanguageInfoByStr(string tex);

		LanguageInfo GetLanguageInfoByID(int ID);
	}

}
