/*
 * One playable effect kind, started and stopped on a view ID from its scheme row plus extra info.
 */
using UnityEngine;
using game.schemes;

namespace GLib.Common
{
    public interface IEffectViewItem
    {
        void PlayEffect(uint viewID, EffectView.Types.Item effectData, EffectViewExtraInfo extraInfo);

        void StopEffect(uint viewID, EffectView.Types.Item effectData, EffectViewExtraInfo extraInfo);
    }
}
