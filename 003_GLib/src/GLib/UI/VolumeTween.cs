/*
 * Animates a row of bars like a volume meter. play makes sure every image has a VolumeTweenItem,
 * resets each bar's Y scale to its default, passes on the speed and starts it. stop does the same
 * reset but halts every item. Each item then bounces its own Y scale between 0.1 and 1 every frame
 * while it plays.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GLib.UI
{
    public class VolumeTween : MonoBehaviour
    {
    	public Image[] imgs;
        public float speed = 1f;
        /// <summary>
        /// Default Y scales, applied by image index and repeated when there are more images than
        /// entries.
        /// </summary>
        public float[] defaultValues = new float[] {0.7f,0.3f,0.7f,0.3f,0.6f };
        private RectTransform rect;
        private bool m_bIsPlay = false;
        public void play()
        {
            int count = imgs.Length;
            // With no images, the method returns before m_bIsPlay changes.
            if (count == 0)
            {
                return;
            }
            // The first pass makes sure every image has an item, so GetComponent in the second
            // pass cannot return null.
            for (var i = 0; i < count; i++)
            {
                if (imgs[i].GetComponent<VolumeTweenItem>() == null)
                {
                    imgs[i].gameObject.AddComponent<VolumeTweenItem>();
                }

            }
            for (var i = 0; i < count; i++)
            {
                rect = imgs[i].GetComponent<VolumeTweenItem>().GetComponent<RectTransform>();
                // The index wraps around defaultValues. With 7 images and these 5 values, image 5
                // gets 0.7 and image 6 gets 0.3.
                rect.localScale = new Vector3(rect.localScale.x, defaultValues[i % defaultValues.Length], rect.localScale.z);
                imgs[i].GetComponent<VolumeTweenItem>().speed = speed;
                imgs[i].GetComponent<VolumeTweenItem>().isPlay = true;
            }
            m_bIsPlay = true;
        }

        public bool GetPlay()
        {
            return m_bIsPlay;
        }
        public void stop()
        {
            int count = imgs.Length;
            if (count == 0)
            {
                return;
            }
            for (var i = 0; i < count; i++)
            {
                if (imgs[i].GetComponent<VolumeTweenItem>() == null)
                {
                    imgs[i].gameObject.AddComponent<VolumeTweenItem>();
                }
            }
            for (var i = 0; i < count; i++)
            {
                // Stopping also resets the scales, so halted bars rest at their default heights,
                // not wherever the animation stopped them.
                rect = imgs[i].GetComponent<VolumeTweenItem>().GetComponent<RectTransform>();
                rect.localScale = new Vector3(rect.localScale.x, defaultValues[i % defaultValues.Length], rect.localScale.z);
                imgs[i].GetComponent<VolumeTweenItem>().speed = speed;
                imgs[i].GetComponent<VolumeTweenItem>().isPlay = false;
            }
            m_bIsPlay = false;
        }
        
    }



    class VolumeTweenItem : MonoBehaviour
    {
        [HideInInspector]  public float speed;
        [HideInInspector]  public bool isPlay = false;
        private RectTransform rect;
        private float scaleY;
        private float minScaleY = 0.1f;
        private float maxScaleY = 1f;
        /// <summary>
        /// Direction of travel: -1 shrinks and 1 grows, so every bar starts by shrinking.
        /// </summary>
        private int isAdd = -1;

    	void Start ()
        {
            rect = GetComponent<RectTransform>();
        }
    	
    	void Update ()
        {
            if (isPlay)
            {
                // Moves the scale by speed × deltaTime, so the rate is frame-rate independent.
                scaleY = rect.localScale.y + speed * Time.deltaTime * isAdd;
                if (scaleY > maxScaleY)
                {
                    // An overshoot is mirrored back below the maximum. For example, 1.03 becomes
                    // 2×1 − 1.03 = 0.97, and the bar turns to shrink.
                    scaleY = 2 * maxScaleY - scaleY;
                    isAdd = -1;
                }
                else if (scaleY < minScaleY)
                {
                    // An undershoot is mirrored back above the minimum. For example, 0.07 becomes
                    // 2×0.1 − 0.07 = 0.13, and the bar turns to grow.
                    scaleY = 2 * minScaleY - scaleY;
                    isAdd = 1;
                }
                rect.localScale = new Vector3(rect.localScale.x, scaleY, rect.localScale.z);
            }
        }
    }
}
