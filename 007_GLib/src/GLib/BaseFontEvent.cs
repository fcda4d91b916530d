/*
 * Declares three attributes that attach a display name and descriptive text to classes and fields,
 * and the class-level one also carries a KEEventType. Nothing shown here reads them back, so each
 * is plain data set once by its constructor and exposed through settable properties. The class
 * attribute holds the same kinds of values that BaseScript stores, but as a single operation type
 * rather than a list.
 */
using System;
using UnityEngine.Events;
using GLib;

namespace GLib
{
    /// <summary>
    /// Limited to classes; AllowMultiple keeps its default, so a class can take at most one
    /// instance.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BaseScriptManAttribute : System.Attribute
    {
        public string ClassIntroduce { get; set; }
        public string ClassName { get; set; }
        public KEEventType ScriptOperationType { get; set; }
        public BaseScriptManAttribute(string className, string classIntroduce, KEEventType scriptOperationType)
        {
            ScriptOperationType = scriptOperationType;
            ClassName = className;
            ClassIntroduce = classIntroduce;
        }
    }

    /// <summary>
    /// Same shape as PropertyFieldManAttribute below, with only the property names differing; both
    /// are limited to fields.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class OperationFieldManAttribute : System.Attribute
    {
        public string EnumIntroduce { get; set; }
        public string EnumName { get; set; }
        public OperationFieldManAttribute(string enumName, string enumIntroduce)
        {
            EnumIntroduce = enumIntroduce;
            EnumName = enumName;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class PropertyFieldManAttribute : System.Attribute
    {
        public string FieldIntroduce { get; set; }
        public string FieldName { get; set; }
        public PropertyFieldManAttribute(string fieldName, string fieldIntroduce)
        {
            FieldIntroduce = fieldIntroduce;
            FieldName = fieldName;
        }
    }
}
