using System;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    /// <summary>
    /// Represents a folder item that can be added to process rule sets.
    /// </summary>
    public class FolderProcessItem : FolderBase
    {
        /// <summary>
        /// Parameterless constructor for the deserializer; the path comes from the base fields.
        /// </summary>
        internal FolderProcessItem() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FolderProcessItem"/> class from rule set definition..
        /// </summary>
        public FolderProcessItem(string path)
        {
            // Path is declared on FolderBase.
            Path = path;
        }
        

        /// <summary>
        /// Gets the name of the editor type associated with this class.
        /// </summary>
        protected override string DoGetEditorTypeName()
        {
            return "folder_process_item";
        }

        /// <summary>
        /// Writes the folder process item values to the specified serializer.
        /// </summary>
        protected override void DoSerialize(IHierarchySerializer serializer)
        {
            // This type adds no fields of its own; everything is written by FolderBase.
            base.DoSerialize(serializer);
        }

        /// <summary>
        /// Reads the folder process item values from the specified deserializer.
        /// </summary>
        protected override void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            base.DoDeserialize(deserializer);
        }

        /// <summary>
        /// Equals function for FolderProcessItem class for use with unit tests.
        /// </summary>
        public override bool Equals(object obj)
        {
            var typedObj = obj as FolderProcessItem;
            if (typedObj == null)
            {
                return false;
            }

            // The exact-type check keeps subclasses from comparing equal to this type.
            if (GetType() != typedObj.GetType())
            {
                return false;
            }

            // All of the field comparison takes place in FolderBase.Equals.
            if (!base.Equals(obj))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// GetHashCode function for FolderProcessItem class for use with unit tests. 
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
