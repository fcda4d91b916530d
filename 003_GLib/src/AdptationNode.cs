/*
 * Shifts a UI element's anchored x-position sideways in landscape, away from the screen edge on
 * the side it is marked for. Awake records the starting anchored position. Start subscribes to the
 * orientation manager and places the element for the current orientation at once. Every placement
 * starts from the recorded original, so offsets never add up.
 */
using GLib;
using UnityEngine;

public class AdptationNode : MonoBehaviour {
    public enum ADPTATION_NODE {
        node,
        Left,
        Right,
    }

    private Vector2 m_origPosition;
    private RectTransform m_target;
    private DeviceOrientation m_SaveDeviceOrientaion; 

    
    /// <summary>
    /// Which landscape side this node adapts to; node gives no shift in either orientation.
    /// </summary>
    public ADPTATION_NODE m_adptation = ADPTATION_NODE.node;

    /// <summary>
    /// Offset in anchored-position units, added on x for LandscapeLeft or subtracted for
    /// LandscapeRight.
    /// </summary>
    int m_AdapterLeftOrRight = 88;

    //是否激活刘海
    bool m_isActiveNotchInScreen = true;

    private void Awake() {
        m_target = this.gameObject.GetComponent<RectTransform>();
        // Captured once before any shift, so it stays the base for every later placement.
        m_origPosition = m_target.anchoredPosition;
    }

    void Start() {
        MonoBehaviourEX<DeviceOrientationMgr>.Instance.AddReceiver(OnOrientationChange); 
        PlayAnimation(MonoBehaviourEX<DeviceOrientationMgr>.Instance.Orientation(), false);
    }

    void OnOrientationChange(DeviceOrientation orientation) {
        PlayAnimation(orientation);
    }

    void OnDestroy() {
        MonoBehaviourEX<DeviceOrientationMgr>.Instance.RemoveReceiver(OnOrientationChange);
    }

    void PlayAnimation(DeviceOrientation orientation , bool isAnimation = true) {
        // Saved so ResetAdptation can reapply the last orientation it received.
        m_SaveDeviceOrientaion = orientation;
        Vector2 toPosition = m_origPosition;

        // Example with original x 10: a Left node in LandscapeLeft gets 98, a Right node in
        // LandscapeRight gets -78, and every other combination keeps 10.
        switch (orientation) {
            case DeviceOrientation.LandscapeLeft: {
                    if (m_adptation == ADPTATION_NODE.Left && m_isActiveNotchInScreen) {
                        toPosition.x += m_AdapterLeftOrRight;
                    }
                }
                break;
            case DeviceOrientation.LandscapeRight: {
                    if (m_adptation == ADPTATION_NODE.Right && m_isActiveNotchInScreen) {
                        toPosition.x -= m_AdapterLeftOrRight;
                    }
                }
                break;
        }

        if (!isAnimation) {
            m_target.anchoredPosition = toPosition;
        }
        else {
        }
    }
 
    /// <summary>
    /// Turns the shift on or off and reapplies it at once for the stored orientation.
    /// </summary>
    public void ResetAdptation(bool isActive) {
        m_isActiveNotchInScreen = isActive;
        PlayAnimation(m_SaveDeviceOrientaion , false);
    }

}
