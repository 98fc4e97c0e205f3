/*
 * Adds an account name and a SID to RuleSet under the tag "user_rule_set". Each override runs the
 * base version first, then handles the two strings under the keys "account_name" and "sid".
 * Equality requires the same runtime type, equal base content and exactly equal strings.
 */
using System;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    public class UserRuleSet : RuleSet
    {
        internal UserRuleSet ()
        {
        }

        /// <summary>
        /// Sid is left null, so two objects built this way with the same name compare equal.
        /// </summary>
        public UserRuleSet (string accountName)
        {
            AccountName = accountName;
        }

        public UserRuleSet (string accountName, string sid)
        {
            AccountName = accountName;
            Sid = sid;
        }

        protected override string DoGetEditorTypeName ()
        {
            return "user_rule_set";
        }

        public string AccountName { get; set; }
        public string Sid { get; set; }

        protected override void DoSerialize (IHierarchySerializer serializer)
        {
			base.DoSerialize(serializer);
			// These keys must match the reads in DoDeserialize for a round trip to restore both
			// strings.
			serializer.Write("account_name", AccountName);
            serializer.Write("sid", Sid);

		}
		
        protected override void DoDeserialize (IHierarchyDeserializer deserializer)
        {
			base.DoDeserialize(deserializer);
			AccountName = deserializer.ReadStringWithoutDefault("account_name");
            Sid = deserializer.ReadStringWithoutDefault("sid");
		}

        public override bool Equals (object obj)
        {
            UserRuleSet other = obj as UserRuleSet;
            if (other == null)
            {
                return false;
            }
            // Rejects subclasses of UserRuleSet, which the as cast would let through.
            if (GetType() != other.GetType())
            {
                return false;
            }
            if (!base.Equals(obj))
            {
                return false;
            }
            if (AccountName == null != (other.AccountName == null))
            {
                return false;
            }
            // The comparison is ordinal and case-sensitive, so "User1" and "user1" are unequal.
            if (AccountName != null && !AccountName.Equals(other.AccountName))
            {
                return false;
            }
            if (Sid == null != (other.Sid == null))
            {
                return false;
            }
            if (Sid != null && !Sid.Equals(other.Sid))
            {
                return false;
            }
            return true;
		}

        public override int GetHashCode ()
        {
            // Includes the base hash, matching the base.Equals check, so objects that are equal
            // under Equals get equal hashes.
            return new
            {
                Base = base.GetHashCode(),
				AccountName,
                Sid,
			}.GetHashCode();
        }

        public override string ToString ()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
