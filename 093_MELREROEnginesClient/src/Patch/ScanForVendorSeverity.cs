/*
 * Pairs a patch type number with a vendor severity as a value that compares by content. Equals
 * matches on both fields, and GetHashCode XORs them so that equal pairs hash alike. The type must
 * pass the Nonnegative check.
 */
using System;
using System.Runtime.Serialization;
using MELRERO.Core;
using MELRERO.Engines.Policy.Capabilities.Patch;

namespace MELRERO.Engines.Client.Patch
{
	[DataContract]
	public sealed class ScanForVendorSeverity : IEquatable<ScanForVendorSeverity>
	{
		public ScanForVendorSeverity ( int patchType, PatchSeverity vendorSeverity )
		{
			Argument.Nonnegative ( patchType, "patchType" );

			_patchType = patchType;
			_vendorSeverity = vendorSeverity;
		}

		public PatchSeverity PatchSeverity
		{ get { return _vendorSeverity; } }

		public int PatchType
		{ get { return _patchType; } }

		public override bool Equals ( object obj )
		{
			return Equals ( obj as ScanForVendorSeverity );
		}

		public override int GetHashCode ()
		{
			// XOR can produce collisions: type 3 with a severity valued 1 and type 2 with a
			// severity valued 0 both hash to 2, and Equals then tells the two apart.
			return _patchType ^ ( int ) _vendorSeverity;
		}

		public bool Equals ( ScanForVendorSeverity other )
		{
			if ( other == this )
				return true;

			if ( other == null )
				return false;

			return other._patchType == _patchType && other._vendorSeverity == _vendorSeverity;
		}

		[DataMember]
		private readonly int _patchType;
		[DataMember]
		private readonly PatchSeverity _vendorSeverity;
	}
}
