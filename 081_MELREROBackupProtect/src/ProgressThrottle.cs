using System;

using MELRERO.Core;
using MELRERO.Core.Diagnostics;

namespace MELRERO.Backup.Protect {
	/// <summary>
	/// This type conditionally forwards progress along to a receiver.  Its goal is to prevent
	/// excessive refreshing, such as refreshing when the percentage goes to 1% and again when
	/// it goes to 2%, etc.
	/// </summary>
	internal sealed class ProgressThrottle : IProgress<OperationStepState> {

		/// <summary>
		/// Smallest change in points that gets forwarded.
		/// </summary>
		private const int MinimumReportThreshold = 2;

		private readonly IProgress<OperationStepState> _upstreamProgress;

		private int _previousPercentage;

		internal ProgressThrottle(IProgress<OperationStepState> upstreamProgress) {
			_upstreamProgress = upstreamProgress;
		}

		public void Report(OperationStepState value) {
			Argument.NotNull(value, nameof(value));

			int currentPercentage = value.Percentage;

			// Forwards the first non-zero value, any rise of 2 or more, and 100 every time; drops
			// in value are not forwarded.
			if((_previousPercentage == 0 && currentPercentage != 0) ||
			   ((currentPercentage - _previousPercentage) >= MinimumReportThreshold ||
			   currentPercentage == 100)) {

				_previousPercentage = currentPercentage;
				_upstreamProgress.Report(value);
			}
		}

	}

}
