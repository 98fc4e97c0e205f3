using System;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    /// <summary>
    /// Represents a rule item collection reference item that can be added to process rule sets.
    /// </summary>
    public class RuleItemCollectionReferenceProcessItem : RuleItemCollectionReferenceBase
    {
        /// <summary>
        /// Parameterless constructor for the deserializer; the name comes from the base fields.
        /// </summary>
        internal RuleItemCollectionReferenceProcessItem() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="RuleItemCollectionReferenceProcessItem"/> class from rule set definition..
        /// </summary>
        public RuleItemCollectionReferenceProcessItem(string name)
        {
            // Name is declared on RuleItemCollectionReferenceBase and refers to a collection by
            // its name.
            Name = name;
        }

        /// <summary>
        /// Gets the name of the editor type associated with this class.
        /// </summary>
        protected override string DoGetEditorTypeName()
        {
            return "rule_item_collection_reference_process_item";
        }

        /// <summary>
        /// Writes the process rule set item values to the specified serializer.
        /// </summary>
        protected override void DoSerialize(IHierarchySerializer serializer)
        {
            // This type adds no fields of its own; everything is written by the base class.
            base.DoSerialize(serializer);
        }

        /// <summary>
        /// Reads the process rule set item values from the specified deserializer.
        /// </summary>
        protected override void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            base.DoDeserialize(deserializer);
        }

        /// <summary>
        /// Equals function for RuleItemCollectionReferenceProcessItem class for use with unit tests.
        /// </summary>
        public override bool Equals(object obj)
        {
            var typedObj = obj as RuleItemCollectionReferenceProcessItem;
            if (typedObj == null)
            {
                return false;
            }

            // The exact-type check keeps subclasses from comparing equal to this type.
            if (GetType() != typedObj.GetType())
            {
                return false;
            }

            // The referenced name is compared in the base Equals.
            if (!base.Equals(obj))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// GetHashCode function for RuleItemCollectionReferenceProcessItem class for use with unit tests. 
        /// </summary>
        public override int GetHashCode()
        {
            // Wraps the base hash alone, since this type adds no state.
            return new
            {
                BaseTypeResult = base.GetHashCode()
            }.GetHashCode();
        }

        public override string ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
