/*
 * Labelled control that carries only the inherited label id under the schema name "heading".
 * Serialization, equality and hashing all pass through to LabelledControl, and the exact-type
 * check keeps it from equalling a Text with the same label.
 */
using System;
using ParseLibrary;
using ParseLibrary.Utilities;

namespace WorkflowLibrary.GeneratedSchemas.IxralioView
{
    public class Heading : LabelledControl
    {
        /// <summary>
        /// Leaves LabelId unset until Deserialize reads "label_id".
        /// </summary>
        internal Heading()
        {
        }

        public Heading(Symbol labelId)
        {
            LabelId = labelId;
        }
        protected override string DoGetEditorTypeName()
        {
            return "heading";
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
            var x = obj as Heading;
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
            // Equal headings share a label id, so wrapping the base hash keeps their hashes equal.
            var r = new {Base = base.GetHashCode()}.GetHashCode();
            return r;
        }

        public override string ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
