/*
 * Converts hypervisor scan results into HypervisorResult records added to a data-layer batch. For
 * each machine result it first registers the bundle definitions the result carries. It then builds
 * the hypervisor, the detected bulletins with their bundles, and the bulletin deployments.
 * Bulletins and bundles sit in per-adapter dictionaries keyed by id, so definitions are shared
 * across all results mapped by the same adapter, and later lookups depend on entries made earlier.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using MELRERO.Core;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Protect.Virtual;
using MELRERO.Engines;
using MELRERO.Engines.ResultEntities;
using MELRERO.Engines.ResultEntities.HypervisorPatch;

namespace MELRERO.Services.Import.VirtualInventory
{
	internal sealed class HypervisorResultDataAdapter : ResultAdapter<HypervisorResult, HypervisorScanResultDto, MELRERO.Data.Protect.Virtual.HypervisorResultBatch>
	{
		/// <summary>
		/// The first definition seen for a bulletin id is kept; later DTOs with the same id reuse
		/// it unchanged.
		/// </summary>
		private readonly Dictionary<string, Bulletin> _bulletins = new Dictionary<string, Bulletin>();
		private readonly Dictionary<string, Bundle> _bundles;

		internal HypervisorResultDataAdapter(MELRERO.Data.Protect.Virtual.HypervisorResultBatch resultBatch) : base(resultBatch)
		{
			this._bundles = new Dictionary<string, Bundle>();
		}

		internal override void MapResolutionEntityResult(Site originatorSite, HypervisorScanResultDto hypervisorScanMachineResult, HypervisorResult topLevelResult)
		{
			Argument.NotNull(hypervisorScanMachineResult, nameof(hypervisorScanMachineResult));
			Argument.NotNull(topLevelResult, nameof(topLevelResult));
			Argument.NotNull(hypervisorScanMachineResult.Bundles, nameof(hypervisorScanMachineResult.Bundles));

			// Bundles must be registered before MapMachine, because detected bundles resolve their
			// ids against this dictionary.
			this.MapBundleDtos(hypervisorScanMachineResult.Bundles);
			// Each machine result gets its own HypervisorResult with a new Guid; the top-level
			// result is only checked for null.
			this.MapMachine(new HypervisorResult(Guid.NewGuid()), hypervisorScanMachineResult);
		}

		internal override HypervisorResult MapTopLevelResult(Result<HypervisorScanResultDto> result, ConsoleIdentity console)
		{
			Argument.NotNull(result, nameof(result));
			Argument.NotNull(console, nameof(console));

			return new HypervisorResult(result.Id);
		}

		private Bulletin MapBulletin(DetectedBulletinDto detectedBulletinDto)
		{
			if (_bulletins.TryGetValue(detectedBulletinDto.BulletinId, out var bulletin))
			{
				return bulletin;
			}

			// The knowledge-base URL must be absolute, or the Uri constructor throws and the
			// bulletin is not cached.
			bulletin = new Bulletin
			{
				BulletinId = detectedBulletinDto.BulletinId,
				Description = detectedBulletinDto.Description,
				Category = (MELRERO.Data.Protect.Virtual.BulletinCategory)detectedBulletinDto.Category,
				KBUrl = new Uri(detectedBulletinDto.KnowledgebaseUrl, UriKind.Absolute),
				ReleaseDate = detectedBulletinDto.ReleaseDate,
				ReleaseType = (MELRERO.Data.Protect.Virtual.BulletinReleaseType)detectedBulletinDto.ReleaseType,
				ReplacedBy = detectedBulletinDto.ReplacedBy,
				Severity = (MELRERO.Data.Protect.Virtual.BulletinSeverity)detectedBulletinDto.BulletinSeverity,
				Summary = detectedBulletinDto.Summary,
				Urgency = (MELRERO.Data.Protect.Virtual.BulletinUrgency)detectedBulletinDto.BulletinUrgency,
				Vendor = detectedBulletinDto.Vendor
			};

			_bulletins.Add(bulletin.BulletinId, bulletin);

			return bulletin;
		}

		private Bundle MapBundle(string bundleId)
		{
			// A null or empty id maps to a null bundle rather than an error.
			if (string.IsNullOrEmpty(bundleId))
			{
				return null;
			}

			// A non-empty id not registered by this result or an earlier one in the same adapter
			// throws ArgumentOutOfRangeException.
			if (!_bundles.TryGetValue(bundleId, out var bundle))
			{
				throw new ArgumentOutOfRangeException(nameof(bundleId), string.Format(CultureInfo.CurrentCulture, "bundle '{0}' not found.", bundleId));
			}

			return bundle;
		}

		private static Bundle MapBundleDto(BundleDto bundleDto)
		{
			// Bundle URLs are kept relative and an empty one becomes null; Size takes the packed
			// size.
			return new Bundle
			{
				BundleId = bundleDto.BundleId,
				BundleVersion = bundleDto.BundleVersion,
				HostDaemonRestart = bundleDto.HostDaemonRestart,
				MaintenanceMode = bundleDto.MaintenanceMode,
				Name = bundleDto.Name,
				Platform = bundleDto.Platform,
				RebootRequired = bundleDto.RebootRequired,
				Size = bundleDto.PackedSize,
				Url = string.IsNullOrEmpty(bundleDto.Url) ? null : new Uri(bundleDto.Url, UriKind.Relative),
				Vendor = bundleDto.Vendor
			};
		}

		private void MapBundleDtos(IEnumerable<BundleDto> bundleDtos)
		{
			foreach (var bundleDto in bundleDtos)
			{
				// A repeated bundle id, in the same result or a later one, keeps the first
				// definition instead of throwing.
				if (!_bundles.ContainsKey(bundleDto.BundleId))
				{
					var bundle = MapBundleDto(bundleDto);

					_bundles.Add(bundle.BundleId, bundle);
				}
			}
		}

		private DetectedBundle MapDetectedBundle(DetectedBundleDto detectedBundleDto)
		{
			return new DetectedBundle(
				detectedBundleDto.Name,
				(MELRERO.Data.Protect.Virtual.InstallState)detectedBundleDto.RequiredBundleState,
				this.MapBundle(detectedBundleDto.InstalledBundleId),
				this.MapBundle(detectedBundleDto.NewestBundleId),
				this.MapBundle(detectedBundleDto.RequiredBundleId));
		}

		private void MapMachine(HypervisorResult hypervisorResult, HypervisorScanResultDto hypervisorScanMachineResult)
		{
			var hypervisor = HypervisorResultDataAdapter.CreateHypervisor(hypervisorScanMachineResult);

			hypervisorResult.ErrorMessage = hypervisorScanMachineResult.ErrorMessage;
			hypervisorResult.ResultStatus = hypervisorScanMachineResult.ResultStatus;
			hypervisorResult.MetadataDate = hypervisorScanMachineResult.MetadataDate;
			hypervisorResult.ScanDate = hypervisorScanMachineResult.ScanDate;
			hypervisorResult.Hypervisor = hypervisor;

			foreach (var detectedBulletinDto in hypervisorScanMachineResult.DetectedBulletins)
			{
				var detectedBulletin = new DetectedBulletin(MapBulletin(detectedBulletinDto))
				{
					IsInstalled = detectedBulletinDto.IsInstalled,
					IsReplaced = detectedBulletinDto.IsReplaced
				};

				foreach (var detectedBundleDto in detectedBulletinDto.DetectedBundles)
				{
					detectedBulletin.AddDetectedBundle(this.MapDetectedBundle(detectedBundleDto));
				}

				hypervisorResult.AddDetectedBulletin(detectedBulletin);
			}

			foreach (var installedBundleDto in hypervisorScanMachineResult.InstalledBundles)
			{
				// The bulletin must already be cached from a detected bulletin of this result or
				// an earlier one, or the indexer throws KeyNotFoundException. The deployment time
				// is the import time in UTC, not a time taken from the scan.
				var bulletinDeployment = new BulletinDeployment(this._bulletins[installedBundleDto.BulletinId], DateTime.UtcNow, hypervisorScanMachineResult.UserName);
				hypervisorResult.AddBulletinDeployment(bulletinDeployment);
			}

			this._persistModel.AddResult(hypervisorResult);
		}

		private static Hypervisor CreateHypervisor(HypervisorScanResultDto hypervisorScanMachineResult)
		{
			var hypervisorName = hypervisorScanMachineResult.Machine.NetBiosName;

			Hypervisor hypervisor;

			// Managed connections attach the hypervisor to a VCenterServer named by the inventory
			// server and pass the machine's NetBIOS name as both name arguments. Otherwise the
			// inventory server name is passed first.
			if (hypervisorScanMachineResult.IsManagedConnection)
			{
				var vCenterServer = new VCenterServer(hypervisorScanMachineResult.InventoryServerName, -1);
				hypervisor = new Hypervisor(hypervisorName, hypervisorName, vCenterServer);
			}
			else
			{
				hypervisor = new Hypervisor(hypervisorScanMachineResult.InventoryServerName, hypervisorName);
			}

			return hypervisor;
		}
	}
}
