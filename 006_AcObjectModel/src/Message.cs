/*
 * Holds a message's title, body, width and height, and writes and reads them under "title",
 * "body", "width" and "height" in that order. Serialize and Deserialize call protected virtual
 * hooks, and EditorTypeName calls a virtual name hook, so SelfElevationMessage extends the same
 * layout with one extra field. Equals checks the exact runtime type first, so a Message never
 * equals a SelfElevationMessage even when their shared fields match.
 */
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    public class Message: ISerializableHierarchy
    {
        /// <summary>
        /// Leaves both strings null and both sizes zero; MessageSettings uses it for its default
        /// entries.
        /// </summary>
        internal Message() { }

        /// <summary>
        /// Width and Height stay 0 with this overload; the longer overloads set them in turn.
        /// </summary>
        public Message(
            string          title, 
            string          body)
        {
            Title   = title;
            Body    = body;
        }

        public Message(
            string          title,
            string          body,
            int             width)
        {
            Title   = title;
            Body    = body;
            Width   = width;
        }

        public Message(
            string          title,
            string          body,
            int             width,
            int             height)
        {
            Title   = title;
            Body    = body;
            Width   = width;
            Height  = height;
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
        /// Overridden by SelfElevationMessage, so EditorTypeName on such an object returns
        /// "self_elevation_message" even through a Message reference.
        /// </summary>
        protected virtual string DoGetEditorTypeName()
        {
            return "message";
        }

        public string EditorTypeName
        {
            get
            {
                return DoGetEditorTypeName();
            }
        }

        public string Title { get; set; }
        public string Body { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        protected virtual void DoSerialize(IHierarchySerializer serializer)
        {
            serializer.Write("title",   Title);
            serializer.Write("body",    Body);
            serializer.Write("width",   Width);
            serializer.Write("height",  Height);
        }

        protected virtual void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            Title   = deserializer.ReadStringWithoutDefault("title");
            Body    = deserializer.ReadStringWithoutDefault("body");
            // Width and Height are plain ints, so they are always present in the object and read
            // back as numbers, with 0 when never set.
            Width   = deserializer.ReadInt("width");
            Height  = deserializer.ReadInt("height");
        }

        public override bool Equals(object                                  obj)
        {
            var other = obj as Message;
            if (other == null)
            {
                return false;
            }

            // Example: a Message and a SelfElevationMessage with the same title, body and sizes
            // fail here because their runtime types differ.
            if (GetType() != other.GetType())
            {
                return false;
            }

            if ((Title == null) != (other.Title == null))
            {
                return false;
            }
            // String Equals is ordinal and case-sensitive, so "Denied" and "denied" make two
            // messages unequal.
            if ((Title != null) && !Title.Equals(other.Title))
            {
                return false;
            }

            if ((Body == null) != (other.Body == null))
            {
                return false;
            }
            if ((Body != null) && !Body.Equals(other.Body))
            {
                return false;
            }

            if (!Width.Equals(other.Width))
            {
                return false;
            }

            if (!Height.Equals(other.Height))
            {
                return false;
            }

            return true;
        }

        public override int    GetHashCode()
        {
            return new {Title, Body, Width, Height}.GetHashCode();
        }

        public override string ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
