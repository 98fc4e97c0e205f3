/*
 * Labelled control that holds only its label id, under the schema name "text". Serialization,
 * equality and hashing all go through LabelledControl, while the exact-type check stops it from
 * equalling a Heading with the same label.
 */
using System;
using ParseLibrary;
using ParseLibrary.Utilities;

namespace WorkflowLibrary.GeneratedSchemas.IxralioView
{
    public class Text : LabelledControl
    {
        /// <summary>
        /// Leaves LabelId unset until Deserialize reads "label_id".
        /// </summary>
        internal Text()
        {
        }

        public Text(Symbol labelId)
        {
            LabelId = labelId;
        }
        protected override string DoGetEditorTypeName()
        {
            return "text";
        }
        
        protected override void DoSerialize(IHierarchySerializer serializer)
        {
            base.DoSerialize(serializer);
        }

        protected override void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            base.DoDeserialize(deserializer);
        }
        
        public override bool Equals(object obj)
        {
            var x = obj as Text;
            if (x is null)
            {
                return false;
            }
            
            if (GetType() != x.GetType())
            {
                return false;
            }
            
            if (!base.Equals(obj))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Equal Text instances share a label id, so wrapping the base hash keeps their hashes
            // equal.
            var r = new {Base = base.GetHashCode()}.GetHashCode();
            return r;
        }

        public override string ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
