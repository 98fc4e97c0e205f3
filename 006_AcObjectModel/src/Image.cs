/*
 * Holds an image as an optional ImageType plus its Base64 text, and writes and reads them under
 * "type" and "base64_encoded". The text is stored and compared exactly as given; nothing here
 * decodes it. Equals needs the same runtime type, the same Type (two nulls count as equal) and an
 * ordinal match of the text.
 */
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    public class Image: ISerializableHierarchy
    {
        /// <summary>
        /// Leaves Type and Base64Encoded null; callers outside this assembly must use the public
        /// constructor and supply both values.
        /// </summary>
        internal Image() { }

        public Image(
            ImageType       type, 
            string          base64Encoded)
        {
            Type            = type;
            Base64Encoded   = base64Encoded;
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
            return "image";
        }

        public string EditorTypeName
        {
            get
            {
                return DoGetEditorTypeName();
            }
        }

        public ImageType?   Type { get; set; }
        public  string      Base64Encoded { get; set; }

        protected virtual void DoSerialize(IHierarchySerializer serializer)
        {
            serializer.Write("type",            Type);
            serializer.Write("base64_encoded",  Base64Encoded);
        }

        protected virtual void DoDeserialize(IHierarchyDeserializer     deserializer)
        {
            // Casting a null result to ImageType? yields null, so Type stays empty when the reader
            // returns nothing for this key.
            Type            = (ImageType?)deserializer.ReadEnumWithoutDefault("type",           typeof(ImageType));
            Base64Encoded   = deserializer.ReadStringWithoutDefault("base64_encoded");
        }

        public override bool Equals(object                              obj)
        {
            var other = obj as Image;
            if (other == null)
            {
                return false;
            }

            if (GetType() != other.GetType())
            {
                return false;
            }

            // Nullable Equals treats two nulls as equal and a null against a value as unequal, so
            // no separate null check is needed for Type.
            if (!Type.Equals(other.Type))
            {
                return false;
            }

            if ((Base64Encoded == null) != (other.Base64Encoded == null))
            {
                return false;
            }
            if ((Base64Encoded != null) && !Base64Encoded.Equals(other.Base64Encoded))
            {
                return false;
            }

            return true;
        }

        public override int    GetHashCode()
        {
            return new {Type, Base64Encoded}.GetHashCode();
        }

        public override string ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
