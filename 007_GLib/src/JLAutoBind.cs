/*
 * Unity property attribute holding one Type, set by its constructor.
 */
using UnityEngine;
using System;

public class JLAutoBind : PropertyAttribute 
{
    public Type bindType;
    public JLAutoBind(Type bindType)
    {
        this.bindType = bindType;
    }
}
