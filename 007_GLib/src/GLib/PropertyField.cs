/*
 * Carries one named field value of a script, linked to it by ScriptId and ScriptName.
 */
using UnityEngine;
namespace GLib
{
    public class PropertyField
    {
        public int Id { get; set; }
        public int ScriptId { get; set; }
        public string ScriptName { get; set; }
        public string FieldName { get; set; }
        public object FieldValue { get; set; }
    }
}
