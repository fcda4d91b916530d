/*
 * A module that creates and exposes two objects: an effect view that routes effect requests to
 * view items, and a skill view. Create builds one CEffectView and one CSkillView, and the getters
 * return null until Create has run. CEffectView fans each play or stop request out to every item
 * in its fixed list, passing one shared extra-info record that holds the source, target and
 * feedback ids. EffectViewItem_LightingEffect turns each id in a row's DoEffectList into one
 * skill-effect entity command. EffectViewItem_Animation sends play or stop animation commands
 * instead.
 */
using game.schemes;
using System.Collections.Generic;
using UnityEngine;

namespace GLib.Common
{
    public class CEffectViewManager : IEffectViewManager
    {
        #region IModule

        public string ModuleName { get; set; }

        public EMModuleLoadState ModuleLoadState { get; set; }

        private float m_Progress;
        public float Progress
        {
            get
            {
                return m_Progress;
            }
            set
            {
                m_Progress = value;
            }
        }

        /// <summary>
        /// Create must run before EffectView or SkillView is read, because both fields start out
        /// null.
        /// </summary>
        public bool Create()
        {
            m_EffectView = new CEffectView();
            m_SkillView = new CSkillView();
            return true;
        }

        public void Release()
        {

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

        #endregion


        #region IEffectViewManager

        private IEffectView m_EffectView;
        public IEffectView EffectView
        {
            get { return m_EffectView; }
        }

        private ISkillView m_SkillView;
        public ISkillView SkillView
        {
            get { return m_SkillView; }
        }

        #endregion
    }

    public class CEffectView : IEffectView
    {
        /// <summary>
        /// The list is fixed at construction and effectItemNum caches its count, so the loops only
        /// walk the items added here.
        /// </summary>
        private List<IEffectViewItem> m_EffectViewItems;
        int effectItemNum = 0;
        public CEffectView()
        {
            m_EffectViewItems = new List<IEffectViewItem>()
            {
                new EffectViewItem_LightingEffect()
            };
            effectItemNum = m_EffectViewItems.Count;
        }
        #region IEffectView
        /// <summary>
        /// One EffectViewExtraInfo instance is built per call and shared by every item, so an item
        /// that changed it would affect the items after it.
        /// </summary>
        public void PlayEffect(uint viewID,uint effectID, uint srcViewID, uint targetViewID, uint feedbackID = 0)
        {
            game.schemes.EffectView.Types.Item cData = null;
            if (null == cData)
            {
                TRACE.WarningLn("EffectView.csv=> EffectData=null: effectId = " + effectID);
                return;
            }
            EffectViewExtraInfo eExtraInfo = new EffectViewExtraInfo();
            eExtraInfo.srcViewID = srcViewID;
            eExtraInfo.targetViewID = targetViewID;
            eExtraInfo.feedbackID = feedbackID;
            for (int i = 0; i < effectItemNum; ++i)
            {
                m_EffectViewItems[i].PlayEffect(viewID,cData,eExtraInfo);
            }
        }

        /// <summary>
        /// Plays each listed lighting effect directly at a world point, optionally parented,
        /// without sending any entity command.
        /// </summary>
        public void PlayEffectNoEntity(uint effectID, Vector3 ptCenter, Transform parent = null)
        {
            game.schemes.EffectView.Types.Item cData = null;
            if (null == cData)
            {
                TRACE.WarningLn("EffectView.csv=> EffectData=null: effectId = " + effectID);
                return;
            }

            if (cData.DoEffectList != null)
            {            
                for (int i = 0; i < cData.DoEffectList.Count; ++i)
                {
                    GHelp.CreateLightingEffect((uint)cData.DoEffectList[i], ptCenter, parent);
                }
            }
        }

        /// <summary>
        /// Only feedbackID is filled for stopping; the source and target ids keep their defaults.
        /// </summary>
        public void StopEffect(uint viewID,int effectID, uint feedbackID = 0)
        {
            game.schemes.EffectView.Types.Item cData = null;
            if (null == cData)
            {
                TRACE.WarningLn("EffectView.csv=> EffectData=null: effectId = " + effectID);
                return;
            }
            EffectViewExtraInfo eExtraInfo = new EffectViewExtraInfo();
            eExtraInfo.feedbackID = feedbackID;
            for (int i = 0; i < effectItemNum; ++i)
            {
                m_EffectViewItems[i].StopEffect(viewID,cData,eExtraInfo);
            }
        }
        #endregion
    }

    public class EffectViewItem_Animation : IEffectViewItem
    {

        public void PlayEffect(uint viewID,game.schemes.EffectView.Types.Item effectData, EffectViewExtraInfo extraInfo)
        {
            // The animation name comes from the row's DoActionId and travels inside the context,
            // with no numeric or string parameter.
            PlayAnimationContext context = GHelp.GetObjectItem<PlayAnimationContext>();
            context.name = effectData.DoActionId;
            GHelp.sendEntityCommand(viewID, ECMD.ECMD_PlayAnimation, 0, "", context);
        }

        public void StopEffect(uint viewID, game.schemes.EffectView.Types.Item effectData, EffectViewExtraInfo extraInfo)
        {
            // Nothing is sent when the row has no action id.
            if (!string.IsNullOrEmpty(effectData.DoActionId))
                GHelp.sendEntityCommand(viewID, ECMD.ECMD_StopAnimation, 0, effectData.DoActionId, null);
        }
    }

    public class EffectViewItem_LightingEffect : IEffectViewItem
    {
        public void PlayEffect(uint viewID,game.schemes.EffectView.Types.Item effectData, EffectViewExtraInfo extraInfo)
        {
            if (null == effectData.DoEffectList)
            {
                return;
            }
            // One command per listed id. Each id is sent both as the command's numeric parameter
            // and inside the context.
            for (int i = 0; i < effectData.DoEffectList.Count; ++i)
            {
                // A context is fetched on each pass, so every command gets its own object with its
                // own id.
                SkillEffectContext context = GHelp.GetObjectItem<SkillEffectContext>();
                context.id = (uint)effectData.DoEffectList[i];
                context.src = extraInfo.srcViewID;
                context.target = extraInfo.targetViewID;
                context.feedbackID = extraInfo.feedbackID;

                GHelp.sendEntityCommand(viewID,ECMD.ECMD_USESKILLEFFECT,effectData.DoEffectList[i],"", context);
            }
        }

        public void StopEffect(uint viewID, game.schemes.EffectView.Types.Item effectData, EffectViewExtraInfo extraInfo)
        {
            if (null == effectData.DoEffectList)
            {
                return;
            }
            // Mirrors PlayEffect, but each stop context carries only the id and the feedback id.
            for (int i = 0; i < effectData.DoEffectList.Count; ++i)
            {
                SkillEffectContext context = GHelp.GetObjectItem<SkillEffectContext>();
                context.id = (uint)effectData.DoEffectList[i];
                context.feedbackID = extraInfo.feedbackID;
                GHelp.sendEntityCommand(viewID, ECMD.ECMD_STOPSKILLEFFECT, effectData.DoEffectList[i], "", context);
            }   
        }
    }
}
