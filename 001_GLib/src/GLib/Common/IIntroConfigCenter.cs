/*
 * Looks up one intro config entry by its integer ID.
 */
namespace GLib.Common
{
	public interface IIntroConfigCenter
	{

		IntroConfigDef GetIntroConfogInfoById(int id);

	}
}
