/*
 * Debug overlay showing frame rate, system and GPU details, entity count and memory use. Start
 * fills the system and GPU labels once and shows the toggle button in any build other than
 * release; Update does nothing while the Con panel is hidden, otherwise averages the frame rate
 * over updateFpsInterval and refreshes memory figures every systemInfoSampleInterval.
 * SetBodyActive flips the panel on and off.
 */
using System;
using UnityEngine;

using UnityEngine.Profiling;
using UnityEngine.UI;
using SG;
using GLib.Common;

namespace GLib.UI
{
	/// <summary>
	/// FPS显示组件
	/// </summary>
	public class DebugInfo : MonoBehaviour
    {
        public Text fpsLabel;
        public Text SystemInfoLabel;
        public Text GPUInfoLabel;
        public Text memoryStatsLabel;
        public GameObject Con;
        public GameObject m_button;
        private float accum = 0f; // FPS accumulated over the interval
        private int frames = 0; // Frames drawn over the interval
        private float lastFps = 0; // FPS of the last interval
        private int count = 0; // entity count

        /// <summary>
        /// Both timers start at zero, so the first frame with the panel visible updates both labels
        /// at once.
        /// </summary>
        private float timeleftFps; // Left time for current interval
        private float timeleftSystemSample;
        public float updateFpsInterval = 0.5F;
        public float systemInfoSampleInterval = 1f;



        void Awake()
        {

        }

        // Use this for initialization
        void Start()
        {
            if (GHelp.GetReleaseVer() != (int)RELEASE_VER.RV_Release)
            {
                if (m_button != null)
                    m_button.SetActive(true);
            }
            SystemInfoLabel.text = "System:" + SystemInfo.operatingSystem
                 + "; ProcessorType" + SystemInfo.processorType + "; ProcessorCount:" + SystemInfo.processorCount;

            GPUInfoLabel.text = "GPU:" + SystemInfo.graphicsDeviceName + "; GraphicsMemorySize:"
                + SystemInfo.graphicsMemorySize;
        }

        // Update is called once per frame
        void Update()
        {
            // The timers and sums pause while the panel is hidden and resume from where they
            // stopped.
            if (!Con.activeSelf)
            {
                return;
            }

            timeleftFps -= Time.deltaTime;
            timeleftSystemSample -= Time.deltaTime;
            // Adds this frame's rate scaled by timeScale; at timeScale 1 a 0.02 second frame adds
            // 50.
            accum += Time.timeScale / Time.deltaTime;
            ++frames;

            // Interval ended - update GUI text and start new interval
            if (timeleftFps <= 0.0)
            {
                updateFPS();
                timeleftFps = updateFpsInterval;
            }

            // get entity count
            IEntityFactory entityFactory = GHelp.GetEntityFactory();
            if (entityFactory != null)
            {
                // When no factory is available the previous count stays shown.
                count = entityFactory.GetEntityCount();
            }

            // system info sample and update
            if (timeleftSystemSample <= 0.0)
            {
                updateSystemInfo();
                timeleftSystemSample = systemInfoSampleInterval;
            }
        }


        private void updateFPS()
        {
            // Mean of the per-frame rates, e.g. 25 frames summing to 1250 give 50.00 FPS, drawn
            // green; below 10 is red and from 10 up to 30 is yellow.
            lastFps = accum / (float)frames;
            fpsLabel.text = String.Format("{0:F2} FPS", lastFps);
            if (lastFps < 10)
                fpsLabel.color = Color.red;
            else if (lastFps < 30)
                fpsLabel.color = Color.yellow;
            else
                fpsLabel.color = Color.green;
            accum = 0.0F;
            frames = 0;
        }

        private void updateSystemInfo()
        {
            // The entity count is written straight before "Mono:" with no separator.
            memoryStatsLabel.text = count.ToString()
                + "Mono:" + GetHumanReadStrig(Profiler.GetMonoUsedSize()) + "/" + GetHumanReadStrig(Profiler.GetMonoHeapSize())
                + " Unity:" + GetHumanReadStrig(Profiler.usedHeapSize) + "/" + GetHumanReadStrig(Profiler.GetTotalReservedMemory());
        }

        private string GetHumanReadStrig(long sizeInByte)
        {
            // Divides by 1048576 bytes, so 52428800 bytes shows as "50.0M".
            return String.Format("{0:0.0}M", sizeInByte / 1048576f);
        }

        public void SetBodyActive()
        {
            Con.SetActive(!Con.activeSelf);
        }

    }
}
