/*
 * Tool data contract: ToolInfo lookup by id or as a full list, a list of int ids, and an
 * int-returning camera call by name.
 */
using System.Collections.Generic;

namespace GLib.Common
{
    public interface ITool
    {
        ToolInfo GetToolInfoByID(int tID);
        List<ToolInfo> GetAllTool();

        //获取所有下一级ID
        List<int> ToNextIDs();

        int ToSetCamera(string name);
    }
}
