/*
 * Immutable holder for a scheduler choice, its type, a port number and a disposition, stored
 * without checks and read back through internal properties.
 */
using System;
using MELRERO.Data.Protect;
using MELRERO.Deployment.Scheduling;

namespace MELRERO.Deployment.Protect
{
	public sealed class SchedulerSpecification
	{
		private readonly Int32 _port;
		private readonly CalvavexSchedulerDisposition _schedulerDisposition;
		private readonly SchedulerType _schedulerType;

		public SchedulerSpecification(
			SchedulerType schedulerType,
			Int32 port,
			CalvavexSchedulerDisposition schedulerDisposition)
		{
			_schedulerType = schedulerType;
			_port = port;
			_schedulerDisposition = schedulerDisposition;
		}

		internal Int32 Port
		{
			get { return _port; }
		}

		internal CalvavexSchedulerDisposition SchedulerDisposition
		{
			get { return _schedulerDisposition; }
		}

		internal SchedulerType SchedulerType
		{
			get { return _schedulerType; }
		}
	}
}
