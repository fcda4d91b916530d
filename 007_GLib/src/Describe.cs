/*
 * Unity property attribute that only stores one description string.
 */
using UnityEngine;

public class Describe : PropertyAttribute 
{
    public string m_description;

    public Describe(string description)
    {
        m_description = description;
    }
}
