using GLib.Common;

namespace GLib.Render.Context
{
}
