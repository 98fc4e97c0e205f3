/*
 * Holds how a deployment job is scheduled: the job name and schedule, a disposition, a port, a
 * flag for the Calvavex scheduler and a console certificate. Only the schedule is checked for
 * null. The certificate and job name may be null, and the port is stored without a range check.
 */
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;
using MELRERO.Core;
using MELRERO.Deployment.Scheduling;

namespace MELRERO.Engines.Client.Deployment
{
	[DataContract]
	public sealed class SchedulerOptions
	{
		public SchedulerOptions ( X509Certificate2 consoleCertificate, string jobName, CalvavexSchedule schedule, CalvavexSchedulerDisposition schedulerDisposition, int schedulerPort, bool calvavexScheduler )
		{
			Argument.NotNull ( schedule, "schedule" );

			_consoleCertificate = consoleCertificate;
			_jobName = jobName;
			_schedule = schedule;
			_schedulerDisposition = schedulerDisposition;
			// This port is a plain int, while MachineDeploymentOptions carries a nullable
			// per-machine port in the override map of the general options.
			_schedulerPort = schedulerPort;
			_calvavexScheduler = calvavexScheduler;
		}

		public X509Certificate2 ConsoleCertificate
		{ get { return _consoleCertificate; } }

		public string JobName
		{ get { return _jobName; } }

		public CalvavexSchedule Schedule
		{ get { return _schedule; } }

		public CalvavexSchedulerDisposition SchedulerDisposition
		{ get { return _schedulerDisposition; } }

		public int SchedulerPort
		{ get { return _schedulerPort; } }

		public bool CalvavexScheduler
		{ get { return _calvavexScheduler; } }

		[DataMember]
		private readonly X509Certificate2 _consoleCertificate;
		[DataMember]
		private readonly string _jobName;
		[DataMember]
		private CalvavexSchedule _schedule;
		[DataMember]
		private readonly CalvavexSchedulerDisposition _schedulerDisposition;
		[DataMember]
		private readonly int _schedulerPort;
		[DataMember]
		private readonly bool _calvavexScheduler;
	}
}
