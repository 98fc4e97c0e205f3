// Stand-in for the DevExpress library (DevExpress.Utils.Serializing): marks which properties a layout
// file keeps. Written from the callers.
// created by part 3; part 1 extends
using System;

namespace DevExpress.Utils.Serializing
{
    public enum XtraSerializationVisibility { Hidden, Visible, Collection, Reference, Content, SimpleCollection, NameCollection }

    public enum XtraSerializationFlags { None = 0, DefaultValue = 1, Cached = 2, AutoScaleX = 4, AutoScaleY = 8, DeserializeCollectionItemBeforeCallSetIndex = 16 }

    [AttributeUsage(AttributeTargets.Property)]
    public class XtraSerializablePropertyAttribute : Attribute
    {
        public XtraSerializablePropertyAttribute() : this(XtraSerializationVisibility.Visible) { }

        public XtraSerializablePropertyAttribute(XtraSerializationVisibility visibility) { Visibility = visibility; }

        public XtraSerializablePropertyAttribute(XtraSerializationVisibility visibility, bool useCreateItem) : this(visibility) { UseCreateItem = useCreateItem; }

        public XtraSerializablePropertyAttribute(XtraSerializationFlags flags) : this() { Flags = flags; }

        public XtraSerializationVisibility Visibility { get; }

        public bool UseCreateItem { get; }

        public XtraSerializationFlags Flags { get; }
    }
}
