/*
 * Builds one managed-machine row in memory and gets it ready for a bulk merge. The constructors
 * fill a ManagedMachinesAccessor with default values. UpdateLatestScan then folds in scan results
 * to track the newest scan of each kind, along with the address from the newest scan overall.
 * PrepareInsert copies the operating system, scan, address, virtual machine and platform ids into
 * the row just before BulkMergeAsync sends all candidates together. Equality and hashing use only
 * the name/domain key, so two instances for the same machine compare equal.
 */
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Properties;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Services.Machines;
using MELRERO.Data.Services.Machines.DbAccess;
using OperatingSystem = MELRERO.Data.Services.Machines.OperatingSystem;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Globalization;

namespace MELRERO.Data.Protect.Results
{
	public sealed class MachineResult : IEquatable<MachineResult>, IKeyedType<MachineKey>
	{
		private readonly ManagedMachinesAccessor _accessor;
		private readonly MachineKey _key;
		private IPAddress _address;
		private ScanResult _latestAssetScanAccessor;
		private ScanResult _latestNixScanAccessor;
		private ScanResult _latestPatchScanAccessor;
		private ScanResult _latestScanOfAnyType;
		private OperatingSystem _os;
		private Platform _platform;
		private VirtualMachineModel _virtualMachineResult;

		/// <summary>
		/// Chains to the private constructor first, so the row is already built before the platform
		/// null check runs; the key comes from name and domain.
		/// </summary>
		public MachineResult(string domain, string name, OperatingSystem os, IPAddress address, Platform platform, ConnectionMethod connectionMethod)
			: this(new ManagedMachinesAccessor(), domain, name, os, address, connectionMethod)
		{
			Argument.NotNull(platform, nameof(platform));
			_platform = platform;
			_key = new MachineKey(name, domain);
		}

		/// <summary>
		/// Same as the other public constructor, but a virtual machine is also required, and its Id
		/// later becomes the row's VirtualMachineId.
		/// </summary>
		public MachineResult(string domain, string name, OperatingSystem os, IPAddress address, VirtualMachineModel virtualMachine, Platform platform, ConnectionMethod connectionMethod)
			: this(new ManagedMachinesAccessor(), domain, name, os, address, connectionMethod)
		{
			Argument.NotNull(virtualMachine, nameof(virtualMachine));
			Argument.NotNull(platform, nameof(platform));
			_platform = platform;
			_virtualMachineResult = virtualMachine;
			_key = new MachineKey(name, domain);
		}

		/// <summary>
		/// Only name is validated; domain, os and address may be null here.
		/// </summary>
		private MachineResult(ManagedMachinesAccessor accessor, string domain, string name, OperatingSystem os, IPAddress address, ConnectionMethod connectionMethod)
		{
			Argument.NotNullOrEmpty(name, nameof(name));
			_accessor = accessor;
			// MmKey and PlatformId of -1 mark a row with no database keys yet; PlatformId is
			// overwritten in PrepareInsert.
			_accessor.MmKey = -1;
			_accessor.Name = name;
			_accessor.Domain = domain;
			_accessor.RdpPort = 3389;
			_accessor.Created = DateTime.UtcNow;
			_accessor.LastUpdated = DateTime.UtcNow;
			_accessor.PlatformId = -1;
			// Stored as a byte; None is swapped for RDP at insert time.
			_accessor.ConnectionMethod = (byte)connectionMethod;

			_os = os;
			_address = address;
		}

		internal ManagedMachinesAccessor Accessor
		{
			get { return _accessor; }
		}

		public IPAddress Address
		{
			get { return _address; }
		}

		public ConnectionMethod ConnectionMethod
		{
			get { return (ConnectionMethod)_accessor.ConnectionMethod; }
		}

		public string DnsName
		{
			get { return _accessor.DnsName; }
			set { _accessor.DnsName = value; }
		}

		public string Domain
		{
			get { return _accessor.Domain; }
		}

		public int Id
		{
			// Reads -1 until something assigns the database key to the accessor.
			get { return _accessor.MmKey; }
		}

		public int? LanguageId
		{
			get { return _accessor.Language; }
			set { _accessor.Language = value; }
		}

		public string Name
		{
			get { return _accessor.Name; }
		}

		public Guid? NixOSId
		{
			get { return _accessor.NixOSId; }
			set { _accessor.NixOSId = value; }
		}

		public OperatingSystem OperatingSystem
		{
			get { return _os; }
			internal set { _os = value; }
		}

		public Platform Platform
		{
			get { return _platform; }
			internal set { _platform = value; }
		}

