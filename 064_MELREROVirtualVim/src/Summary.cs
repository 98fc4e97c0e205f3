/*
 * Exposes three quick-stats counters from a virtual machine summary and turns a missing value into
 * 0, so callers cannot tell a reported 0 from an absent reading.
 */
using VMware.Vim;

namespace MELRERO.Virtual.Vim
{
    public sealed class Summary
    {
        private readonly VirtualMachineSummary _summary;

        internal Summary(VirtualMachineSummary summary)
        {
            _summary = summary;
        }

        public int GuestMemoryUsage
        {
            get { return _summary.QuickStats.GuestMemoryUsage ?? 0; }
        }

        public int HostMemoryUsage
        {
            get { return _summary.QuickStats.HostMemoryUsage ?? 0; }
        }

        public int OverallCpuUsage
        {
            get { return _summary.QuickStats.OverallCpuUsage ?? 0; }
        }
    }
}
