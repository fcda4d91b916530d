/*
 * Install exercise scheme data: load it from a path, then list all entries, find one by type and
 * ID, or get the finish entry.
 */
using System.Collections.Generic;
namespace GLib.Common
{
	public interface IInstallExerciseCenter
	{

		bool LoadScheme(string path);

		List<InstallExerciseDef> GetAllInstallExerciseInfo();

		InstallExerciseDef GetInstallExerciseInfoById(int idtype, int id);

		InstallExerciseDef GetInstallExerciseFinishInfo();

	}
}
