/*
 * Pairs a patch uid with an optional language id as an immutable value that can serve as a lookup
 * or set key. Two instances are equal only when the uid matches and both language ids are equal,
 * where two nulls count as equal.
 */
using System;

using MELRERO.Core;

namespace MELRERO.Data.Protect.Patches
{
	/// <summary>Represents a cultureId for a specific patch uid.</summary>
	public sealed class PatchUidCultureId : IEquatable<PatchUidCultureId>
	{
		private readonly int? _languageId;
		private readonly Guid _patchUid;

		public PatchUidCultureId(Guid patchUid, int? languageId)
		{
			Argument.NotEmpty(patchUid, nameof(patchUid));

			_patchUid = patchUid;
			_languageId = languageId;
		}

		public int? LanguageId => _languageId;

		public Guid PatchUid => _patchUid;

		public override bool Equals(object obj)
		{
			return Equals(obj as PatchUidCultureId);
		}

		public override int GetHashCode()
		{
			// A null language id contributes 0 to the hash, so it hashes exactly like the uid
			// alone.
			return _patchUid.GetHashCode() ^ (_languageId?.GetHashCode() ?? 0);
		}

		public bool Equals(PatchUidCultureId other)
		{
			// There is no operator overload, so this is a reference check that short-circuits
			// comparing an instance with itself.
			if (this == other)
				return true;

			if (other == null)
				return false;

			return _patchUid.Equals(other._patchUid) && Nullable.Equals(_languageId, other._languageId);
		}
	}
}
