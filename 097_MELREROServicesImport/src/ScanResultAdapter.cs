/*
 * Shared base for adapters that turn scan results into a scan persistence batch. MapTopLevelResult
 * builds one ScanResult per result document and registers its expected completion counts.
 * MapResolutionEntityResult then adds one scan machine per machine result, with error code,
 * extended properties and credentials, and hands it to the subclass's MapResult. Subclasses supply
 * the document type, the scan type and the two mapping hooks.
 */
using System;
using System.Linq;
using System.Security.Principal;
using MELRERO.Agent.Common;
using ConsoleIdentity = MELRERO.Data.Protect.Console.ConsoleIdentity;
using MELRERO.Core;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Protect.Results;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Services.Credentials;
using MELRERO.Data.Services.ImportExport;
using MELRERO.Engines;
using MELRERO.Engines.ResultEntities;
using MachineResult = MELRERO.Engines.ResultEntities.MachineResult;

namespace MELRERO.Services.Import
{
	internal abstract class ScanResultAdapter<TMachineResult, TPersistModel> : ResultAdapter<ScanResult, TMachineResult, TPersistModel>
		where TMachineResult : MachineResult
		where TPersistModel : ScanResultBatch
	{
		/// <summary>
		/// Either of these resolver error codes marks the mapped machine as pre-excluded or
		/// duplicate.
		/// </summary>
		private const short ResolverExcludedDuplicateError = 3;
		private const short ResolverPreExcludedDuplicateError = 2;

		#region Abstract members

		internal abstract ResultDocumentType DocumentType { get; }
		internal abstract ScanType ScanType { get; }
		internal abstract void MapResult(TMachineResult machineResult, ScanMachine scanMachineModel);
		internal abstract void MapScanProperties(Result<TMachineResult> result, ScanResult scan);

		#endregion

		#region Constructors

		internal ScanResultAdapter(TPersistModel model) : base(model)
		{
		}

		#endregion

		#region ResultAdapter<ScanResult, TMachineResult, TPersistModel> implementation

		internal override void MapResolutionEntityResult(Site originatorSite, TMachineResult machineResult, ScanResult topLevelResult)
		{
			Argument.NotNull(originatorSite, nameof(originatorSite));

			// The originator site decides the isAgent flag passed on to AddScanMachine.
			var scanMachineModel = MapScanMachine(machineResult, topLevelResult, originatorSite.IsAgent());

			MapResult(machineResult, scanMachineModel);
		}

		internal override ScanResult MapTopLevelResult(Result<TMachineResult> result, ConsoleIdentity console)
		{
			Argument.NotNull(result, nameof(result));
			Argument.NotNull(console, nameof(console));

			// Started falls back to Ended when missing, so a scan with no start time gets a
			// zero-length span.
			var scan = new ScanResult(
				result.Id,
				result.Ended,
				result.FriendlyName,
				result.OperationSource,
				result.Started ?? result.Ended,
				this.ScanType,
				console.Id)
			{
				DataDate = result.DataDate,
				DataVersion = result.DataVersion,
				EngineVersion = result.EngineVersion,
				ExpectedResolutionResultTotal = result.ExpectedResolutionResultCount,
			};

			// Completion tracking is registered only when the result states how many results to
			// expect.
			if (result.ExpectedResultCount != null)
			{
				_persistModel.AddScanCompletion(scan, result.ExpectedResultCount.Value, result.ExpectedResolutionResultCount);
			}

			scan.ScanUser = result.OriginatorSite.ContextUser;

			// The SID comes from an originator-site property named ContextUserSid; its value must
			// be a string in SID form, or the cast or the SecurityIdentifier constructor throws.
			var userSidProperty = result.OriginatorSite.ExtendedProperties?.FirstOrDefault(prop => prop.Name == "ContextUserSid");

			if (userSidProperty != null)
			{
				scan.UserSid = new SecurityIdentifier((string)userSidProperty.Value);
			}

			// The subclass hook runs last, so it can overwrite anything set above.
			MapScanProperties(result, scan);

			return scan;
		}

		#endregion

		private void MapExtendedProperties(ScanMachine scanMachine, ExtendedProperty[] extendedProperties)
		{
			// ToDictionary throws on two properties with the same name, before any property is
			// mapped. Names match ordinally, so case must match exactly, as in the lowercase
			// managedListId.
			MapScanCredential(extendedProperties.ToDictionary(extendedProperty => extendedProperty.Name, extendedProperty => extendedProperty.Value), scanMachine);

			foreach (var extendedProperty in extendedProperties)
			{
				if (string.Equals(extendedProperty.Name, "MachineGroupId", StringComparison.Ordinal))
				{
					// The value must be a boxed int; a null value fails this unboxing, while
					// ListId below accepts null.
					scanMachine.MachineGroupId = (int)extendedProperty.Value;
				}
				else if (string.Equals(extendedProperty.Name, "managedListId", StringComparison.Ordinal))
				{
					scanMachine.ListId = (int?)extendedProperty.Value;
				}
				else if (string.Equals(extendedProperty.Name, "MachineGroupName", StringComparison.Ordinal))
				{
					scanMachine.GroupName = (string)extendedProperty.Value;
				}
			}
		}

		private void MapScanCredential(System.Collections.Generic.IDictionary<string, object> extendedProperties, ScanMachine scanMachine)
		{
			// Credentials are recorded only when CredentialUser is present. Each of the two
			// credential Uids that is found then adds its own credential access for that user.
			if (extendedProperties.TryGetValue("CredentialUser", out object user))
			{
				if (extendedProperties.TryGetValue("CredentialUid", out object credential))
				{
					_persistModel.AddCredential(scanMachine, new CredentialAccess((Guid)credential, (string)user));
				}

				if (extendedProperties.TryGetValue("VirtualServerCredentialUid", out credential))
				{
					_persistModel.AddVirtualCredential(scanMachine, new CredentialAccess((Guid)credential, (string)user));
				}
			}
		}

		private ScanMachine MapScanMachine(TMachineResult machineResult, ScanResult scan, bool isAgent)
		{
			var resultDocument = ScanResultBatch.CreateResultDocumentAudit(machineResult.Id, this.DocumentType);
			var machine = machineResult.Machine;

			// Example: an Error with code 3 gives errorCode 3 and marks the machine; with no Error
			// the code is 0 and the message comes from the machine's annotation.
			short errorCode = (short)(machineResult.Error?.Code ?? 0);
			string errorMessage = machineResult.Error?.Message ?? machine.Annotation;

			bool isPreExcludedOrDuplicate = errorCode == ResolverExcludedDuplicateError || errorCode == ResolverPreExcludedDuplicateError;

			var machineModel = ResultAdapter<ScanResult, TMachineResult, TPersistModel>.MapMachine(machine, isPreExcludedOrDuplicate);
			var scanMachineModel = _persistModel.AddScanMachine(resultDocument, scan, machineModel, machineResult.Ended, isAgent, errorCode, errorMessage);
			scanMachineModel.MachineType = (MELRERO.Data.Protect.Machines.MachineType)machine.MachineType;
			scanMachineModel.ServerType = machineResult.ServerTypeMask;

			var extendedProperties = machineResult.ExtendedProperties;

			if (extendedProperties != null)
			{
				MapExtendedProperties(scanMachineModel, extendedProperties);
			}

			return scanMachineModel;
		}
	}
}
