/*
 * Integer x (column) and y (row) pair; AdorningLayer uses it for grid cell coordinates and grid
 * dimensions.
 */
using UnityEngine;
using System;

namespace GLib.Render
{
    [Serializable]
    public struct GroupArea
    {//近似-瓦片坐标
        public int x;
        public int y;

        public GroupArea(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public void Set(int x, int y)
        {
            this.x = x;
            this.y = y;
        }
    }
}
