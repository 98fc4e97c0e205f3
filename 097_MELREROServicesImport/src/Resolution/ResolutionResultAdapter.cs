/*
 * Turns resolution results into entries of a shared ResolutionResultBatch persistence model.
 * MapTopLevelResult builds one ScanResult from a result envelope and its console identity.
 * MapResolutionEntityResult then attaches each resolution DTO to that ScanResult through the
 * _persistModel that the base class holds, so the top-level result has to be mapped first.
 * ResolutionResultImportBatch is the factory that creates the empty batch model and an adapter
 * bound to it, and it carries the maximum batch size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using MELRERO.Core;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Resolution;
using MELRERO.Data.Protect.Results;
using MELRERO.Engines;
using MELRERO.Engines.ResultEntities;
using MELRERO.Services.Import.BatchImporter;

namespace MELRERO.Services.Import.Resolution
{
	internal sealed class ResolutionResultAdapter : ResultAdapter<ScanResult, ResolutionResultDto, ResolutionResultBatch>
	{
		public ResolutionResultAdapter(ResolutionResultBatch resultBatch) : base(resultBatch)
		{
		}

		/// <summary>
		/// The three optional values come from ExtendedProperties by exact ordinal name. A missing
		/// list or missing property gives null for the two names and InvalidType for the filter
		/// type. The DTO code is cast straight to the persistence enum, so the two enums must share
		/// numeric values.
		/// </summary>
		internal override void MapResolutionEntityResult(Site originatorSite, ResolutionResultDto resolutionResultDto, ScanResult topLevelResult)
		{
			Argument.NotNull(resolutionResultDto, "resolutionResultDto");
			Argument.NotNull(topLevelResult, "topLevelResult");

			var resolutionResult = new ResolutionResult(resolutionResultDto.Id,
				resolutionResultDto.Ended,
				GetOptionalPropertyString(resolutionResultDto.ExtendedProperties, "DiscoveryFilterName"),
				GetOptionalDiscoveryFilter(resolutionResultDto.ExtendedProperties, "DiscoveryFilterType"),
				GetOptionalPropertyString(resolutionResultDto.ExtendedProperties, "MachineGroupName")) {
					Code = (MELRERO.Data.Protect.Resolution.ResolutionResultCode)resolutionResultDto.Code,
					NativeCode = resolutionResultDto.NativeCode,
					Message = resolutionResultDto.Message
				};
			// The audit document is keyed by the same Id as the resolution result, and it is
			// stored together with the parent ScanResult.
			_persistModel.AddResolutionResult(ResolutionResultBatch.CreateResultDocumentAudit(resolutionResultDto.Id), topLevelResult, resolutionResult);
		}

		internal override ScanResult MapTopLevelResult(Result<ResolutionResultDto> result, ConsoleIdentity console)
		{
			Argument.NotNull(result, "result");
			Argument.NotNull(console, "console");

			// When Started is null, Ended is used as the start as well, so a result with no start
			// time gets a span where start equals end.
			var scanResult = new ScanResult(result.Id, result.Ended, result.FriendlyName, result.OperationSource, result.Started ?? result.Ended, MapEngineIdToScanType(result.EngineId), console.Id) {
				DataDate = result.DataDate,
				DataVersion = result.DataVersion,
				EngineVersion = result.EngineVersion,
				ScanUser = result.OriginatorSite.ContextUser
			};

			// If ExtendedProperties is null, or it has no ContextUserSid entry, UserSid stays
			// unset. If the entry exists, its value must be a string in SID form, because the
			// SecurityIdentifier constructor parses it. When there are several entries with that
			// name, the first one wins.
			var sid = result.OriginatorSite.ExtendedProperties?.FirstOrDefault((ExtendedProperty prop) => prop.Name == "ContextUserSid");
			if (sid != null)
				scanResult.UserSid = new SecurityIdentifier((string)sid.Value);

			// A completion record is added only when the envelope states how many results to
			// expect.
			if (result.ExpectedResultCount != null)
				_persistModel.AddCompletion(scanResult, result.ExpectedResultCount.Value);

			return scanResult;
		}

		/// <summary>
		/// The stored value is unboxed straight to DiscoveryFilterType, so it must already hold a
		/// boxed value of that enum or of its underlying type.
		/// </summary>
		private static DiscoveryFilterType GetOptionalDiscoveryFilter(IEnumerable<ExtendedProperty> extendedProperties, string propertyName)
		{
			if (extendedProperties == null)
				return DiscoveryFilterType.InvalidType;

			ExtendedProperty path = extendedProperties.FirstOrDefault((ExtendedProperty extendedProperty) => string.Equals(extendedProperty.Name, propertyName, StringComparison.Ordinal));
			if (path == null)
				return DiscoveryFilterType.InvalidType;

			return (DiscoveryFilterType)path.Value;
		}

		/// <summary>
		/// The name match is exact and ordinal, and the first match wins. A null list or an absent
		/// property returns null. A non-string value would make the cast fail.
		/// </summary>
		private static string GetOptionalPropertyString(IEnumerable<ExtendedProperty> extendedProperties, string propertyName)
		{
			var property = extendedProperties?.FirstOrDefault((ExtendedProperty extendedProperty) => string.Equals(extendedProperty.Name, propertyName, StringComparison.Ordinal));
			return (string)property?.Value;
		}
	}

	/// <summary>
	/// Supplies the batch size, the adapter and a fresh persistence model that the generic batch
	/// importer uses for resolution results.
	/// </summary>
	internal sealed class ResolutionResultImportBatch : ResultBatchBase<ResolutionResultBatch, ResolutionResultDto>
	{
		private readonly int _maxBatchSize;

		private ResolutionResultImportBatch(int batchSize)
		{
			_maxBatchSize = batchSize;
		}

		public override int MaxBatchSize
		{
			get { return _maxBatchSize; }
		}

		public override IResultAdapter<ResolutionResultDto> CreateAdapter(ResolutionResultBatch resultBatch)
		{
			return new ResolutionResultAdapter(resultBatch);
		}

		public override ResolutionResultBatch InitializePersistenceModel()
		{
			return new ResolutionResultBatch();
		}

		/// <summary>
		/// The constructor is private, so this is the only way to create a batch.
		/// </summary>
		internal static ResolutionResultImportBatch CreateBatch(int batchSize)
		{
			return new ResolutionResultImportBatch(batchSize);
		}
	}
}
