/*
 * Defines JSON text layout modes and node kinds; node kinds start at 1, so default(JSONNodeType)
 * matches no member.
 */
#region using

using System;

#endregion using

namespace SimpleJSON
{
    public enum JSONTextMode
    {
        Compact,
        Indent
    }

    public enum JSONNodeType
    {
        Array = 1,
        Object = 2,
        String = 3,
        Number = 4,
        NullValue = 5,
        Boolean = 6,
        None = 7,
        Custom = 0xFF,
    }
}
