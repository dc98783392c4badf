/*
 * Selects the unit, DIP (0) or PX (1), in which a layout size is given.
 */
namespace NendUnityPlugin.Layout
{
    public enum ComplexUnit
    {
        DIP = 0,
        PX = 1,
    }
}
