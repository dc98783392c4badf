/*
 * Gravity values are distinct powers of two, so they combine bitwise, e.g. LEFT | TOP = 3.
 */
namespace NendUnityPlugin.Common
{
    public enum Gravity
    {
        LEFT = 1,
        TOP = 2,
        RIGHT = 4,
        BOTTOM = 8,
        CENTER_VERTICAL = 16,
        CENTER_HORIZONTAL = 32
    }
}
