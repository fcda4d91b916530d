/*
 * Shader LOD levels from Fast at 100 to Fantastic at 500, in steps of 100.
 */
namespace GLib.Common
{
    public enum ShaderLODLevel
    {
        Fast = 100,
        Simple = 200,
        Good = 300,
        Beautiful = 400,
        Fantastic = 500,
    }
}
