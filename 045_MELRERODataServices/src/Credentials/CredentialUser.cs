/*
 * Wraps a non-empty subject key identifier string as a user value compared with ordinal,
 * case-sensitive equality, and converts it to bytes through the FromHexString extension for the
 * database filters and accessors built from it.
 */
using System;
using MELRERO.Core;

namespace MELRERO.Data.Services.Credentials
{
	public sealed class CredentialUser : IEquatable<CredentialUser>
	{
		private readonly string _subjectKeyIdentifier;

		public CredentialUser(string subjectKeyIdentifier)
		{
			Argument.NotNullOrEmpty(subjectKeyIdentifier, "subjectKeyIdentifier");

			_subjectKeyIdentifier = subjectKeyIdentifier;
		}

		public string SubjectKeyIdentifier
		{
			get
			{
				return _subjectKeyIdentifier;
			}
		}

		public static bool operator ==(CredentialUser left, CredentialUser right)
		{
			if (left is null)
			{
				return right is null;
			}

			return left.Equals(right);
		}

		public static bool operator !=(CredentialUser left, CredentialUser right)
		{
			return !(left == right);
		}

		public byte[] ToByteArray()
		{
			return ToSubjectKeyIdentifierByteArray(_subjectKeyIdentifier);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as CredentialUser);
		}

		public override int GetHashCode()
		{
			return StringComparer.Ordinal.GetHashCode(_subjectKeyIdentifier);
		}

		public bool Equals(CredentialUser other)
		{
			if (other is null)
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			// Ordinal here means users "AB" and "ab" differ, although CredentialUsageKey matches
			// the same two identifiers as equal because it ignores case.
			return _subjectKeyIdentifier.Equals(other._subjectKeyIdentifier, StringComparison.Ordinal);
		}

		/// <summary>
		/// Internal static so the same conversion can be applied to a bare identifier string
		/// without building a CredentialUser.
		/// </summary>
		internal static byte[] ToSubjectKeyIdentifierByteArray(string subjectKeyIdentifier)
		{
			return subjectKeyIdentifier.FromHexString();
		}
	}
}
