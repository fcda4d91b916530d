/*
 * At start, hands this object's transform to the rocket camera's blend component when the owning
 * creature's entity carries a SetCamera property.
 */
using UnityEngine;
using UnityEngine.Events;

namespace GLib.Render
{
/// <summary>
/// 控制相机组件中的相机脚本
/// </summary>
public class LookCameraCtrl : MonoBehaviour {
    void Start () {
        // Expects to sit exactly two levels below the object that has the Creature component; a
        // missing parent or Creature throws here.
        Transform mixRoot = transform.parent;
        Transform mymono = mixRoot.parent;
        Creature crt = mymono.GetComponent<Creature>();

        EntityView biew = crt.Entity;
        if (biew != null)
        {
            //是否为切屏技能（不切屏的话需要将根节点关掉，防止干扰相机动画）
            if (biew.Properties.ContainsKey("SetCamera"))
            {
                Transform mainCameraT = MainCamera.MainInstance.transform.parent.Find("RocketCamera(Clone)"); ;

                if (mainCameraT != null)
                {
                    MixingCameraBlend mixingCameraBlend = mainCameraT.GetComponent<MixingCameraBlend>();

                    if (mixingCameraBlend != null)
                    {
                        mixingCameraBlend.Init(transform, "");
                    }
                }
            }
        }
	}
}
}
