/*
 * Makes a UI Image pulse in brightness by giving it a private copy of its material and, every
 * frame, moving a shader float from 1 up to a peak and back down. Awake must run first, because it
 * clones the material and enables the keyword. Show stores the peak and half-period and starts the
 * coroutine, while StopGlinting and Relase put the value back to 1 and stop it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace GLib.UI
{
public class ImageLightMaterial : MonoBehaviour
{
    Image image;
    Material material;

    readonly string _keyword = "Brightness"; //开启关键字
    readonly string _BrightName = "_Brightness";  //亮度参数名

    float m_lightNum;   //最大亮度
    float m_curlightNum;//当前亮度

    float m_lightTime; //闪烁半周期耗时（上升和下降分别是该值）
    float m_curlightTime;

    private Coroutine _glinting;

    public void Awake()
    {
        image = gameObject.GetComponent<Image>();

        // The copy keeps the brightness change on this Image alone, rather than on every graphic
        // that shares the original material.
        Material m = UnityEngine.Object.Instantiate(image.material);
        image.material = m;
        material = image.material;
        material.EnableKeyword(_keyword);
    }

    public void Show(float lightNum = 3,float lightTime =1)
    {
        m_lightNum = lightNum;
        m_lightTime = lightTime;
        StartGlinting();
    }

    public void Relase()
    {
        material.SetFloat(_BrightName, 1);
        StopGlinting();
    }

    // 开始闪烁
    public void StartGlinting()
    {
        if (_glinting != null)
            StopCoroutine(_glinting);

        _glinting = StartCoroutine(IEGlinting());
    }

    //  停止闪烁
    public void  StopGlinting()
    {
        if (_glinting != null)
        {
            material.SetFloat(_BrightName, 1);
            StopCoroutine(_glinting);
        }
    }

    //  闪烁协程
    IEnumerator IEGlinting()
    {
        while (true)
        {
            //加法运算
            m_curlightTime += Time.deltaTime;
            if (m_curlightTime < m_lightTime)
            {
                // Rising half: with peak 3 and half-period 1, half a second in gives 1 + 0.5 * 2 =
                // 2.
                m_curlightNum = 1 + m_curlightTime * ((m_lightNum - 1) / m_lightTime);
                material.SetFloat(_BrightName, m_curlightNum);
            }
            else if (m_curlightTime > m_lightTime && m_curlightTime < m_lightTime * 2)
            {
                // Falling half mirrors it: at 1.5 seconds, 3 - 0.5 * 2 = 2.
                m_curlightNum = m_lightNum - (m_curlightTime - m_lightTime) * ((m_lightNum - 1) / m_lightTime);
                material.SetFloat(_BrightName, m_curlightNum);
            }
            else
            {
                m_curlightTime = 0f;
            }
            yield return null;
        }
    }

    public void OnDestroy()
    {
        StopGlinting();
    }
}
}
