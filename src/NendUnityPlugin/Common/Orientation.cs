/*
 * Serializable orientation choice: horizontal, vertical, or unspecified (2).
 */
using System;

namespace NendUnityPlugin.Common
{
    [Serializable]
    public enum Orientation
    {
        HORIZONTAL = 0,
        VERTICAL = 1,
        UNSPECIFIED = 2
    }
}
