/*
 * Identifies a patch by bulletin id, KB, replaced-by bulletin id and patch name, all compared
 * case-insensitively, so it can serve as a dictionary or set key. The key is immutable. Its hash
 * is computed once in the constructor from the same four ordinal-ignore-case values that Equals
 * compares, so keys that are equal always hash alike.
 */
using System;

using MELRERO.Core;

namespace MELRERO.UI.Controllers.Patches
{
	public sealed class PatchCompositeKey : IEquatable<PatchCompositeKey>
	{
		private readonly string _bulletinId;
		private readonly int _hashCode;
		private readonly string _kb;
		private readonly string _patchName;

		private readonly string _replacedByBulletinId;

		internal PatchCompositeKey(string bulletinId, string kb, string replacedByBulletinId, string patchName)
		{
			Argument.NotNull(bulletinId, "bulletinId");
			Argument.NotNull(kb, "kb");

			_bulletinId = bulletinId;
			_kb = kb;
			// Null optional parts become empty, so a null and an empty replaced-by id compare
			// equal and hash the same.
			_replacedByBulletinId = replacedByBulletinId ?? String.Empty;
			_patchName = patchName ?? String.Empty;

			// XOR makes the hash ignore which field holds a value, so swapped values collide;
			// Equals still compares the fields one by one.
			_hashCode = StringComparer.OrdinalIgnoreCase.GetHashCode(bulletinId) ^
						StringComparer.OrdinalIgnoreCase.GetHashCode(kb) ^
						StringComparer.OrdinalIgnoreCase.GetHashCode(_replacedByBulletinId) ^
						StringComparer.OrdinalIgnoreCase.GetHashCode(_patchName);
		}

		internal string BulletinId
		{
			get
			{
				return _bulletinId;
			}
		}

		internal string KB
		{
			get
			{
				return _kb;
			}
		}

		public string PatchName
		{
			get
			{
				return _patchName;
			}
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as PatchCompositeKey);
		}

		public override int GetHashCode()
		{
			return _hashCode;
		}

		public bool Equals(PatchCompositeKey other)
		{
			if(ReferenceEquals(this, other))
				return true;

			if(ReferenceEquals(other, null))
				return false;

			// The replaced-by id has no accessor but still takes part in equality.
			return
				String.Equals(_bulletinId, other._bulletinId, StringComparison.OrdinalIgnoreCase) &&
				String.Equals(_kb, other._kb, StringComparison.OrdinalIgnoreCase) &&
				String.Equals(_replacedByBulletinId, other._replacedByBulletinId, StringComparison.OrdinalIgnoreCase) &&
				String.Equals(_patchName, other._patchName, StringComparison.OrdinalIgnoreCase);
		}
	}
}
