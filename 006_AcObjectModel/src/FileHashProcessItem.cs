using System;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    /// <summary>
    /// Represents a file hash item that can be added to process rule sets.
    /// </summary>
    public class FileHashProcessItem : FileHashBase
    {
        /// <summary>
        /// This is public, unlike in the sibling items, and there is no path constructor; the hash
        /// values are set afterwards.
        /// </summary>
        public FileHashProcessItem()
        {
        }

        /// <summary>
        /// Gets the name of the editor type associated with this class.
        /// </summary>
        protected override string DoGetEditorTypeName()
        {
            return "file_hash_process_item";
        }

        /// <summary>
        /// Writes the file hash process item values to the specified serializer.
        /// </summary>
        protected override void DoSerialize(IHierarchySerializer serializer)
        {
            // This type adds no fields of its own; everything is written by FileHashBase.
            base.DoSerialize(serializer);
        }

        /// <summary>
        /// Reads the file hash process item values from the specified deserializer.
        /// </summary>
        protected override void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            base.DoDeserialize(deserializer);
        }

        /// <summary>
        /// Equals function for FileHashProcessItem class for use with unit tests.
        /// </summary>
        public override bool Equals(object obj)
        {
            var typedObj = obj as FileHashProcessItem;
            if (typedObj == null)
            {
                return false;
            }

            // The exact-type check keeps subclasses from comparing equal to this type.
            if (GetType() != typedObj.GetType())
            {
                return false;
            }

            // The hash fields are compared in FileHashBase.Equals.
            if (!base.Equals(obj))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// GetHashCode function for FileHashProcessItem class for use with unit tests. 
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
