/*
 * Identifies the owner of a credential as a pair of Windows security identifiers, one for the user
 * and one for the machine, and gives the pair value semantics: two owners are equal when both
 * identifiers match, the hash combines both with XOR, and the text form is user@machine.
 */
using System;
using System.Globalization;
using System.Security.Principal;
using MELRERO.Core;

namespace MELRERO.Data.Services.Credentials
{
	public sealed class CredentialOwner : IEquatable<CredentialOwner>
	{
		private readonly SecurityIdentifier _machine;
		private readonly SecurityIdentifier _user;

		public CredentialOwner(SecurityIdentifier user, SecurityIdentifier machine)
		{
			Argument.NotNull(user, "user");
			Argument.NotNull(machine, "machine");

			_user = user;
			_machine = machine;
		}

		public SecurityIdentifier Machine
		{
			get
			{
				return _machine;
			}
		}

		public SecurityIdentifier User
		{
			get
			{
				return _user;
			}
		}

		/// <summary>
		/// Handles a null left side here so that null == null is true and null == owner is false,
		/// without calling Equals on a null reference.
		/// </summary>
		public static bool operator ==(CredentialOwner left, CredentialOwner right)
		{
			if (left is null)
			{
				return right is null;
			}

			return left.Equals(right);
		}

		public static bool operator !=(CredentialOwner left, CredentialOwner right)
		{
			return !(left == right);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as CredentialOwner);
		}

		public override int GetHashCode()
		{
			return _user.GetHashCode() ^ _machine.GetHashCode();
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "{0}@{1}", _user, _machine);
		}

		public bool Equals(CredentialOwner other)
		{
			if (other is null)
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			return _user == other._user
			       && _machine == other._machine;
		}
	}
}
