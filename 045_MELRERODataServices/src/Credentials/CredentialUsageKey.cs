/*
 * Builds a value key for one credential usage from a user's subject key identifier, a usage type
 * and an entity id whose runtime type depends on which factory overload was used. The factories
 * turn each supported id into a stored object: security identifiers through ToBinaryForm, enum ids
 * as int, Guids and ints as given, and a usage record's own id unchanged. Equality and hashing go
 * through the internal static helpers, which compare the identifier ignoring case and compare
 * entity ids by content.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using MELRERO.Core;
using MELRERO.Core.Win32;

namespace MELRERO.Data.Services.Credentials
{
	public sealed class CredentialUsageKey : IEquatable<CredentialUsageKey>
	{
		/// <summary>
		/// Held as object because its type varies by overload; EntityIdEquals and
		/// EntityIdGetHashCode decide how two of them compare.
		/// </summary>
		private readonly object _entityId;
		private readonly UserCredentialUsageType _usageType;
		private readonly CredentialUser _user;

		private CredentialUsageKey(CredentialUser user, UserCredentialUsageType usageType, object entityId)
		{
			_user = user;
			_usageType = usageType;
			_entityId = entityId;
		}

		public object EntityId
		{
			get
			{
				return _entityId;
			}
		}

		public UserCredentialUsageType UsageType
		{
			get
			{
				return _usageType;
			}
		}

		public CredentialUser User
		{
			get
			{
				return _user;
			}
		}

		public static CredentialUsageKey Create(CredentialUser user, UserCredentialUsageType usageType, SecurityIdentifier entityId)
		{
			Argument.NotNull(user, "user");
			Argument.NotNull(entityId, "entityId");

			return new CredentialUsageKey(user, usageType, entityId.ToBinaryForm());
		}

		public static CredentialUsageKey Create(CredentialUser user, UserCredentialUsageType usageType, int entityId)
		{
			Argument.NotNull(user, "user");

			return new CredentialUsageKey(user, usageType, entityId);
		}

		public static CredentialUsageKey Create(CredentialUser user, UserCredentialUsageType usageType, UserCredentialUsageType entityId)
		{
			Argument.NotNull(user, "user");

			return new CredentialUsageKey(user, usageType, (int) entityId);
		}

		public static CredentialUsageKey Create(UserCredentialUsage usage)
		{
			Argument.NotNull(usage, "usage");

			return new CredentialUsageKey(new CredentialUser(usage.SubjectKeyIdentifier), usage.UsageType, usage.EntityId);
		}

		/// <summary>
		/// Uses the usage type itself as the entity id, so Create(user, t) equals Create(user, t,
		/// t), because both store (int)t.
		/// </summary>
		public static CredentialUsageKey Create(CredentialUser user, UserCredentialUsageType usageType)
		{
			Argument.NotNull(user, "user");

			return new CredentialUsageKey(user, usageType, (int) usageType);
		}

		public static CredentialUsageKey Create(CredentialUser user, UserCredentialUsageType usageType, Guid entityId)
		{
			Argument.NotNull(user, "user");

			return new CredentialUsageKey(user, usageType, entityId);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as CredentialUsageKey);
		}

		public override int GetHashCode()
		{
			return CalculateHashCode(_usageType, _user.SubjectKeyIdentifier, _entityId);
		}

		public bool Equals(CredentialUsageKey other)
		{
			if (other == null)
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			return CompareKeyPieces(_usageType, User.SubjectKeyIdentifier, EntityId, other._usageType, other.User.SubjectKeyIdentifier, other.EntityId);
		}

		/// <summary>
		/// Combines the three parts with XOR; the identifier hash ignores case so it stays in line
		/// with CompareKeyPieces, where "AB" and "ab" match.
		/// </summary>
		internal static int CalculateHashCode(UserCredentialUsageType usageType, string subjectKeyIdentifier, object entityId)
		{
			return usageType.GetHashCode()
			       ^ StringComparer.OrdinalIgnoreCase.GetHashCode(subjectKeyIdentifier)
			       ^ EntityIdGetHashCode(entityId);
		}

		/// <summary>
		/// Takes the pieces as separate values so key comparison can be applied without building
		/// CredentialUsageKey instances; the usage type must match exactly.
		/// </summary>
		internal static bool CompareKeyPieces(UserCredentialUsageType firstUsageType, string firstSubjectKeyIdentifier, object firstEntityId,
			UserCredentialUsageType secondUsageType, string secondSubjectKeyIdentifier, object secondEntityId)
		{
			return firstUsageType == secondUsageType
			       && firstSubjectKeyIdentifier.Equals(secondSubjectKeyIdentifier, StringComparison.OrdinalIgnoreCase)
			       && EntityIdEquals(firstEntityId, secondEntityId);
		}

		private static int? AsInteger(object entityId)
		{
			if (entityId is int)
			{
				return (int) entityId;
			}
			if (entityId is byte)
			{
				return (byte) entityId;
			}
			return null;
		}

		/// <summary>
		/// Compares in stages: the same reference or both null, then byte arrays by content, then
		/// int or byte by numeric value, so a byte 5 equals an int 5, and last the value's own
		/// Equals, as for Guids. A byte array never equals a non-array, and a null first id equals
		/// only null.
		/// </summary>
		private static bool EntityIdEquals(object entityIdX, object entityIdY)
		{
			if (entityIdX == entityIdY)
			{
				return true;
			}

			var entityIdXBytes = entityIdX as byte[];
			if (entityIdXBytes != null)
			{
				var entityIdYBytes = entityIdY as byte[];

				return entityIdYBytes != null && entityIdXBytes.SequenceEqual(entityIdYBytes);
			}

			var entityIdXInteger = AsInteger(entityIdX);
			if (entityIdXInteger != null)
			{
				var entityIdYInteger = AsInteger(entityIdY);
				if (entityIdYInteger != null)
				{
					return entityIdXInteger.Value.Equals(entityIdYInteger.Value);
				}
				return false;
			}

			return entityIdX != null && entityIdX.Equals(entityIdY);
		}

		/// <summary>
		/// Arrays are hashed structurally, so two arrays with the same bytes, which EntityIdEquals
		/// treats as equal, give the same hash.
		/// </summary>
		private static int EntityIdGetHashCode(object entityId)
		{
			var entityIdBytes = entityId as byte[];
			if (entityIdBytes != null)
			{
				return ((IStructuralEquatable) entityIdBytes).GetHashCode(EqualityComparer<byte>.Default);
			}

			return entityId.GetHashCode();
		}
	}
}
