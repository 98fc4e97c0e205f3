// Stand-in for Sentinel (the Sentinel licensing runtime), which no package registry serves. The
// callers import the namespace and use nothing of it; no licensing runtime is provided, so nothing
// can be unlocked through it.
namespace Sentinel
{
    /// <summary>Stand-in: marks that this build has no Sentinel licensing runtime.</summary>
    internal static class NoSentinelRuntime
    {
    }
}
