/*
 * Extends Message with a menu item text, stored under "menu_item_text" after the base title, body,
 * width and height keys. Every overridden hook calls the base version first, so writing and
 * reading follow the same key order and Equals checks the base fields before the extra text. It
 * reports its own editor type name through the inherited EditorTypeName property.
 */
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    public class SelfElevationMessage: Message
    {
        /// <summary>
        /// Implicitly calls the internal Message() constructor, so the base fields start at null or
        /// zero while MenuItemText keeps its initializer value.
        /// </summary>
        internal SelfElevationMessage()
        {
        }

        public SelfElevationMessage(
            string          title, 
            string          body)
        {
            Title   = title;
            Body    = body;
        }

        public SelfElevationMessage(
            string          title,
            string          body,
            int             width)
        {
            Title   = title;
            Body    = body;
            Width   = width;
        }

        public SelfElevationMessage(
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

        /// <summary>
        /// The only overload that sets MenuItemText; the others keep the default string from the
        /// property initializer, which runs before any constructor body.
        /// </summary>
        public SelfElevationMessage(
            string          title,
            string          body,
            int             width,
            int             height,
            string          menuItemText)
        {
            Title           = title;
            Body            = body;
            Width           = width;
            Height          = height;
            MenuItemText    = menuItemText;
        }

        public string MenuItemText { get; set; } = "Run with Administrative Privileges (Audited)";

        protected override string DoGetEditorTypeName()
        {
            return "self_elevation_message";
        }

        protected override void DoSerialize(IHierarchySerializer      serializer)
        {
            base.DoSerialize(serializer);

            serializer.Write("menu_item_text",  MenuItemText);
        }

        protected override void DoDeserialize(IHierarchyDeserializer     deserializer)
        {
            base.DoDeserialize(deserializer);

            // Uses ReadString, unlike the ReadStringWithoutDefault calls the base class uses for
            // title and body; the value read replaces the initializer's default text.
            MenuItemText = deserializer.ReadString("menu_item_text");
        }

        public override bool Equals(object                                obj)
        {
            var other = obj as SelfElevationMessage;
            if (other == null)
            {
                return false;
            }

            if (GetType() != other.GetType())
            {
                return false;
            }

            // base.Equals repeats the type check, which passes because both sides have this
            // runtime type, then compares title, body, width and height.
            if (!base.Equals(obj))
            {
                return false;
            }

            if ((MenuItemText == null) != (other.MenuItemText == null))
            {
                return false;
            }
            if ((MenuItemText != null) && !MenuItemText.Equals(other.MenuItemText))
            {
                return false;
            }

            return true;
        }

        public override int    GetHashCode()
        {
            // Wraps the base hash together with MenuItemText, so two entries that differ only in
            // menu text usually get different hashes.
            return new {BaseHashCode = base.GetHashCode(), MenuItemText}.GetHashCode();
        }

        public override string ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
