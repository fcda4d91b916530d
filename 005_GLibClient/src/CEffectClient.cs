/*
 * Answers effect queries by looking up a BuffEffect item by ID in the effect scheme owned by the
 * global scheme center. The lifecycle and per-frame methods hold no state and do no work.
 */
using System;
using GLib;
using GLib.Common;
using UnityEngine;
using game.schemes;
using game.proto;

namespace GLib.Client
{
    public class CEffectClient : IEffectClient
    {
        public string ModuleName
        {
            get;
            set;
        }
        public EMModuleLoadState ModuleLoadState
        {
            get;
            set;
        }
        public float Progress
        {
            get;
            set;
        }
        public CEffectClient()
        {

        }
        ~CEffectClient()
        {

        }
        public void Release()
        {

        }
        public bool Create()
        {
            return true;
        }
        public void Update()
        {


        }

        public void FixedUpdate()
        {
        }
        public void LateUpdate()
        {

        }
        public IEffect Build(uint dwEffectID, object pszContext, int nLen)
        {
            BuffEffect.Types.Item peffectInfo = GLib.Common.GlobalGame.Instance.SchemeCenter.GetSchemeEffect().GetEffectSchemeInfo(dwEffectID);

            // An unknown ID is logged as an error with the ID appended to the message.
            if (peffectInfo == null)
            {
                TRACE.ErrorLn("EffectClient::Build 获取效果配置失败 dwEffectID=" + dwEffectID, null);
                return null;
            }
            return null;
        }
        public string GetEffectDesc(uint dwEffectID)
        {
            BuffEffect.Types.Item peffectInfo = GLib.Common.GlobalGame.Instance.SchemeCenter.GetSchemeEffect().GetEffectSchemeInfo(dwEffectID);
            if (peffectInfo == null)
            {
                // An unknown ID gives null here instead of a description.
                return null;
            }
            return peffectInfo.Description;
        }
        public bool IsExistEffectID(uint dwEffectID)
        {
            BuffEffect.Types.Item peffectInfo = GLib.Common.GlobalGame.Instance.SchemeCenter.GetSchemeEffect().GetEffectSchemeInfo(dwEffectID);
            if (peffectInfo == null)
            {
                // Existence is decided only by whether the scheme lookup returns an item.
                return false;
            }
            return true;
        }
    }
}
