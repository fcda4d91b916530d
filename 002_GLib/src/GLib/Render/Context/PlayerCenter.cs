using GLib.Common;
using GLib.Render.Footstep;

namespace GLib.Render.Context
{
}
