/*
 * Holds the error and error_description fields parsed from a JSON error body.
 */
using System;
using UnityEngine;

namespace GLib
{
    [Serializable]
    class RequsetErrorInfo
    {
        public string error;
        public string error_description;
    }

}
