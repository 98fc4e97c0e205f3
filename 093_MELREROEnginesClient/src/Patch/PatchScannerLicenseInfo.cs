/*
 * Holds the licence limits a patch scanner works under: machine and server counts, and whether the
 * content subscription has expired. Both counts pass through the Nonnegative check, and the class
 * has no serialization attributes.
 */
using MELRERO.Core;

namespace MELRERO.Engines.Client.Patch
{
	public sealed class PatchScannerLicenseInfo
	{
		public PatchScannerLicenseInfo ( bool isContentSubscriptionExpired, int maxMachines, int maxServers )
		{
			Argument.Nonnegative ( maxMachines, "maxMachines" );
			Argument.Nonnegative ( maxServers, "maxServers" );

			_isContentSubscriptionExpired = isContentSubscriptionExpired;
			_maxMachines = maxMachines;
			_maxServers = maxServers;
		}

		public bool IsContentSubscriptionExpired
		{ get { return _isContentSubscriptionExpired; } }

		public int MaxMachines
		{ get { return _maxMachines; } }

		public int MaxServers
		{ get { return _maxServers; } }

		private readonly bool _isContentSubscriptionExpired;
		private readonly int _maxMachines;
		private readonly int _maxServers;
	}
}
