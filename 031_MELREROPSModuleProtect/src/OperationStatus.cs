using System;

namespace MELRERO.PSModule.Protect {
	/// <summary>
	/// Snapshot of an operation's progress; only the elapsed time can change after construction.
	/// </summary>
	[Serializable]
	public class OperationStatus {
		protected OperationStatus(Guid uid, int completedMachines, int? expectedMachines, bool isComplete, DateTime lastUpdatedOn, string name) {
			_uid = uid;
			_completedMachines = completedMachines;
			_expectedMachines = expectedMachines;
			_lastUpdatedOn = lastUpdatedOn;
			_isComplete = isComplete;
			_name = name;
		}
		
		public int CompletedMachines => _completedMachines;
		public TimeSpan Elapsed => _elapsed;
		public DateTime LastUpdatedOn => _lastUpdatedOn;
		/// <summary>
		/// Null when the total machine count is not yet known.
		/// </summary>
		public int? ExpectedMachines => _expectedMachines;
		public bool IsComplete => _isComplete;
		public string Name => _name;
		public Guid Uid => _uid;

		/// <summary>
		/// Elapsed is measured to the last update, not to now. Example: started 10:00, last updated
		/// 10:05 gives 5 minutes. It stays zero until this is called.
		/// </summary>
		public void ApplyElapsedTime(DateTime startedOn){
			_elapsed = _lastUpdatedOn - startedOn;
		}

		private readonly string _name;
		private readonly int _completedMachines;
		private readonly int? _expectedMachines;
		private readonly bool _isComplete;
		private readonly DateTime _lastUpdatedOn;
		private TimeSpan _elapsed;
		private readonly Guid _uid;
	}
}
