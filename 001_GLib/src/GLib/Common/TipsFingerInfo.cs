/*
 * Finger-tip command with position, time, text, direction, voice and image ids; isUIPos marks
 * setPos as UI coordinates.
 */
using UnityEngine;

namespace GLib.Common
{
    public class TipsFingerInfo : cmd_AsyncBase
    {
        //所有框架tips手指指向
        public Vector3 setPos;
        public float showTime;
        public string text;
        public int direction; //0-右下顺时针增加  //1--顺  //-1 逆时针
        public bool isUIPos; //是否是UI坐标
        public int voiceId;

        public int tipsImageId;
    }
}
