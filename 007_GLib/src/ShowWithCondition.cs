/*
 * Unity property attribute storing a condition property name and a boolean compare value given at
 * construction.
 */
using UnityEngine;

public class ShowWithCondition : PropertyAttribute 
{
    public bool m_compareValue;
    public string m_conditionPropertyName;

    public ShowWithCondition(string conditionPropertyName, bool compareValue)
    {
        m_compareValue = compareValue;
        m_conditionPropertyName = conditionPropertyName;
    }
}
