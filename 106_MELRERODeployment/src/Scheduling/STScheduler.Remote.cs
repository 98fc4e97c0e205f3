using System;
using System.ComponentModel;
using System.Security.Cryptography.X509Certificates;

namespace MELRERO.Deployment.Scheduling
{
    /// <summary>Who a job of the scheduler service on a target runs as.</summary>
    public enum STScheduleRunAccount
    {
        ServiceAccount = 0,
    }

    /// <summary>
    /// The scheduler service's calls on target machines. A plain stand-in: no target machine and no
    /// scheduler service on it can be reached from here, so each call ends as an unreachable target
    /// (the network path was not found), which the callers report as the target's failure.
    /// </summary>
    public static partial class STScheduler
    {
        private const int ErrorBadNetPath = 53;

        public static byte[] GetJobs(string machineName, int port, X509Certificate2 certificate) => throw Unreachable(machineName);

        public static byte[] GetLog(string machineName, int port, X509Certificate2 certificate) => throw Unreachable(machineName);

        public static void EvictLog(string machineName, int port, X509Certificate2 certificate) => throw Unreachable(machineName);

        public static void ScheduleJob(string machineName, int port, X509Certificate2 certificate, string jobName, string command, string commandParameters,
            string workingDirectory, STScheduleRunAccount runAccount, string userName, string domain, byte[] password, STSchedule schedule) => throw Unreachable(machineName);

        public static void RescheduleJob(string machineName, int port, X509Certificate2 certificate, int jobId, STSchedule schedule) => throw Unreachable(machineName);

        public static void RunJob(string machineName, int port, X509Certificate2 certificate, int jobId) => throw Unreachable(machineName);

        public static void DeleteJob(string machineName, int port, X509Certificate2 certificate, int jobId) => throw Unreachable(machineName);

        public static void Install(string machineName, string userName, byte[] password, int port, int connectionMethod, X509Certificate2 certificate,
            string dataFilesDirectory, SchedulerDisposition schedulerDisposition, string deploymentDrive, bool upgrade) => throw Unreachable(machineName);

        public static void Uninstall(string machineName, string userName, byte[] password, int connectionMethod, bool removeFiles) => throw Unreachable(machineName);

        private static Win32Exception Unreachable(string machineName)
        {
            Win32Exception error = new Win32Exception(ErrorBadNetPath);
            error.Data["MachineName"] = machineName;
            return error;
        }
    }
}
