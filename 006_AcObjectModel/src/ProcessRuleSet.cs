/*
 * Holds a named process rule set as four separate typed lists of file, folder, file hash and rule
 * item collection reference items, and converts it to and from the hierarchy format. DoSerialize
 * writes the base RuleSet values first, then the name, then each list under its own key.
 * DoDeserialize reads the same keys back and replaces each list. Equals and GetHashCode cover the
 * base values, the name and the four lists, and ToString renders the set through the schema-less
 * serializer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    /// <summary>
    /// Represents a list of process rule items.
    /// </summary>
    public class ProcessRuleSet : RuleSet
    {
        /// <summary>
        /// Each list starts empty rather than null, so a set built in code has no null lists unless
        /// a caller assigns one.
        /// </summary>
        public List<FileProcessItem> FileProcessItems { get; set; } = new List<FileProcessItem>();

        public List<FolderProcessItem> FolderProcessItems { get; set; } = new List<FolderProcessItem>();

        public List<FileHashProcessItem> FileHashProcessItems { get; set; } = new List<FileHashProcessItem>();

        public List<RuleItemCollectionReferenceProcessItem> RuleItemCollectionReferenceProcessItems { get; set; } = new List<RuleItemCollectionReferenceProcessItem>();

        /// <summary>
        /// Leaves Name null, while the four lists keep their empty initial values.
        /// </summary>
        internal ProcessRuleSet() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessRuleSet"/> class from rule set definition..
        /// </summary>
        public ProcessRuleSet(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Gets the name of the editor type associated with this class.
        /// </summary>
        protected override string DoGetEditorTypeName()
        {
            return "process_rule_set";
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Writes the process rule set items to the specified serializer.
        /// </summary>
        protected override void DoSerialize(IHierarchySerializer serializer)
        {
            // Base values are written before this class's own keys, matching the order in which
            // DoDeserialize reads them back.
            base.DoSerialize(serializer);

            serializer.Write("name", Name);

            serializer.Write("file_process_item", FileProcessItems);
            serializer.Write("folder_process_item", FolderProcessItems);
            serializer.Write("file_hash_process_item", FileHashProcessItems);
            serializer.Write("rule_item_collection_reference_process_item", RuleItemCollectionReferenceProcessItems);
        }

        /// <summary>
        /// Reads the rule set items from the specified deserializer.
        /// </summary>
        protected override void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            base.DoDeserialize(deserializer);

            Name = deserializer.ReadStringWithoutDefault("name");

            // Each element read under a key is cast to the list's item type, and an element of
            // another type makes Cast throw InvalidCastException when ToList enumerates it. The
            // lists are replaced, not merged, so any items held before reading are dropped.
            FileProcessItems = deserializer.ReadArray("file_process_item", "AcObjectModel").Cast<FileProcessItem>().ToList();
            FolderProcessItems = deserializer.ReadArray("folder_process_item", "AcObjectModel").Cast<FolderProcessItem>().ToList();
            FileHashProcessItems = deserializer.ReadArray("file_hash_process_item", "AcObjectModel").Cast<FileHashProcessItem>().ToList();
            RuleItemCollectionReferenceProcessItems = deserializer.ReadArray("rule_item_collection_reference_process_item", "AcObjectModel").Cast<RuleItemCollectionReferenceProcessItem>().ToList();
        }

        ///<summary>
        ///Equals function for process rule set class for use with unit tests.
        /// </summary>
        public override bool Equals(object obj)
        {
            var typedObj = obj as ProcessRuleSet;
            if (typedObj == null)
                return false;

            // The runtime types must match exactly, so a subclass instance never equals a plain
            // ProcessRuleSet even when all values agree.
            if (GetType() != typedObj.GetType())
                return false;

            if (!base.Equals(obj))
                return false;

            // A null and a non-null value differ, but two nulls count as equal. For example, both
            // Names null passes, while a null Name against "a" returns false.
            if ((Name == null) != (typedObj.Name == null))
                return false;

            if (Name != null && !Name.Equals(typedObj.Name))
                return false;

            if ((FileProcessItems == null) != (typedObj.FileProcessItems == null))
                return false;

            // SequenceEqual is order-sensitive and compares items with their own Equals, so [A, B]
            // against [B, A] is unequal even though the items are the same.
            if (FileProcessItems != null && !FileProcessItems.SequenceEqual(typedObj.FileProcessItems))
                return false;

            if ((FolderProcessItems == null) != (typedObj.FolderProcessItems == null))
                return false;

            if (FolderProcessItems != null && !FolderProcessItems.SequenceEqual(typedObj.FolderProcessItems))
                return false;

            if ((FileHashProcessItems == null) != (typedObj.FileHashProcessItems == null))
                return false;
            if (FileHashProcessItems != null && !FileHashProcessItems.SequenceEqual(typedObj.FileHashProcessItems))
                return false;

            if ((RuleItemCollectionReferenceProcessItems == null) != (typedObj.RuleItemCollectionReferenceProcessItems == null))
                return false;

            if (RuleItemCollectionReferenceProcessItems != null && !RuleItemCollectionReferenceProcessItems.SequenceEqual(typedObj.RuleItemCollectionReferenceProcessItems))
                return false;

            return true;
        }

        ///<summary>
        ///GetHashCode function for process rule set class for use with unit tests. 
        ///</summary>
        public override int GetHashCode()
        {
            // Each list is reduced to a single value by SequenceHash, then combined with the base
            // hash and Name through the anonymous type's GetHashCode. This covers the same members
            // that Equals compares.
            return new
            {
                BaseTypeResult = base.GetHashCode(),
                Name,
                FileProcessItems = FileProcessItems.SequenceHash(),
                FolderProcessItems = FolderProcessItems.SequenceHash(),
                FileHashProcessItems = FileHashProcessItems.SequenceHash(),
                RuleItemCollectionReferenceProcessItems = RuleItemCollectionReferenceProcessItems.SequenceHash()
            }.GetHashCode();
        }

        public override string ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
