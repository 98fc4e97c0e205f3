using System.Collections.Generic;
using System.Linq;

namespace MELRERO.Backup.Protect {

	/// <summary>
	/// Results of restoring a backup package.
	/// </summary>
	public sealed class RestoreResult {

		private readonly bool _activationResult;
		private readonly DistributionServerRestoreResult[] _dsResults;
		private readonly string? _restoredFilesPath;

		internal RestoreResult(
			bool activationResult,
			IEnumerable<DistributionServerRestoreResult> distributionServerResults,
			string? restoredFilesPath
		) {
			_activationResult = activationResult;
			// Copied into an array so the caller cannot later change the results.
			_dsResults = distributionServerResults.ToArray();
			_restoredFilesPath = restoredFilesPath;
		}

		/// <summary>
		/// Indicates whether the restored activation keys resulted in a sufficient license.
		/// </summary>
		public bool ActivationResult {
			get => _activationResult;
		}

		/// <summary>
		/// Results of restoring Distribution Servers.
		/// </summary>
		public IReadOnlyList<DistributionServerRestoreResult> DistributionServers {
			get => _dsResults;
		}

		/// <summary>
		/// The path containing any unique file link content that was restored.
		/// </summary>
		public string? RestoredFilesPath {
			get => _restoredFilesPath;
		}

	}

}
