/*
 * A Unity property attribute that only stores a condition property name and two label strings
 * passed to its constructor.
 */
using UnityEngine;
public class ConditionDescribe : PropertyAttribute 
{
    public string m_posLabel;
    public string m_conditionPropertyName;
    public string m_navLabel;

    public ConditionDescribe(string conditionPropertyName, string navLabel, string posLabel)
    {
        m_navLabel = navLabel;
        m_conditionPropertyName = conditionPropertyName;
        m_posLabel = posLabel;
    }
}
