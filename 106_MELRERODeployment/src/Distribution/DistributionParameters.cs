using System;
using System.Security.Cryptography.X509Certificates;

using MELRERO.Deployment.Scheduling;

namespace MELRERO.Deployment.Distribution
{
    /// <summary>How a deployment is handed to its targets: which scheduler, which job and when.</summary>
    public sealed class DistributionParameters
    {
        public DistributionParameters(X509Certificate2 consoleCertificate, string jobName, bool useCalvavexScheduler, bool copyOnly)
        {
            ConsoleCertificate = consoleCertificate;
            JobName = jobName;
            UseCalvavexScheduler = useCalvavexScheduler;
            CopyOnly = copyOnly;
        }

        public X509Certificate2 ConsoleCertificate { get; }

        public string JobName { get; }

        /// <summary>Use the product's own scheduler service on targets instead of the Windows one.</summary>
        public bool UseCalvavexScheduler { get; }

        /// <summary>Only copy the files; schedule nothing.</summary>
        public bool CopyOnly { get; }

        public CalvavexSchedule Schedule { get; set; } = CalvavexSchedule.CreateRunImmediate();

        public CalvavexSchedulerDisposition SchedulerDisposition { get; set; }
    }
}
