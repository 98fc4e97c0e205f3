/*
 * Pairs a scan machine id with a packager patch for the PackagerPatches list of PatchOptions. Only
 * the patch is checked for null; any int id, including zero or a negative value, is stored.
 */
using System.Runtime.Serialization;
using MELRERO.Core;
using MELRERO.Deployment.Packaging;

namespace MELRERO.Engines.Client.Deployment
{
	[DataContract]
	public sealed class PackagerPatchScanMachine
	{
		public PackagerPatchScanMachine ( int scanMachineId, PackagerPatch packagerPatch )
		{
			Argument.NotNull ( packagerPatch, "packagerPatch" );

			_scanMachineId = scanMachineId;
			_packagerPatch = packagerPatch;
		}

		public PackagerPatch Patch
		{ get { return _packagerPatch; } }

		public int ScanMachineId
		{ get { return _scanMachineId; } }

		[DataMember]
		private readonly PackagerPatch _packagerPatch;
		[DataMember]
		private readonly int _scanMachineId;
	}
}
