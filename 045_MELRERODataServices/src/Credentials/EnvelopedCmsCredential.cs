/*
 * Holds an encrypted credential and its metadata. EnvelopedCmsCredential pairs a user name with
 * encrypted password bytes and compares by both, the bytes by content; EnvelopedCmsUserCredential
 * wraps one of these with a name, a non-empty Uid, an owner and the subject key identifiers of
 * users allowed to use it, and its identity is the Uid alone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;

namespace MELRERO.Data.Services.Credentials
{
	public sealed class EnvelopedCmsUserCredential : IEquatable<EnvelopedCmsUserCredential>
	{
		private readonly IReadOnlyCollection<string> _allowedUserSubjectKeyIdentifiers;
		private readonly EnvelopedCmsCredential _credential;
		private readonly string _name;
		private readonly CredentialOwner _owner;
		private readonly Guid _uid;

		public EnvelopedCmsUserCredential(string name, Guid uid, EnvelopedCmsCredential credential, CredentialOwner owner, IReadOnlyCollection<string> allowedUserSubjectKeyIdentifiers)
		{
			Argument.NotNullOrEmpty(name, "name");
			Argument.NotEmpty(uid, "uid");
			Argument.NotNull(credential, "credential");
			Argument.NotNull(owner, "owner");
			Argument.NotNullOrEmpty(allowedUserSubjectKeyIdentifiers, "allowedUserSubjectKeyIdentifiers");

			_name = name;
			_uid = uid;
			_credential = credential;
			_owner = owner;
			_allowedUserSubjectKeyIdentifiers = allowedUserSubjectKeyIdentifiers;
		}

		public IReadOnlyCollection<string> AllowedUserSubjectKeyIdentifiers
		{
			get
			{
				return _allowedUserSubjectKeyIdentifiers;
			}
		}

		public EnvelopedCmsCredential Credential
		{
			get
			{
				return _credential;
			}
		}

		public string Name
		{
			get
			{
				return _name;
			}
		}

		public CredentialOwner Owner
		{
			get
			{
				return _owner;
			}
		}

		public Guid Uid
		{
			get
			{
				return _uid;
			}
		}

		/// <summary>
		/// Read from the wrapped credential rather than stored separately.
		/// </summary>
		public string UserName
		{
			get
			{
				return _credential.UserName;
			}
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as EnvelopedCmsUserCredential);
		}

		public override int GetHashCode()
		{
			return _uid.GetHashCode();
		}

		/// <summary>
		/// Only the Uid is compared: two instances with the same Uid but different names, owners,
		/// credentials or allowed users are equal, matching GetHashCode, which also uses the Uid
		/// only.
		/// </summary>
		public bool Equals(EnvelopedCmsUserCredential other)
		{
			if (other == null)
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			return _uid == other._uid;
		}
	}

	public sealed class EnvelopedCmsCredential : IEquatable<EnvelopedCmsCredential>
	{
		private readonly byte[] _encryptedPassword;
		private readonly string _userName;

		public EnvelopedCmsCredential(string userName, byte[] encryptedPassword)
		{
			Argument.NotNullOrEmpty(userName, "userName");
			Argument.NotNullOrEmpty(encryptedPassword, "encryptedPassword");

			_userName = userName;
			_encryptedPassword = encryptedPassword;
		}

		public string UserName
		{
			get
			{
				return _userName;
			}
		}

		/// <summary>
		/// Returns the same array the constructor received, not a copy, so a change to its bytes
		/// also changes what Equals and GetHashCode see.
		/// </summary>
		public byte[] GetEncryptedPassword()
		{
			return _encryptedPassword;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as EnvelopedCmsCredential);
		}

		public override int GetHashCode()
		{
			// Hashes the bytes structurally, so two credentials with the same user name and equal
			// byte content, which Equals treats as equal, share a hash.
			return UserName.GetHashCode() ^ ((IStructuralEquatable) GetEncryptedPassword()).GetHashCode(EqualityComparer<byte>.Default);
		}

		public bool Equals(EnvelopedCmsCredential other)
		{
			if (other == null)
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			return UserName.Equals(other.UserName, StringComparison.Ordinal)
			       && GetEncryptedPassword().SequenceEqual(other.GetEncryptedPassword());
		}
	}
}
