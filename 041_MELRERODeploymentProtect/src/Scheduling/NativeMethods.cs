using System.Runtime.InteropServices;
using MELRERO.Core.Win32;

namespace MELRERO.Deployment.Protect.Scheduling
{
    /// <summary>
    /// Network Management (netapi32.dll) functions the scheduler clients call.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>The TIME_OF_DAY_INFO structure NetRemoteTOD returns.</summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct TIME_OF_DAY_INFO
        {
            public uint tod_elapsedt;
            public uint tod_msecs;
            public uint tod_hours;
            public uint tod_mins;
            public uint tod_secs;
            public uint tod_hunds;
            public int tod_timezone;
            public uint tod_tinterval;
            public uint tod_day;
            public uint tod_month;
            public uint tod_year;
            public uint tod_weekday;
        }

        /// <summary>Returns the time of day of a server; the buffer is freed by the handle.</summary>
        [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
        internal static extern uint NetRemoteTOD(string uncServerName, out SafeNetApiBufferHandle bufferPtr);
    }
}
