/*
 * Builds a read-only display model for one power status scan. BuildAsync loads the scan first and
 * returns null if it is missing. It then fetches the machine power results and container
 * resolution errors, looks up the console name, and passes everything to the private constructor.
 * The constructor converts the scan date to local time once. The other properties, such as Name,
 * UserName and ManagedMachineIds, are derived from the stored scan and items each time they are
 * read.
 */
namespace MELRERO.UI.Controllers.Scans
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Threading;
	using System.Threading.Tasks;
	using MELRERO.Core;
	using MELRERO.Core.Collections.Generic;
	using MELRERO.Data.Protect.Scans;
	using MELRERO.UI.Controllers.Configuration;
	using MELRERO.UI.Controllers.Machines;

	public sealed class PowerStatusScanViewModel
	{
		private readonly string _consoleName;
		private readonly IReadOnlyList<ContainerResolutionResultItem> _containerErrors;
		private readonly DateTime _localScanDate;
		private readonly Scan _scan;
		private readonly IReadOnlyList<MachinePowerStatusResultItem> _viewItems;

		private PowerStatusScanViewModel( Scan scan,
		                                  string consoleName,
		                                  IReadOnlyList<MachinePowerStatusResultItem> machines,
		                                  IReadOnlyList<ContainerResolutionResultItem> containerErrors )
		{
			_scan = scan;
			_viewItems = machines;
			_containerErrors = containerErrors;
			// GetLocalScanDate logs _scan.Id when the date is missing, so _scan must already be
			// assigned before this call.
			_localScanDate = GetLocalScanDate( _scan.Date );
			_consoleName = consoleName;
		}
		
		public string ConsoleName
		{
			get { return _consoleName; }
		}

		public int ContainerResolutionErrorCount
		{
			get { return _containerErrors.Count; }
		}

		public IReadOnlyCollection<ContainerResolutionResultItem> ContainerResolutionErrors
		{
			get { return _containerErrors; }
		}

		public DateTime Date
		{
			get { return _localScanDate; }
		}

		public IReadOnlyList<int> ManagedMachineIds
		{
			get
			{
				// Machines without a managed id are skipped. The list is rebuilt on every read, so
				// repeated access repeats the filtering.
				return _viewItems.Where( m => m.ManagedMachineId.HasValue ).Select( m => m.ManagedMachineId.Value ).AsReadOnlyList();
			}
		}

		public string Name
		{
			get
			{
				if ( !string.IsNullOrEmpty( _scan.Name ) )
				{
					return _scan.Name;
				}

				// With no scan name, the name is built from the local date, the long time and
				// UserName, for example "date time - user1" when User is "DOMAIN/user1".
				return string.Format( CultureInfo.CurrentCulture,
				                      "{0} {1} - {2}",
				                      _localScanDate.ToShortDatePattern(),
					                  _localScanDate.ToLongTimeString(),
					                  UserName );
			}
		}

		public int ScanId
		{
			get { return _scan.Id; }
		}

		public int TotalMachineCount
		{
			get { return _viewItems.Count; }
		}

		public string User
		{
			get { return _scan.User; }
		}

		public string UserName
		{
			get
			{
				if ( string.IsNullOrEmpty( _scan.User) )
				{
					return string.Empty;
				}

				const string userNameSeparator = @"/";

				// Only the first "/" counts. For "DOMAIN/ user1" the index is 6, so the substring
				// starts at 7 and is trimmed to "user1".
				int index = _scan.User.IndexOf( userNameSeparator, StringComparison.OrdinalIgnoreCase );
				if ( index <= -1 )
				{
					// A user value with no separator is returned as is, without trimming.
					return _scan.User;
				}

				return _scan.User.Substring( index + userNameSeparator.Length ).Trim();
			}
		}

		public IReadOnlyCollection<MachinePowerStatusResultItem> ViewItems
		{
			get { return _viewItems; }
		}

		public static async Task<PowerStatusScanViewModel> BuildAsync( int scanId, CancellationToken cancellationToken )
		{
			Scan scan = await ScanItemsController.FindScanAsync( scanId, cancellationToken ).ConfigureAwait( false );
			// Returns null instead of throwing, so callers must handle a missing scan.
			if ( scan == null )
			{
				Trace.Out().Error( "No scan found; probably just deleted." );
				return null;
			}

			// Item1 holds the per-machine power results and Item2 holds the container resolution
			// errors, both keyed by the scan's UniqueId rather than its integer Id.
			Tuple<IReadOnlyList<MachinePowerStatusResultItem>, IReadOnlyList<ContainerResolutionResultItem>> powerStatusResult = await
				MachineController.FindPowerStatusResultItemsAsync( scan.UniqueId, cancellationToken ).ConfigureAwait( false );

			string consoleName = await FindConsoleNameAsync( scan, cancellationToken ).ConfigureAwait( false );

			return new PowerStatusScanViewModel( scan, consoleName, powerStatusResult.Item1, powerStatusResult.Item2 );
		}

		private static async Task<string> FindConsoleNameAsync( Scan scan, CancellationToken cancellationToken )
		{
			var consoleIdentities = await ConsoleController.SelectConsoleIdentitiesAsync( cancellationToken ).ConfigureAwait( false );

			// If no console identity matches scan.ConsoleId, the console name is an empty string.
			var identity = consoleIdentities.FirstOrDefault( c => c.Id == scan.ConsoleId );
			return identity == null ? string.Empty : identity.Name;
		}

		private DateTime GetLocalScanDate( DateTime? scanDate )
		{
			if ( scanDate.HasValue )
			{
				// DateTime.ToLocalTime treats a value of unspecified kind as UTC when converting
				// it.
				return scanDate.Value.ToLocalTime();
			}

			Trace.Out().Error( "There isn't a scan date for this scan '{0}', defaulting to Today instead of crashing.", _scan.Id );
			// A missing date becomes today's local date at midnight, so Name still formats instead
			// of failing.
			return DateTime.Today;
		}
	}
}