		public VirtualMachineModel VirtualMachine
		{
			get { return _virtualMachineResult; }
			set { _virtualMachineResult = value; }
		}

		public override bool Equals(object obj)
		{
			// A non-MachineResult argument becomes null through the as cast, so this returns
			// false.
			return Equals(obj as MachineResult);
		}

		public override int GetHashCode()
		{
			return _key.GetHashCode();
		}

		public bool Equals(MachineResult other)
		{
			if (other == null)
			{
				return false;
			}

			if (Object.ReferenceEquals(this, other))
			{
				return true;
			}

			// Address, OS and scans play no part, matching GetHashCode, which also hashes only the
			// key.
			return _key.Equals(other._key);
		}

		public MachineKey UniqueId
		{
			get { return _key; }
		}

		internal static Task BulkMergeAsync(Connection connection, IEnumerable<MachineResult> insertCandidateMachines, CancellationToken token)
		{
			// PrepareInsert runs and changes each accessor as the dictionary is built, so an
			// unpersisted OS throws before any merge starts; ToDictionary also throws if two
			// candidates share a UniqueId.
			var dict = insertCandidateMachines.ToDictionary(machine => machine.UniqueId, machine => machine.PrepareInsert());
			return new ManagedMachinesPersistManager(connection).BulkMergeAsync(dict, token);
		}

		internal void ResetLatestScan()
		{
			_latestAssetScanAccessor = null;
			_latestNixScanAccessor = null;
			_latestPatchScanAccessor = null;
			_latestScanOfAnyType = null;
		}

		/// <summary>
		/// Keeps the newest scan per type by Ended. The comparison is strict, so on a tie the scan
		/// seen first stays: a stored asset scan ending at 10:00 is not replaced by another ending
		/// at 10:00. Scan types outside the three cases only feed the any-type tracking below.
		/// </summary>
		internal void UpdateLatestScan(ScanResult scan, IPAddress address)
		{
			switch (scan.ScanType)
			{
				case ScanType.Asset:
					if (_latestAssetScanAccessor == null || _latestAssetScanAccessor.Ended < scan.Ended)
					{
						_latestAssetScanAccessor = scan;
					}
					break;

				case ScanType.WindowsPatch:
					if (_latestPatchScanAccessor == null || _latestPatchScanAccessor.Ended < scan.Ended)
					{
						// only windows patch scan should be used for Win scan 
						// this should be altered if needed for other OS scans
						_latestPatchScanAccessor = scan;
					}
					break;
				case ScanType.NixPatch:
					if (_latestNixScanAccessor == null || _latestNixScanAccessor.Ended < scan.Ended)
					{
						// This is for nix platform
						// this should be altered if needed for other OS scans
						_latestNixScanAccessor = scan;
					}
					break;
			}

			if (_latestScanOfAnyType == null || _latestScanOfAnyType.Ended < scan.Ended)
			{
				_latestScanOfAnyType = scan;

				// The address changes only when this scan is the newest of any type, so a
				// late-arriving older scan cannot overwrite a newer address.
				if (address != null)
				{
					_address = address;
				}
			}
		}

		private ManagedMachinesAccessor PrepareInsert()
		{
			if (_os != null)
			{
				// An Id of -1 means the operating system has no database row yet, so there is no
				// key to link.
				if (_os.Id == -1)
				{
					throw new InvalidOperationException(String.Format(CultureInfo.CurrentCulture, Resources.EntityMustBePersisted_1, "STOperatingSystem"));
				}

				_accessor.MmOSID = _os.Id;
			}

			if (_latestAssetScanAccessor != null)
			{
				_accessor.LastAssetInventoryScanId = _latestAssetScanAccessor.Id;
			}

			if (_latestPatchScanAccessor != null)
			{
				_accessor.LastPatchScanId = _latestPatchScanAccessor.Id;
			}

			if (_address != null)
			{
				// Four bytes for IPv4, sixteen for IPv6.
				_accessor.LastKnownIPAddress = _address.GetAddressBytes();
			}
			if (_virtualMachineResult != null)
			{
				_accessor.VirtualMachineId = _virtualMachineResult.Id;
			}

			// _platform is non-null here because both public constructors check it.
			_accessor.PlatformId = _platform.Id;

			if (_accessor.ConnectionMethod == (byte)ConnectionMethod.None)
			{
				// ConnectionMethod.None does not match the database enum, so the RDP value is used instead, as no connection method is received from DAC
				_accessor.ConnectionMethod = (byte)ConnectionMethod.RDP;
			}

			return _accessor;
		}
	}
}
