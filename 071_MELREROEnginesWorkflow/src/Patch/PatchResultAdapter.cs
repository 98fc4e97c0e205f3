using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using MELRERO.Core;
using MELRERO.Engines.Client.Patch;
using MELRERO.Engines.Interop.Patch;
using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.MachineResolver.VMware;
using MELRERO.Engines.ResultEntities;
using MELRERO.Engines.ResultEntities.Patch;
using MELRERO.Engines.Workflow.Patch;
using MELRERO.Engines.Workflow.Properties;
using MachineResult = MELRERO.Engines.Interop.Patch.MachineResult;

namespace MELRERO.Engines.Workflow.Patch
{
	/// <summary>
	/// Provides methods to adapt from a patch entity to a corresponding result dto entity
	/// </summary>
	internal sealed class PatchResultAdapter
	{
		/// <summary>
		/// Engine error code 900; CreateCriticalError passes the literal 900 rather than this
		/// constant.
		/// </summary>
		private const int CriticalError = 0x384;

		/// <summary>
		/// Engine error code 297, matching the literal used by CreateLicenseExceededError.
		/// </summary>
		private const int LicenseSeatCountExceeded = 0x129;

		/// <summary>
		/// Engine error code 902, matching the literal used by CreateLicenseExpiredError.
		/// </summary>
		private const int PatchContentLicenseExpired = 0x386;

		/// <summary>
		/// Represents an invalid guid based on the engine calculation because the service pack uid contains
		/// no information regarding the length of the guid.
		/// </summary>
		private static readonly Guid _invalidServicePackUid = PatchIdentifierExtensions.CreateServicePackUid(0);

		/// <summary>
		///  Represents the hosted vm we are dealing with
		/// </summary>
		private readonly VMwareHostedMachine _hostedVm;

		/// <summary>
		///  Represents the real machine we are dealing with
		/// </summary>
		private readonly RealMachine _realMachine;

		/// <summary>
		///  Represents the workstation vm we are dealing with
		/// </summary>
		private readonly VMwareWorkstationMachine _workstationVm;

