/*
 * Adds an account name and a SID to the content carried by the RuleSet base, under the tag
 * "group_rule_set". Each override calls the base version first, so the base content is written,
 * read, compared and hashed before the two strings.
 */
using System;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    public class GroupRuleSet : RuleSet
    {
        internal GroupRuleSet ()
        {
        }

        /// <summary>
        /// Sid stays null here. Equals treats two null Sids as equal, so two objects built with the
        /// same name match.
        /// </summary>
        public GroupRuleSet (string accountName)
        {
            AccountName = accountName;
        }

        public GroupRuleSet (string accountName, string sid)
        {
            AccountName = accountName;
            Sid = sid;
        }

        protected override string DoGetEditorTypeName ()
        {
            return "group_rule_set";
        }

        public string AccountName { get; set; }
        public string Sid { get; set; }

        protected override void DoSerialize (IHierarchySerializer serializer)
        {
            base.DoSerialize(serializer);
            // These keys must match the reads in DoDeserialize for a serialized object to come
            // back with the same strings.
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
            GroupRuleSet other = obj as GroupRuleSet;
            if (other == null)
            {
                return false;
            }
            // Rejects instances of classes derived from GroupRuleSet, which the as cast alone
            // would let through.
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
            // String.Equals is ordinal and case-sensitive, so "Admins" and "admins" differ.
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
            // Folds in the base hash to match the base.Equals check above, so objects equal under
            // Equals also hash equally.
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
