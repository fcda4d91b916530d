/*
 * Deletes old voice entries when the module is created. Create records the current time, and
 * DeletePastDueVoice removes each entry in the voice directory whose creation time lies seven or
 * more days from that moment. All other module hooks are empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GLib.Common
{
    public class CVoiceControl : IVoiceControl
    {
        private TimeSpan m_NowTimeSpan;
        int m_PastDay = 7;

        public string ModuleName
        {
            get; set;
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

        public bool Create()
        {
            // Stored as ticks since DateTime's zero point so it can be compared with each file's
            // creation time as a TimeSpan.
            m_NowTimeSpan = new TimeSpan(DateTime.Now.Ticks);
            DeletePastDueVoice();

            return true;
        }

        void DeletePastDueVoice()
        {
            string path = GVoiceManager.Instance.GetVoiceDirPath();
            if(System.IO.Directory.Exists(path))
            {
                System.IO.DirectoryInfo info = new System.IO.DirectoryInfo(path);
                // GetFileSystemInfos returns subdirectories as well as files, so both are checked
                // and deleted the same way.
                List<System.IO.FileSystemInfo> listfileInfo = info.GetFileSystemInfos().ToList<System.IO.FileSystemInfo>();
                if(null != listfileInfo)
                {
                    foreach(System.IO.FileSystemInfo file in listfileInfo)
                    {
                        TimeSpan FileSpan = new TimeSpan(file.CreationTime.Ticks);
                        // Duration makes the difference absolute, so creation times seven or more
                        // days in the future are deleted too. Days counts whole days only: 6 days
                        // 23 hours gives 6 and the file is kept, while 7 days gives 7 and it is
                        // deleted.
                        TimeSpan Subtract = FileSpan.Subtract(m_NowTimeSpan).Duration();
                        if(Subtract.Days >= m_PastDay)
                        {
                            file.Delete();
                        }
                    }
                }
            }
        }
        public void FixedUpdate()
        {
        }

        public void Update()
        {
        }

        public void LateUpdate()
        {
        }


        public void Release()
        {
        }
    };
}