		/// <summary>
		/// Initializes a new instance of the <see cref="PatchResultAdapter"/> class.
		/// </summary>
		/// <param name="machine">The machine we are creating a result for.</param>
		internal PatchResultAdapter(RealMachine machine)
		{
			// Only one of the three machine fields is set per instance; CreateMachineResult checks
			// the hosted VM first, then the workstation VM, and falls back to this one.
			this._realMachine = machine;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PatchResultAdapter"/> class.
		/// </summary>
		/// <param name="hostedVm">The hosted machine we are creating the result for.</param>
		internal PatchResultAdapter(VMwareHostedMachine hostedVm)
		{
			this._hostedVm = hostedVm;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PatchResultAdapter"/> class.
		/// </summary>
		/// <param name="workstationVm">The workstation machine we are creating the result for.</param>
		internal PatchResultAdapter(VMwareWorkstationMachine workstationVm)
		{
			this._workstationVm = workstationVm;
		}

		/// <summary>
		///  Builds the array of ExtendedProperty from any additional properties that could be
		///  set on the engine mode.
		/// </summary>
		/// <returns>The array of extended properties built from a list.</returns>
		/// <param name="propertyBag">The property bag containing extended properties</param>
		internal ExtendedProperty[] BuildExtendedProperties(PropertyBag propertyBag)
		{
			// Each property is added only when it differs from its sentinel default (empty string,
			// -1 or Guid.Empty), so absent settings never appear in the result.
			var list = new List<ExtendedProperty>(capacity: 5);
			var machineGroupName = propertyBag.SelectValue("MachineGroupName", string.Empty);
			if (!string.IsNullOrEmpty(machineGroupName))
			{
				list.Add(new ExtendedProperty("MachineGroupName", machineGroupName));
			}

			int managedListId = propertyBag.SelectValue("managedListId", -1);
			if (managedListId != -1)
			{
				list.Add(new ExtendedProperty("managedListId", managedListId));
			}

			int machineGroupId = propertyBag.SelectValue("MachineGroupId", -1);
			if (machineGroupId != -1)
			{
				list.Add(new ExtendedProperty("MachineGroupId", machineGroupId));
			}

			var credentialUser = propertyBag.SelectValue("CredentialUser", string.Empty);
			if (!string.IsNullOrEmpty(credentialUser))
			{
				list.Add(new ExtendedProperty("CredentialUser", credentialUser));
			}

			var credentialUid = propertyBag.SelectValue("CredentialUid", Guid.Empty);
			if (credentialUid != Guid.Empty)
			{
				list.Add(new ExtendedProperty("CredentialUid", credentialUid));
			}

			// The virtual server credential only exists for hosted VMs, and it is read from the
			// VM's own properties rather than from the supplied bag.
			if (this._hostedVm != null)
			{
				var virtualServerCredentialUid =
					this._hostedVm.ExtendedProperties.SelectValue("VirtualServerCredentialUid", Guid.Empty);
				if (virtualServerCredentialUid != Guid.Empty)
				{
					// Pass over the value expecting it to be correctly formatted GUID by the caller
					list.Add(new ExtendedProperty("VirtualServerCredentialUid", virtualServerCredentialUid));
				}
			}

			return list.ToArray();
		}

		/// <summary>
		/// Creates the patch result dto when a critical error has occurred.
		/// </summary>
		/// <returns>The dto result.</returns>
		internal PatchResultDto CreateCriticalError()
		{
			return CreateError(new EngineError(900, Resources.CriticalError));
		}

		/// <summary>
		/// Creates the patch result dto when the person exceeded the number of licenses they possess.
		/// </summary>
		/// <returns>The dto result.</returns>
		internal PatchResultDto CreateLicenseExceededError()
		{
			return CreateError(new EngineError(297, Resources.LicenseCountExceeded));
		}

		/// <summary>
		/// Creates the patch result dto when the patch content license has expired.
		/// </summary>
		/// <returns>The dto result.</returns>
		internal PatchResultDto CreateLicenseExpiredError()
		{
			return CreateError(new EngineError(902, Resources.PatchContentLicenseExpired));
		}

		internal PatchResultDto CreateMachineResult(MachineResult scanMachineResult)
		{
			// A hosted VM reports its own name as the offline name, so the result still has a
			// NetBIOS name when the scan and the real machine supply none.
			if (this._hostedVm != null)
			{
				return CreateMachineResult(scanMachineResult, this._hostedVm.RealMachine,
					this._hostedVm.IsTemplate ? MachineType.OfflineHostedTemplate : MachineType.OfflineHostedImage,
					this._hostedVm.Name,
					new VirtualMachine(this._hostedVm.ServerName, this._hostedVm.Port, this._hostedVm.InventoryPath));
			}

			if (this._workstationVm != null)
			{
				return CreateMachineResult(scanMachineResult, this._workstationVm.RealMachine, MachineType.OfflineImage,
					offlineName: null, virtualMachine: new VirtualMachine(this._workstationVm.VmxPath));
			}

			return CreateMachineResult(scanMachineResult, this._realMachine, MachineType.OnlineSystem,
				offlineName: null, virtualMachine: null);
		}

		/// <summary>
		///  Converts the patch engine scan results to a result batch.
		/// </summary>
		/// <param name="scanResult">The scan result produced by the patch engine.</param>
		/// <param name="resultParameters">The parameters supplied for the engine run.</param>
		/// <param name="propertyBag">The property bag containing extended properties</param>
		/// <returns>
		///  An engine entities results batch.
		/// </returns>
		internal ResultBatch<PatchResultDto> ToResultBatchDto(ScanResult scanResult, ScanResultParameters resultParameters,
			PropertyBag propertyBag)
		{
			// Only the first machine result is converted; any further entries in the scan result
			// are ignored.
			var machineResult = scanResult.ScannedMachineResults.FirstOrDefault();
			if (machineResult == null)
			{
				throw new InvalidOperationException(Resources.NoMachineResultExists);
			}

			var patchMachineResult = this.CreateMachineResult(machineResult);
			patchMachineResult.ExtendedProperties = this.BuildExtendedProperties(propertyBag);

			if (machineResult.IsServer)
			{
				// Remove workstation flag as obviously mutually exclusive
				patchMachineResult.ServerTypeMask = ~1 & patchMachineResult.ServerTypeMask.GetValueOrDefault();
			}

			// On a scan error no products are assessed, so AssessedProducts stays unset and no
			// operating system is required.
			if (machineResult.ScanResultCode != 0) // Error has been detected
			{
				patchMachineResult.Error = new EngineError(machineResult.ScanResultCode, machineResult.ScanResultNote);
			}
			else
			{
				// A successful scan must report an operating system product, because its region
				// becomes the default language for products that report region 0.
				var operatingSystemData = machineResult.ProductsResult.FirstOrDefault(prod => prod.IsOperatingSystem);
				if (operatingSystemData == null)
				{
					throw new InvalidOperationException(Resources.NoOperatingSystemReported);
				}

				// Propagate the flag to the platform for the users convenience
				patchMachineResult.Machine.Platform.OSType = 6;

				var defaultProductRegion = operatingSystemData.ProductRegion;
				// Products flagged to be ignored are dropped before conversion.
				patchMachineResult.AssessedProducts = machineResult.ProductsResult
					.Where(prod => !prod.IgnoreThisProduct)
					.Select(prod => ToAssessedProductDto(prod, defaultProductRegion))
					.ToArray();
			}

			// The batch carries exactly one resolution result.
			var resultBatchDto = ResultAdapter<PatchResultDto>.CreateScanResult(scanResult.ContentRevisionDateTimeUtc,
				scanResult.ContentVersion.ToString(), resultParameters, scanResult.ScanStartDateTimeUtc);
			resultBatchDto.ResolutionResults = new[] { patchMachineResult };
			return ResultAdapter<PatchResultDto>.CreateBatch(resultBatchDto);
		}

		/// <summary>
		/// Gets the address bytes of the machine when it has a valid ipv4 or ipv6 address.
		/// </summary>
		/// <param name="realMachine">Represents the real machine we are dealing with.</param>
		/// <returns>The address bytes, or <c>null</c> if there is no valid address.</returns>
		private static byte[] ToValidAddressBytes(RealMachine realMachine)
		{
			var realMachineIpAddress = realMachine?.IPAddress;
			// IPAddress.None and IPv6None are treated as "no address", so the machine gets a null
			// Address instead of a placeholder value.
			return realMachineIpAddress == null || realMachineIpAddress.Equals(System.Net.IPAddress.None) ||
				   realMachineIpAddress.Equals(System.Net.IPAddress.IPv6None)
				? null
				: realMachineIpAddress.GetAddressBytes();
		}

		/// <summary>
		///  Creates an error containing the supplied error and its message.
		/// </summary>
		/// <param name="error">Represents the error message to be reported.</param>
		/// <returns>
		///  An error containing the supplied error with its human readable message.
		/// </returns>
		private PatchResultDto CreateError(EngineError error)
		{
			// Passing a null scan result makes every name and domain fall back to the real
			// machine's values.
			var errorResult = this.CreateMachineResult(scanMachineResult: null);
			errorResult.Error = error;
			return errorResult;
		}

		private static PatchResultDto CreateMachineResult(MachineResult scanMachineResult, RealMachine realMachine,
			MachineType machineType, String offlineName, VirtualMachine virtualMachine)
		{
			// Ended and Id are freshly generated on every call, so two results for the same
			// machine never share an Id.
			return new PatchResultDto
			{
				// Set some standard values that you should never leave out.
				Ended = DateTime.UtcNow,
				Id = Guid.NewGuid(),
				Machine = new Machine
				{
					Address = ToValidAddressBytes(realMachine),
					ConnectionMethod = realMachine.ConnectionMethod,
					DnsName = realMachine.FullyQualifiedDomainName,
					MachineType = machineType,
					NetBiosDomain = scanMachineResult?.DomainName ?? realMachine.DomainName,
					NetBiosName = scanMachineResult?.Name ??
								  realMachine.MachineName ?? realMachine.NameOrAddress ?? offlineName,
					Platform = new MELRERO.Engines.ResultEntities.Platform
					{
						Architecture = (byte)(realMachine.Platform?.Architecture ?? default(Architecture)),
						OSType = (byte)(realMachine.Platform?.OSType ?? default(OSType)),
						Distribution = realMachine.Platform?.Distribution,
						PlatformVersion = realMachine.Platform?.Version
					},
					VirtualMachine = virtualMachine
				},
				ServerTypeMask = (int?)realMachine.ServerTypes
			};
		}

		private static RegistryIndicator FindPreferedRegistrtyInstallationInfo(
			ReportablePatch reportablePatch)
		{
			// The vendor registry indicator is preferred over the system one; null is returned
			// when both lists are empty.
			return reportablePatch.CalvavexPatchRegistryIndicator.FirstOrDefault()
				   ?? reportablePatch.SystemPatchRegistryIndicator.FirstOrDefault();
		}

		private static String NormalizeName(String candidateName)
		{
			return string.IsNullOrEmpty(candidateName) ? "Unknown" : candidateName;
		}

		private static AssessedProductLevelDto ToAssessedProductDto(ProductResult product,
			short defaultProductRegion)
		{
			// Missing patches are listed before installed ones.
			var detectedPatches = product.MissingPatches.Concat(product.NotMissingAndInstalledPatches)
				.Select(ToDetectedPatchDto)
				.ToArray();

			// Only look up the latest applicable service pack when the detected one is not already the latest
			var applicableLatestServicePack = product.IsDetectedServicePackLatest
				? null
				: product.ApplicableServicePacks.FirstOrDefault(sp =>
					sp.PatchSpecifier.PatchId == product.LatestServicePackUid);

			// Latest level stays null when the detected service pack is already the latest or no
			// applicable pack matches the latest uid.
			var latestServicePack = applicableLatestServicePack == null
				? null
				: new ServicePackDto
				{
					Name = NormalizeName(applicableLatestServicePack.ServicePackName),
					Ordinal = applicableLatestServicePack.ServicePackOrdinal,
					Uid = applicableLatestServicePack.PatchSpecifier.PatchId
				};

			return new AssessedProductLevelDto
			{
				CurrentProductLevel = new ServicePackDto
				{
					Name = NormalizeName(product.DetectedServicePackName),
					Ordinal = product.DetectedServicePackUid != _invalidServicePackUid
						? product.DetectedSPOrdinal as int?
						: null,
					Uid = product.DetectedServicePackUid
				},
				DetectedPatches = detectedPatches,
				IsCustom = product.IsCustomProduct,
				IsOperatingSystem = product.IsOperatingSystem,
				Language = (int)(product.ProductRegion == 0 ? defaultProductRegion : product.ProductRegion),
				LatestProductLevel = latestServicePack,
				Instance = string.IsNullOrEmpty(product.InstanceName) ? null : product.InstanceName,
				Name = NormalizeName(product.ProductName),
				Uid = product.Uid
			};
		}

		private static DetectedPatchDto ToDetectedPatchDto(ReportablePatch reportablePatch)
		{
			var detectionResult = reportablePatch.PatchDetectionTestResults;
			// The file evidence (versions and path) is reported only when the summary file test
			// failed; otherwise those fields are null.
			var detectionFile = detectionResult.SummaryFileTestsResult == CollectiveTestResult.Failure
				? detectionResult.FileTestResults.FirstOrDefault()
				: null;
			var preferedRegistryInstallationInfo = FindPreferedRegistrtyInstallationInfo(reportablePatch);
			// We parse with the invariant format and the RoundtripKind style, then treat the value as Utc.
			DateTime installDate;
			// An unparsable or missing install date yields null instead of throwing; a parsed
			// value is forced to Utc whatever kind parsing produced.
			var installedOn = DateTime.TryParse(preferedRegistryInstallationInfo?.InstallDate,
					DateTimeFormatInfo.InvariantInfo,
					DateTimeStyles.RoundtripKind, out installDate)
				? DateTime.SpecifyKind(installDate, DateTimeKind.Utc) as DateTime?
				: null;
			var statusMessage = detectionResult.ToStatusMessage(reportablePatch.InstallState);
			var registryTestFailed = detectionResult.IsRegistryTestFailure();
			return new DetectedPatchDto
			{
				ActualVersion = detectionFile?.PatchFileVersionFound?.ToString(),
				BulletinId = reportablePatch.BulletinName,
				DetectionScriptMessage = detectionResult.ToInstallStateScriptMessage(),
				EvidenceRule = ToEvidenceRule(detectionFile, registryTestFailed),
				ExpectedVersion = detectionFile?.PatchFileVersionNeeded?.ToString(),
				File = detectionFile?.PatchFilePath,
				InstalledBy = preferedRegistryInstallationInfo?.InstalledBy,
				InstalledOn = installedOn,
				IsCustom = reportablePatch.IsCustomPatch,
				Name = reportablePatch.PatchName,
				Note = statusMessage == PatchStatusMessageDto.Normal ? reportablePatch.InstallStateNote : null,
				PatchUid = reportablePatch.PatchSpecifier.PatchId,
				QNumber = reportablePatch.QNumber,
				RegistryValue = detectionResult.ToRegistryKey(),
				State = ToDtoInstallState(reportablePatch.InstallState, reportablePatch.PatchDetectionTestResults),
				StatusMessage = statusMessage
			};
		}

		private static InstallStateDto ToDtoInstallState(InstallState engineInstallState,
			PatchDetectionTestResults testResults)
		{
			// A file detection error overrides the engine state, so even an "installed" patch
			// becomes Undetermined.
			if (testResults.HasFileDetectionError())
			{
				return InstallStateDto.Undetermined;
			}

			switch (engineInstallState)
			{
				case InstallState.Missing:
					return InstallStateDto.Missing;
				case InstallState.NotApplicable:
					return InstallStateDto.NotApplicable;
				case InstallState.Installed:
					// Installed with every test skipped means nothing was verified, so it is
					// reported as Unknown.
					return testResults.IsNote() ? InstallStateDto.Unknown : InstallStateDto.Installed;
				case InstallState.Superceded:
					return InstallStateDto.Superseded;
				default:
					// Any engine state not mapped here throws, so adding a new engine state
					// requires a case here.
					throw new ArgumentOutOfRangeException(nameof(engineInstallState), engineInstallState, null);
			}
		}

		private static EvidenceRuleDto ToEvidenceRule(FileTestResult fileTest, bool registryTestFailed)
		{
			var fileTestAction = fileTest?.FileTestAction;
			// A file test action is used only when one exists; otherwise the evidence comes from
			// whether the registry test failed.
			if (fileTestAction.HasValue)
			{
				switch (fileTestAction.GetValueOrDefault())
				{
					case FileTestAction.FileExistsVersionNewerOrEqual:
						return EvidenceRuleDto.GreaterThanOrEqualTo;
					case FileTestAction.FileExistsVersionOlderOrEqual:
						return EvidenceRuleDto.LessThanOrEqualTo;
					case FileTestAction.FileExistsVersionDifferent:
						return EvidenceRuleDto.NotEqual;
					case FileTestAction.FileExistsVersionEquals:
						return EvidenceRuleDto.Equal;
					case FileTestAction.FileExistsVersionNotSpecified:
						return EvidenceRuleDto.Exists;
				}
			}

			return registryTestFailed ? EvidenceRuleDto.RegistryKeyMissing : EvidenceRuleDto.NotEvaluated;
		}
	}
}
