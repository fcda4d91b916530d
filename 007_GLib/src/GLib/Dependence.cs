/*
 * Reports device conditions as fixed results: 1,048,576,000 free disk space, never low memory, and
 * iOS version 0, whatever the device.
 */
using UnityEngine;

namespace GLib
{
	public class Dependence : MonoBehaviourEX<Dependence>
	{ 

        const int LOWMEMORY = 629145600;

        public long GetDiskFreeSpace()
        {
            long freespace = (long)(1048576 * 1000);
            return freespace;
        }

        public bool GetMemoryStatus()
        {
            bool isLowMemory = false;
            return isLowMemory;
        }

        //判断iOS版本
        public float GetiOSVersion()
        {
            float iOSVersion = 0;
            return iOSVersion;
        }

    }

}
