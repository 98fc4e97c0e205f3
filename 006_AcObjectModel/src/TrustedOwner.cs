/*
 * Describes one trusted owner as an account name, a Sid string and free-text notes, and
 * round-trips them through the hierarchy serializer under account_name, sid and notes. Public
 * constructors take the account name and, optionally, the Sid. Equals and GetHashCode cover all
 * three strings, so TrustedOwnershipSettings can compare owner lists by content.
 */
using System;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    public class TrustedOwner : ISerializableHierarchy
    {
        /// <summary>
        /// Notes starts empty rather than null, while AccountName and Sid stay null unless a
        /// constructor or setter fills them.
        /// </summary>
        public string Notes { get; set; } = "";


        /// <summary>
        /// Available only inside this assembly; it leaves AccountName and Sid null.
        /// </summary>
        internal TrustedOwner()
        {
        }

        public TrustedOwner(string accountName)
        {
            AccountName = accountName;
        }

        /// <summary>
        /// Both values are stored as given, with no format check on the Sid.
        /// </summary>
        public TrustedOwner(string accountName, string sid)
        {
            AccountName = accountName;
            Sid = sid;
        }
        
        public void Serialize(IHierarchySerializer serializer)
        {
            DoSerialize(serializer);
        }
        
        public void Deserialize(IHierarchyDeserializer deserializer)
        {
            DoDeserialize(deserializer);
        }
        
        protected virtual string DoGetEditorTypeName()
        {
            return "trusted_owner";
        }
        
        public string EditorTypeName
        {
            get { return DoGetEditorTypeName(); }
        }
        
        public string AccountName { get; set; }

        public string Sid { get; set; }
        
        protected virtual void DoSerialize(IHierarchySerializer serializer)
        {
            serializer.Write("account_name", AccountName);
            serializer.Write("sid", Sid);
            serializer.Write("notes", Notes);
        }
        
        protected virtual void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            // AccountName and Sid are read with ReadStringWithoutDefault and Notes with
            // ReadString; all three are reassigned, replacing any constructor values.
            AccountName = deserializer.ReadStringWithoutDefault("account_name");
            Sid = deserializer.ReadStringWithoutDefault("sid");
            Notes = deserializer.ReadString("notes");
        }
        
        public override bool Equals(Object obj)
        {
            TrustedOwner other = obj as TrustedOwner;
            if (other == null)
            {
                return false;
            }
            
            if (GetType() != other.GetType())
            {
                return false;
            }
            
            // Two nulls count as equal; otherwise the ordinal, case-sensitive string.Equals
            // applies, so names that differ only in letter case make unequal owners.
            if ((AccountName == null) != (other.AccountName == null))
            {
                return false;
            }
            
            if (AccountName != null && !AccountName.Equals(other.AccountName))
            {
                return false;
            }
            
            if ((Sid == null) != (other.Sid == null))
            {
                return false;
            }
            
            if (Sid != null && !Sid.Equals(other.Sid))
            {
                return false;
            }
            
            if ((Notes == null) != (other.Notes == null))
            {
                return false;
            }
            
            if (Notes != null && !Notes.Equals(other.Notes))
            {
                return false;
            }
            
            return true;
        }
        
        public override int GetHashCode()
        {
            return new {
                AccountName,
                Sid,
                Notes }.GetHashCode();
        }
        
        public override String ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
