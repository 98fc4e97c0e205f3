/*
 * Bundles the options for one patch scan: common scan options, general, filtering and tracing
 * options, and an optional cap on patch operations. The four option objects must be non-null,
 * while the cap may be null.
 */
using System.Runtime.Serialization;
using MELRERO.Core;

namespace MELRERO.Engines.Client.Patch
{
	[DataContract]
	public sealed class PatchScanCommand
	{
		public PatchScanCommand ( CommonScanOptions commonScanOptions, PatchGeneralOptions generalOptions, PatchFilteringOptions filteringOptions,
			PatchTracingOptions tracingOptions, int? maxPatchOperationCount )
		{
			Argument.NotNull ( commonScanOptions, "commonScanOptions" );
			Argument.NotNull ( generalOptions, "generalOptions" );
			Argument.NotNull ( filteringOptions, "filteringOptions" );
			Argument.NotNull ( tracingOptions, "tracingOptions" );

			// A null cap skips the check entirely, and only a supplied value goes through
			// Argument.Positive. For example, a cap of 5 is checked, while a null cap is stored as
			// null.
			if ( maxPatchOperationCount.HasValue )
				Argument.Positive ( maxPatchOperationCount.Value, "maxPatchOperationCount" );

			_commonScanOptions = commonScanOptions;
			_generalOptions = generalOptions;
			_filteringOptions = filteringOptions;
			_tracingOptions = tracingOptions;
			_maxPatchOperationCount = maxPatchOperationCount;
		}

		public CommonScanOptions CommonScanOptions
		{ get { return _commonScanOptions; } }

		public PatchFilteringOptions FilteringOptions
		{ get { return _filteringOptions; } }

		public PatchGeneralOptions GeneralOptions
		{ get { return _generalOptions; } }

		public int? MaxPatchOperationCount
		{ get { return _maxPatchOperationCount; } }

		public PatchTracingOptions TracingOptions
		{ get { return _tracingOptions; } }

		/// <summary>
		/// The fields are data members, so a deserialized command keeps whatever was written and
		/// does not pass through these constructor checks.
		/// </summary>
		[DataMember]
		private readonly CommonScanOptions _commonScanOptions;
		[DataMember]
		private readonly PatchFilteringOptions _filteringOptions;
		[DataMember]
		private readonly PatchGeneralOptions _generalOptions;
		[DataMember]
		private readonly int? _maxPatchOperationCount;
		[DataMember]
		private readonly PatchTracingOptions _tracingOptions;
	}
}
