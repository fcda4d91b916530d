/*
 * Tracks device orientation and notifies subscribers, reporting only landscape left or right.
 * Awake falls back to LandscapeLeft when the first reading is not landscape. Update polls
 * Input.deviceOrientation each frame and raises onEventChange when the raw reading changes.
 */
using GLib;
using UnityEngine;

public class DeviceOrientationMgr : MonoBehaviourEX<DeviceOrientationMgr> {
    public delegate void OnOrientationChange(DeviceOrientation orientation);

    public event OnOrientationChange onEventChange;

    DeviceOrientation m_deviceCurrentOrientation;
    DeviceOrientation m_deviceOrientation;

    public override void Awake() {
        base.Awake();
        m_deviceCurrentOrientation = m_deviceOrientation = Input.deviceOrientation;

        //设置一个初始方向
        if (m_deviceOrientation != DeviceOrientation.LandscapeLeft && m_deviceOrientation != DeviceOrientation.LandscapeRight) {
            m_deviceOrientation = DeviceOrientation.LandscapeLeft;
        }
    }

    void Start() {
    }

    public void AddReceiver(OnOrientationChange callBack) {
        onEventChange += callBack;
    }

    public void RemoveReceiver( OnOrientationChange callBack ) {
        onEventChange -= callBack;
    }

    //手机方向
    public DeviceOrientation Orientation () {
        // Always LandscapeLeft or LandscapeRight after Awake, because only landscape readings are
        // stored here.
        return m_deviceOrientation;
    }

    void Update() {
        // Changes are only checked while someone is subscribed, and the raw value is left stale
        // until then.
        if (onEventChange != null && m_deviceCurrentOrientation != Input.deviceOrientation) {
            m_deviceCurrentOrientation = Input.deviceOrientation;
//只要左，右旋转
            if (m_deviceCurrentOrientation == DeviceOrientation.LandscapeRight || m_deviceCurrentOrientation == DeviceOrientation.LandscapeLeft) {
                m_deviceOrientation = m_deviceCurrentOrientation;
            }
            // Also raised for readings like FaceUp, passing the previous landscape value
            // unchanged.
            onEventChange(m_deviceOrientation);
        }
    }
}
