/*
 * Builds effect objects from an effect ID and a context, checks that an ID exists, and gives an
 * ID's text description.
 */
using UnityEngine;

namespace GLib.Common
{
    public interface IEffectClient : IModule
    {
        Common.IEffect Build(uint dwEffectID, object pszContext, int nLen);
        string GetEffectDesc(uint dwEffectID);
        bool IsExistEffectID(uint dwEffectID);
    }
}
