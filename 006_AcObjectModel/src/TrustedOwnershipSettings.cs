/*
 * Holds the switch for trusted ownership, the choice to change a file's owner on overwrite or
 * rename, and an ordered list of TrustedOwner entries, and round-trips them through the hierarchy
 * serializer. Equals compares the list element by element with TrustedOwner.Equals, so settings
 * with separately built but identical owner lists match.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    public class TrustedOwnershipSettings : ISerializableHierarchy
    {
        /// <summary>
        /// Both switches start true and the list starts empty, so two new instances compare equal.
        /// </summary>
        public bool Enabled { get; set; } = true;

        public bool ChangeFileOwnershipOnOverwriteOrRename { get; set; } = true;

        public List<TrustedOwner> TrustedOwners { get; set; } = new List<TrustedOwner>();


        public TrustedOwnershipSettings()
        {
        }
        
        public void Serialize(IHierarchySerializer serializer)
        {
            DoSerialize(serializer);
        }
        
        public void Deserialize(IHierarchyDeserializer deserializer)
        {
            DoDeserialize(deserializer);
        }
        
        /// <summary>
        /// A subclass can override this to report a different name through EditorTypeName.
        /// </summary>
        protected virtual string DoGetEditorTypeName()
        {
            return "trusted_ownership_settings";
        }
        
        public string EditorTypeName
        {
            get { return DoGetEditorTypeName(); }
        }
        
        protected virtual void DoSerialize(IHierarchySerializer serializer)
        {
            serializer.Write("enabled", Enabled);
            serializer.Write("change_file_ownership_on_overwrite_or_rename", ChangeFileOwnershipOnOverwriteOrRename);
            // The list is written under the singular key trusted_owner, and DoDeserialize reads it
            // back from that same key.
            serializer.Write("trusted_owner", TrustedOwners);
        }
        
        protected virtual void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            Enabled = deserializer.ReadBool("enabled");
            ChangeFileOwnershipOnOverwriteOrRename = deserializer.ReadBool("change_file_ownership_on_overwrite_or_rename");
            // Cast converts items as ToList enumerates them, so an item that is not a TrustedOwner
            // throws InvalidCastException; the new list replaces the old one.
            TrustedOwners = deserializer.ReadArray("trusted_owner", "AcObjectModel").Cast<TrustedOwner>().ToList();
        }
        
        public override bool Equals(Object obj)
        {
            TrustedOwnershipSettings other = obj as TrustedOwnershipSettings;
            if (other == null)
            {
                return false;
            }
            
            if (GetType() != other.GetType())
            {
                return false;
            }
            
            if (!Enabled.Equals(other.Enabled))
            {
                return false;
            }
            
            if (!ChangeFileOwnershipOnOverwriteOrRename.Equals(other.ChangeFileOwnershipOnOverwriteOrRename))
            {
                return false;
            }
            
            // Two null lists count as equal; otherwise order matters, so owners [a, b] and [b, a]
            // make unequal settings.
            if ((TrustedOwners == null) != (other.TrustedOwners == null))
            {
                return false;
            }
            
            if (TrustedOwners != null && !TrustedOwners.SequenceEqual(other.TrustedOwners))
            {
                return false;
            }
            
            return true;
        }
        
        /// <summary>
        /// TrustedOwners is hashed by content in order, so equal settings with separate lists
        /// hash equally.
        /// </summary>
        public override int GetHashCode()
        {
            return new {
                Enabled,
                ChangeFileOwnershipOnOverwriteOrRename,
                TrustedOwners = TrustedOwners.SequenceHash() }.GetHashCode();
        }
        
        public override String ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
