/*
 * Collects ten lists of privileged items plus one optional SelfElevation object, and maps them to
 * and from a keyed hierarchy. Serialize and Deserialize forward to protected virtual hooks that
 * handle the ten lists in a fixed order, then self_elevation. Equals checks the members in that
 * same order, comparing lists element by element and SelfElevation through its own Equals, and
 * GetHashCode combines the same members. Each member appears in its property, DoSerialize,
 * DoDeserialize, Equals and GetHashCode, so adding or removing one means changing all five places.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    public class PrivilegeManagement : ISerializableHierarchy
    {
        /// <summary>
        /// Every list starts empty rather than null. A setter can still store null, and Equals
        /// handles that case.
        /// </summary>
        public List<PrivilegedFile> PrivilegedFiles { get; set; } = new List<PrivilegedFile>();
        public List<PrivilegedFileHash> PrivilegedFileHashes { get; set; } = new List<PrivilegedFileHash>();
        public List<PrivilegedFolder> PrivilegedFolders { get; set; } = new List<PrivilegedFolder>();
        public List<PrivilegedRuleItemCollectionReference> PrivilegedRuleItemCollectionReferences { get; set; } = new List<PrivilegedRuleItemCollectionReference>();
        public List<PrivilegedComponent> PrivilegedComponents { get; set; } = new List<PrivilegedComponent>();
        public List<PrivilegedUninstall> PrivilegedUninstalls { get; set; } = new List<PrivilegedUninstall>();
        public List<PrivilegedEventLog> PrivilegedEventLogs { get; set; } = new List<PrivilegedEventLog>();
        public List<PrivilegedService> PrivilegedServices { get; set; } = new List<PrivilegedService>();
        public List<PrivilegedProcessTerminationByFile> PrivilegedProcessTerminationByFiles { get; set; } = new List<PrivilegedProcessTerminationByFile>();
        public List<PrivilegedProcessTerminationByFolder> PrivilegedProcessTerminationByFolders { get; set; } = new List<PrivilegedProcessTerminationByFolder>();

        public PrivilegeManagement()
        {
        }

        public void Serialize (IHierarchySerializer serializer)
        {
            DoSerialize(serializer);
        }

        public void Deserialize (IHierarchyDeserializer deserializer)
        {
            DoDeserialize(deserializer);
        }

        /// <summary>
        /// This virtual tag lets a subclass report its own type name through EditorTypeName.
        /// </summary>
        protected virtual string DoGetEditorTypeName ()
        {
            return "privilege_management";
        }

        public string EditorTypeName
        {
            get
            {
                return DoGetEditorTypeName();
            }
        }
        /// <summary>
        /// Unlike the lists, this starts as null. It stays null until it is assigned or read back
        /// by DoDeserialize.
        /// </summary>
        public SelfElevation SelfElevation { get; set; }

        /// <summary>
        /// The key strings form the contract with DoDeserialize, where each key written here has a
        /// matching read. Renaming one side alone stops that member from round-tripping.
        /// </summary>
        protected virtual void DoSerialize (IHierarchySerializer serializer)
        {
            serializer.Write("privileged_file", PrivilegedFiles);
            serializer.Write("privileged_file_hash", PrivilegedFileHashes);
            serializer.Write("privileged_folder", PrivilegedFolders);
            serializer.Write("privileged_rule_item_collection_reference", PrivilegedRuleItemCollectionReferences);
            serializer.Write("privileged_component", PrivilegedComponents);
            serializer.Write("privileged_uninstall", PrivilegedUninstalls);
            serializer.Write("privileged_event_log", PrivilegedEventLogs);
            serializer.Write("privileged_service", PrivilegedServices);
            serializer.Write("privileged_process_termination_by_file", PrivilegedProcessTerminationByFiles);
            serializer.Write("privileged_process_termination_by_folder", PrivilegedProcessTerminationByFolders);
            // SelfElevation is written even while it is null. What the serializer emits for a null
            // object is decided by the serializer.
            serializer.Write("self_elevation", this.SelfElevation);
        }

        protected virtual void DoDeserialize (IHierarchyDeserializer deserializer)
        {
            // Each list property is replaced by a new List built from the array read for its key.
            // Cast throws InvalidCastException at the first element of the wrong type. Because the
            // assignments run in order, lists assigned before the failure keep their new contents,
            // and later ones keep their old contents.
            PrivilegedFiles = deserializer.ReadArray("privileged_file", "AcObjectModel").Cast<PrivilegedFile>().ToList();
            PrivilegedFileHashes = deserializer.ReadArray("privileged_file_hash", "AcObjectModel").Cast<PrivilegedFileHash>().ToList();
            PrivilegedFolders = deserializer.ReadArray("privileged_folder", "AcObjectModel").Cast<PrivilegedFolder>().ToList();
            PrivilegedRuleItemCollectionReferences = deserializer.ReadArray("privileged_rule_item_collection_reference", "AcObjectModel").Cast<PrivilegedRuleItemCollectionReference>().ToList();
            PrivilegedComponents = deserializer.ReadArray("privileged_component", "AcObjectModel").Cast<PrivilegedComponent>().ToList();
            PrivilegedUninstalls = deserializer.ReadArray("privileged_uninstall", "AcObjectModel").Cast<PrivilegedUninstall>().ToList();
            PrivilegedEventLogs = deserializer.ReadArray("privileged_event_log", "AcObjectModel").Cast<PrivilegedEventLog>().ToList();
            PrivilegedServices = deserializer.ReadArray("privileged_service", "AcObjectModel").Cast<PrivilegedService>().ToList();
            PrivilegedProcessTerminationByFiles = deserializer.ReadArray("privileged_process_termination_by_file", "AcObjectModel").Cast<PrivilegedProcessTerminationByFile>().ToList();
            PrivilegedProcessTerminationByFolders = deserializer.ReadArray("privileged_process_termination_by_folder", "AcObjectModel").Cast<PrivilegedProcessTerminationByFolder>().ToList();
            // The cast accepts a null result. It throws InvalidCastException if the object read is
            // not a SelfElevation.
            this.SelfElevation = (SelfElevation)deserializer.ReadObjectWithoutDefault("self_elevation", "AcObjectModel");
        }

        /// <summary>
        /// Members are compared in declaration order, and the method returns false at the first
        /// mismatch.
        /// </summary>
        public override bool Equals (object obj)
        {
            PrivilegeManagement other = obj as PrivilegeManagement;
            if (other == null)
            {
                return false;
            }
            // The exact runtime type must match, so a derived instance never equals a plain
            // PrivilegeManagement. This keeps a.Equals(b) and b.Equals(a) in agreement.
            if (GetType() != other.GetType())
            {
                return false;
            }
            // Each pair of checks follows one pattern. First the null states must agree, with both
            // null counting as equal. Then, when both lists exist, SequenceEqual compares elements
            // pairwise in order using each element's Equals.
            if (PrivilegedFiles == null != (other.PrivilegedFiles == null))
            {
                return false;
            }
            // Order matters here. Lists holding the same two files in swapped order are unequal,
            // and a list of two is unequal to a list of three that starts with the same two.
            if (PrivilegedFiles != null && !PrivilegedFiles.SequenceEqual(other.PrivilegedFiles))
            {
                return false;
            }
            if (PrivilegedFileHashes == null != (other.PrivilegedFileHashes == null))
            {
                return false;
            }
            if (PrivilegedFileHashes != null && !PrivilegedFileHashes.SequenceEqual(other.PrivilegedFileHashes))
            {
                return false;
            }
            if (PrivilegedFolders == null != (other.PrivilegedFolders == null))
            {
                return false;
            }
            if (PrivilegedFolders != null && !PrivilegedFolders.SequenceEqual(other.PrivilegedFolders))
            {
                return false;
            }
            if (PrivilegedRuleItemCollectionReferences == null != (other.PrivilegedRuleItemCollectionReferences == null))
            {
                return false;
            }
            if (PrivilegedRuleItemCollectionReferences != null && !PrivilegedRuleItemCollectionReferences.SequenceEqual(other.PrivilegedRuleItemCollectionReferences))
            {
                return false;
            }
            if (PrivilegedComponents == null != (other.PrivilegedComponents == null))
            {
                return false;
            }
            if (PrivilegedComponents != null && !PrivilegedComponents.SequenceEqual(other.PrivilegedComponents))
            {
                return false;
            }
            if (PrivilegedUninstalls == null != (other.PrivilegedUninstalls == null))
            {
                return false;
            }
            if (PrivilegedUninstalls != null && !PrivilegedUninstalls.SequenceEqual(other.PrivilegedUninstalls))
            {
                return false;
            }
            if (PrivilegedEventLogs == null != (other.PrivilegedEventLogs == null))
            {
                return false;
            }
            if (PrivilegedEventLogs != null && !PrivilegedEventLogs.SequenceEqual(other.PrivilegedEventLogs))
            {
                return false;
            }
            if (PrivilegedServices == null != (other.PrivilegedServices == null))
            {
                return false;
            }
            if (PrivilegedServices != null && !PrivilegedServices.SequenceEqual(other.PrivilegedServices))
            {
                return false;
            }
            if (PrivilegedProcessTerminationByFiles == null != (other.PrivilegedProcessTerminationByFiles == null))
            {
                return false;
            }
            if (PrivilegedProcessTerminationByFiles != null && !PrivilegedProcessTerminationByFiles.SequenceEqual(other.PrivilegedProcessTerminationByFiles))
            {
                return false;
            }
            if (PrivilegedProcessTerminationByFolders == null != (other.PrivilegedProcessTerminationByFolders == null))
            {
                return false;
            }
            if (PrivilegedProcessTerminationByFolders != null && !PrivilegedProcessTerminationByFolders.SequenceEqual(other.PrivilegedProcessTerminationByFolders))
            {
                return false;
            }
            // This null check matters in practice, since SelfElevation starts as null. Two objects
            // that never set it compare equal on this member.
            if (this.SelfElevation == null != (other.SelfElevation == null))
            {
                return false;
            }
            // Dispatches to the Equals override of SelfElevation's runtime type.
            if (this.SelfElevation != null && !this.SelfElevation.Equals(other.SelfElevation))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Each list is hashed by its contents in order, so Equals-equal objects holding separate
        /// but identical lists get the same hash code.
        /// </summary>
        public override int GetHashCode ()
        {
            // SelfElevation is hashed as a plain anonymous-type member, so a null value is
            // accepted. Equal SelfElevation objects contribute equal hashes provided
            // SelfElevation's GetHashCode agrees with its Equals.
            return new
            {
                PrivilegedFiles = PrivilegedFiles.SequenceHash(),
                PrivilegedFileHashes = PrivilegedFileHashes.SequenceHash(),
                PrivilegedFolders = PrivilegedFolders.SequenceHash(),
                PrivilegedRuleItemCollectionReferences = PrivilegedRuleItemCollectionReferences.SequenceHash(),
                PrivilegedComponents = PrivilegedComponents.SequenceHash(),
                PrivilegedUninstalls = PrivilegedUninstalls.SequenceHash(),
                PrivilegedEventLogs = PrivilegedEventLogs.SequenceHash(),
                PrivilegedServices = PrivilegedServices.SequenceHash(),
                PrivilegedProcessTerminationByFiles = PrivilegedProcessTerminationByFiles.SequenceHash(),
                PrivilegedProcessTerminationByFolders = PrivilegedProcessTerminationByFolders.SequenceHash(),
                this.SelfElevation,
            }.GetHashCode();
        }

        /// <summary>
        /// Hands this object to HierarchySerializerWithoutSchema.Serialize and returns its result.
        /// </summary>
        public override string ToString ()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
