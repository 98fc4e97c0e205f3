using System;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    /// <summary>
    /// Represents a file item that can be added to process rule sets.
    /// </summary>
    public class FileProcessItem : FileBase
    {
        /// <summary>
        /// Parameterless constructor for the deserializer; the path comes from the base fields.
        /// </summary>
        internal FileProcessItem() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileProcessItem"/> class from rule set definition..
        /// </summary>
        public FileProcessItem(string path)
        {
            // Path is declared on FileBase.
            Path = path;
        }
        

        /// <summary>
        /// Gets the name of the editor type associated with this class.
        /// </summary>
        protected override string DoGetEditorTypeName()
        {
            return "file_process_item";
        }

        /// <summary>
        /// Writes the file process item values to the specified serializer.
        /// </summary>
        protected override void DoSerialize(IHierarchySerializer serializer)
        {
            // This type adds no fields of its own; everything is written by FileBase.
            base.DoSerialize(serializer);
        }

        /// <summary>
        /// Reads the file process item values from the specified deserializer.
        /// </summary>
        protected override void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            base.DoDeserialize(deserializer);
        }

        /// <summary>
        /// Equals function for FileProcessItem class for use with unit tests.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The cast together with the GetType check means a subclass never equals a
            // FileProcessItem.
            var typedObj = obj as FileProcessItem;
            if (typedObj == null)
            {
                return false;
            }

            if (GetType() != typedObj.GetType())
            {
                return false;
            }

            // All of the field comparison takes place in FileBase.Equals.
            if (!base.Equals(obj))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// GetHashCode function for FileProcessItem class for use with unit tests. 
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
