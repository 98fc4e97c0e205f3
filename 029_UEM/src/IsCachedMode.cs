/*
 * A three-state setting: On, Off, or Default to defer elsewhere.
 */
namespace UEM
{
    public enum IsCachedMode
    {
        Off,
        On,
        Default
    }
}
