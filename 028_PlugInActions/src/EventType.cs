/*
 * Distinguishes user and computer events; None is zero and the default.
 */
namespace PlugInActions
{
    public enum EventType
    {
        None = 0,
        User = 1,
        Computer = 2
    }
}
