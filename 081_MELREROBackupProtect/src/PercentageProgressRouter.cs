/*
 * Turns one file's 0–100 percentage into a position inside an overall step and forwards it as an
 * OperationStepState. This lets the per-file copies drive one shared progress.
 */
using System;

namespace MELRERO.Backup.Protect {

	internal sealed class PercentageProgressRouter : IProgress<int> {

		private readonly IProgress<OperationStepState> _aggregageProgress;
		private readonly int _alreadyCompleted;
		private readonly string _message;
		private readonly int _relativeCost;
		private readonly OperationStep _step;

		internal PercentageProgressRouter(
			IProgress<OperationStepState> aggregateProgress,
			OperationStep step,
			string message,
			int relativeCost,
			int alreadyCompleted
		) {
			_aggregageProgress = aggregateProgress;
			_message = message;
			_relativeCost = relativeCost;
			_step = step;
			_alreadyCompleted = alreadyCompleted;
		}

		public void Report(int value) {

			// Scales value into this router's share and adds the offset, e.g. cost 25, already 50
			// and value 40 give 10 + 50 = 60.
			int localPercentage = (int)(((double)_relativeCost) * value / 100);

			_aggregageProgress.Report(OperationStepState.Progess(
				_step,
				_message,
				localPercentage + _alreadyCompleted
			));
		}

	}

}
