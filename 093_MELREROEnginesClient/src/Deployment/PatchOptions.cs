/*
 * Holds what is to be installed in a deployment: custom action parameters, custom patch file
 * names, packager patches paired with their scan machines, and a distribution server
 * configuration. The three sequences are checked for null and copied to arrays at construction,
 * and empty sequences are accepted.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using MELRERO.Core;
using MELRERO.Deployment.Packaging;

namespace MELRERO.Engines.Client.Deployment
{
	[DataContract]
	public sealed class PatchOptions
	{
		public PatchOptions ( IEnumerable<CustomActionParameter> customActionParameters, IEnumerable<string> customPatchFileNames,
			DistributionServerConfiguration distributionServerConfiguration, IEnumerable<PackagerPatchScanMachine> packagerPatches )
		{
			Argument.NotNull ( customActionParameters, "customActionParameters" );
			Argument.NotNull ( customPatchFileNames, "customPatchFileNames" );
			Argument.NotNull ( packagerPatches, "packagerPatches" );

			// Each ToArray takes a snapshot of its sequence, so the read-only list properties
			// return these arrays rather than the caller's collections.
			_customActionParameters = customActionParameters.ToArray ();
			_customPatchFileNames = customPatchFileNames.ToArray ();
			// The distribution server configuration has no check and may be null, unlike the three
			// lists beside it.
			_distributionServerConfiguration = distributionServerConfiguration;
			_packagerPatches = packagerPatches.ToArray ();
		}

		public IReadOnlyList<CustomActionParameter> CustomActionParameters
		{ get { return _customActionParameters; } }

		public IReadOnlyList<string> CustomPatchFileNames
		{ get { return _customPatchFileNames; } }

		public DistributionServerConfiguration DistributionServerConfiguration
		{ get { return _distributionServerConfiguration; } }

		public IReadOnlyList<PackagerPatchScanMachine> PackagerPatches
		{ get { return _packagerPatches; } }

		[DataMember]
		private readonly CustomActionParameter[] _customActionParameters;
		[DataMember]
		private readonly string[] _customPatchFileNames;
		[DataMember]
		private readonly DistributionServerConfiguration _distributionServerConfiguration;
		[DataMember]
		private readonly PackagerPatchScanMachine[] _packagerPatches;
	}
}
