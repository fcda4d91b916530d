using UnityEngine;

namespace GLib.Common
{
    /////////////////////////////////////////////////
    //属性变化仿函数
    public delegate void PropertyChangedFunctor(uint nProp);
}
