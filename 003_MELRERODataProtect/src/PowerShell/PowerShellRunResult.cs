using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using MELRERO.Core;
using MELRERO.Core.Win32;
using MELRERO.Data.Protect.PowerShell.DbAccess;
using MELRERO.Data.Protect.Scans.DbAccess;

namespace MELRERO.Data.Protect.PowerShell
{
	/// <summary>
	/// Represents an instance of a running script.
	/// </summary>
	public sealed class PowerShellRunResult
	{
		private readonly PowerShellRunAccessor _accessor;

		private readonly PowerShellMachineResult[] _results;

		private readonly ScansAccessor _scansAccessor;

		/// <summary>
		/// Gets or sets the desired number of machines to run against concurrently.
		/// </summary>
		/// <remarks>
		/// This is a remote script specific property.
		/// </remarks>
		public int Concurrency
		{
			get
			{
				return _accessor.Concurrency;
			}
			set
			{
				_accessor.Concurrency = value;
			}
		}

		/// <summary>
		/// Gets the console id.
		/// </summary>
		public int ConsoleId => _scansAccessor.ScanConsoleID;

		/// <summary>
		/// Gets or sets the display result.
		/// </summary>
		/// <remarks>
		/// The display result length is expected to be no more than the length specified by the
		/// description when saved to the database.
		/// </remarks>
		public string DisplayResult
		{
			get
			{
				return _accessor.DisplayResult;
			}
			set
			{
				// Chopped to 100 characters, matching the persist models.
				_accessor.DisplayResult = value?.Chop(100);
			}
		}

		/// <summary>
		/// Gets or sets the end.
		/// </summary>
		public DateTime Ended
		{
			get
			{
				return _accessor.Ended;
			}
			set
			{
				_accessor.Ended = value;
			}
		}

		/// <summary>
		/// Gets or sets the execution type.
		/// </summary>
		/// <remarks>
		/// This is a remote script specific property.
		/// </remarks>
		public ScriptExecutionTypes ExecutionType
		{
			get
			{
				return (ScriptExecutionTypes)_accessor.ExecutionType;
			}
			set
			{
				_accessor.ExecutionType = (int)value;
			}
		}

		/// <summary>
		/// Gets the identifier.
		/// </summary>
		public int Id => _accessor.Id;

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		public string Name
		{
			get
			{
				return _scansAccessor.ScanName;
			}
			set
			{
				_scansAccessor.ScanName = value;
			}
		}

		/// <summary>
		/// Gets or sets the parameters.
		/// </summary>
		public string Parameters
		{
			get
			{
				return _accessor.Parameters;
			}
			set
			{
				_accessor.Parameters = value;
			}
		}

		/// <summary>
		/// Gets or sets the result folder.
		/// </summary>
		public string ResultFolder
		{
			get
			{
				return _accessor.ResultFolder;
			}
			set
			{
				_accessor.ResultFolder = value;
			}
		}

		/// <summary>
		/// Gets the results.
		/// </summary>
		public IReadOnlyList<PowerShellMachineResult> Results => _results;

		/// <summary>
		/// Gets the scan identifier.
		/// </summary>
		public int ScanId => _scansAccessor.ScanID;

		/// <summary>
		/// Gets or sets the name of the script.
		/// </summary>
		public string ScriptName
		{
			get
			{
				return _accessor.ScriptName;
			}
			set
			{
				_accessor.ScriptName = value;
			}
		}

		/// <summary>
		/// Gets or sets the script uid.
		/// </summary>
		public Guid ScriptUid
		{
			get
			{
				return _accessor.ScriptUid;
			}
			set
			{
				_accessor.ScriptUid = value;
			}
		}

		/// <summary>
		/// Gets or sets the script version.
		/// </summary>
		public string ScriptVersion
		{
			get
			{
				return _scansAccessor.ScanXMLVersion;
			}
			set
			{
				_scansAccessor.ScanXMLVersion = value;
			}
		}

		/// <summary>
		/// Gets or sets the start.
		/// </summary>
		public DateTime Started
		{
			get
			{
				return _scansAccessor.ScanDate;
			}
			set
			{
				_scansAccessor.ScanDate = value;
			}
		}

		/// <summary>
		/// Gets or sets the name of the template.
		/// </summary>
		public string TemplateName
		{
			get
			{
				return _accessor.TemplateName;
			}
			set
			{
				_accessor.TemplateName = value;
			}
		}

		/// <summary>
		/// Gets or sets the uid.
		/// </summary>
		public Guid Uid
		{
			get
			{
				return _scansAccessor.ScanGuid;
			}
			set
			{
				_scansAccessor.ScanGuid = value;
			}
		}

		/// <summary>
		/// Gets or sets the user SID.
		/// </summary>
		public SecurityIdentifier UserSid
		{
			get
			{
				if (_scansAccessor.UserSid != null)
				{
					// UserSid holds the binary form written by the setter, read from offset 0.
					return new SecurityIdentifier(_scansAccessor.UserSid, 0);
				}
				return null;
			}
			set
			{
				_scansAccessor.UserSid = ((value == null) ? null : value.ToBinaryForm());
			}
		}

		private PowerShellRunResult(PowerShellRunAccessor accessor, ScansAccessor scansAccessor, IList<PowerShellMachineResultAccessor> results)
		{
			_accessor = accessor;
			_scansAccessor = scansAccessor;
			_results = PowerShellMachineResult.Bind(results);
		}

		internal static PowerShellRunResult[] Bind(IList<PowerShellRunAccessor> powerShellRunAccessors)
		{
			// Results made here have no scan accessor and no machine results, so members that read
			// scan data such as Name, Uid or ConsoleId will fail on them. A null list yields null.
			return (powerShellRunAccessors?.Select((PowerShellRunAccessor acc) => new PowerShellRunResult(acc, null, Array.Empty<PowerShellMachineResultAccessor>()))).ToArray();
		}

		internal static PowerShellRunResult Bind(PowerShellRunAccessor powerShellRunAccessor, ScansAccessor scansAccessor, IList<PowerShellMachineResultAccessor> results)
		{
			if (powerShellRunAccessor != null)
			{
				return new PowerShellRunResult(powerShellRunAccessor, scansAccessor, results);
			}
			return null;
		}

		internal static List<PowerShellRunResult> Bind(IList<ScansAccessor> scans, IList<PowerShellRunAccessor> runs, IList<PowerShellMachineResultAccessor> results)
		{
			List<PowerShellRunResult> list = new List<PowerShellRunResult>(scans.Count);
			if (scans.Count == 0)
			{
				return list;
			}
			// Run ids must be unique, or ToDictionary throws.
			Dictionary<int, PowerShellRunAccessor> runsById = runs.ToDictionary((PowerShellRunAccessor run) => run.Id);
			foreach (ScansAccessor scan in scans)
			{
				// Each scan must have a run with the same id, since a run's Id is its scan's Id; a
				// missing run throws KeyNotFoundException.
				PowerShellRunAccessor powerShellRunAccessor = runsById[scan.ScanID];
				// The lookup is built again for each scan, which costs one pass over the results
				// per scan; a run with no results gets an empty list.
				ILookup<int, PowerShellMachineResultAccessor> lookup = results.ToLookup((PowerShellMachineResultAccessor result) => result.PowerShellRunId);
				list.Add(Bind(powerShellRunAccessor, scan, lookup[powerShellRunAccessor.Id].ToList()));
			}
			return list;
		}
	}
}
