/*
 * Gathers shared plain definitions: animator timing constants, a serializable birth position and
 * rotation pair, and WebURL, a static table of service addresses. WebURL's get-only properties
 * join a base address with a fixed path on every call, so they follow later changes to webUrl or
 * to what GHelp returns.
 */
using UnityEngine;
using GLib.Common;
using System;

namespace GLib.Common
{
    public class AnimatorConstField
    {
        public const float c_DEFAULT_TRANSITION = 0.18f;
        public const float c_INVALID_SPEEED = -9999.0f;
        public const float c_DEFAULT_STATE_LENGTH = 1.0f;
        public const float c_DEFAULT_NORMALIZED_TIME = 0.0f;
        public const int c_ANIMATORRES_MAX_IDLE_TIME = 10000;
    }


    [Serializable]
    public class EnvironmentBirthPosition
    {
        public Vector3 m_VPosition;
        public Vector3 m_vEulerAngles;
    }

    public class WebURL
    {
        public static string webUrl = "";
        public static string LoginUrl = "";
        public static string UserPrivacyUrl = "";
        public static string UserAgreementUrl = "";
        public static string AppUrl = "";
        public static string AppIOSUrl = "";
        public static string LoadDomainName = "";
        /// <summary>
        /// Evaluated once during static initialisation, while LoadDomainName is still empty, so it
        /// starts with just the slash and the fixed path. Assigning LoadDomainName later does not
        /// change it.
        /// </summary>
        public static string CourseAndroidBuyUrl = string.Format("{0}/{1}", LoadDomainName, "App/PayFromPlan?skuid=");
        /// <summary>
        /// Copies CourseAndroidBuyUrl's value at initialisation; reassigning either field
        /// afterwards leaves the other as it was.
        /// </summary>
        public static string CourseIosBuyUrl = CourseAndroidBuyUrl;
        public static string AppStartUrl = "";
        public static string AppEndUrl = "";

        /// <summary>
        /// These short names are passed to GHelp.GetWebApiUrl, as PostSaveFileUrl and GainFileUrl
        /// do with OSSs.
        /// </summary>
        public static string VMs = "vm";
        public static string OSSs = "oss";
        public static string Courses = "course";
        public static string Sceneservers = "sceneserver";

        public static string LoginBySMS
        {
            get { return string.Format("{0}{1}", webUrl, "/api/open/login/send-sms-code"); }
        }

        public static string ServiceEntry
        {
            get { return string.Format("{0}{1}", GHelp.GetDefaultWebUrl(), "/api/rmserver/service-entry?clusterName="); }
        }

        public static string AppNavigations
        {
            get { return string.Format("{0}{1}", GHelp.GetDefaultWebUrl(), "/api/rmserver/service-entry/app-navigations?clusterName="); }
        }

        public static string AdvertisingPackage
        {
            get { return string.Format("{0}{1}", GHelp.GetDefaultWebUrl(), "/api/rmserver/sreport/app-start-ocpc"); }
        }

        public static string PostSaveFileUrl
        {
            get { return string.Format("{0}{1}", GHelp.GetWebApiUrl(OSSs), "/api/blob/file"); }
        }

        public static string GainFileUrl
        {
            get { return string.Format("{0}{1}", GHelp.GetWebApiUrl(OSSs), "/api/blob/file"); }
        }
     
    }
}
