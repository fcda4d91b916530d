/*
 * Each LateUpdate moves the object above its bind target, copies the main camera's rotation so it
 * faces the camera, and rescales it from the scale captured in Awake.
 */
using UnityEngine;
using GLib;
using GLib.Render;

/// <summary>
/// 用于UI预制使UI始终朝向相机
/// </summary>
public class UIBillBoard : MonoBehaviour
{

    //绑定目标
    public Transform bindTarget;
    //垂直偏移量
    public float offset;
    //原始局部缩放
    private Vector3 m_OriginLocalScale;
    //UI随相机距离拉伸系数
    private const float UI_SCALE_ADJUST_FACT = 0.107f;
    //当前相机Transform
    private Transform m_CurCameraTransform;
    public bool enableScale = false;

    void Awake()
    {
        // Captured once; every frame scales from this value, so factors never accumulate.
        m_OriginLocalScale = transform.localScale;
    }

    public void LateUpdate()
    {
        if (bindTarget != null)
        {
            transform.position = bindTarget.position + new Vector3(0, offset, 0);
        }

        // Looked up every frame, so a change of main camera takes effect at once.
        m_CurCameraTransform = MonoBehaviourEX<CameraMgr>.Instance.GetMainCamera().transform;
        transform.rotation = m_CurCameraTransform.rotation;

        //计算随相机距离缩放比例  由于uGUI的子物体是还向父物体对齐，所以Vector3.Distance(transform.position, m_CurCamera.transform.position)无法用于计算。

        //这个是为了UIphoto.cs里根据局部缩放算其实UI缩小比例，目前有缺陷，改了之后拉近缩没用了
        float scaleFact = 1;
        if (!enableScale)
        {
            // Depth along the camera's forward axis times 0.107: at 10 units in front the factor
            // is 1.07. Depth scaling applies only while enableScale is false; when true the
            // captured scale is used as is.
            scaleFact *= m_CurCameraTransform.InverseTransformPoint(transform.position).z * UI_SCALE_ADJUST_FACT;
        }
        transform.localScale = m_OriginLocalScale * scaleFact;
    }
}
