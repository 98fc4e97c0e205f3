/*
 * Abstract control that adds a Symbol label id to Control, with Heading, Text and
 * ControlCollection deriving from it. It writes "label_id" after the base fields and reads it back
 * in the same way. Its Equals and GetHashCode fold the label into the Control comparison that
 * subclasses call first.
 */
using System;
using ParseLibrary;
using ParseLibrary.Utilities;

namespace WorkflowLibrary.GeneratedSchemas.IxralioView
{
    public abstract class LabelledControl : Control
    {
        public LabelledControl()
        {
        }
        
        protected override string DoGetEditorTypeName()
        {
            return "labelled_control";
        }
        
        public Symbol LabelId { get; set; }
        
        protected override void DoSerialize(IHierarchySerializer serializer)
        {
            base.DoSerialize(serializer);
            serializer.Write("label_id", LabelId);
        }

        protected override void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            base.DoDeserialize(deserializer);
            LabelId = deserializer.ReadSymbolWithoutDefault("label_id");
        }
        
        public override bool Equals(object obj)
        {
            var x = obj as LabelledControl;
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

            // A label that is set on only one side makes the controls unequal; both unset counts
            // as equal.
            if (LabelId == null != (x.LabelId == null))
            {
                return false;
            }
            
            if (LabelId != null && !LabelId.Equals(x.LabelId))
            {
                return false;
            }
            
            return true;
        }

        public override int GetHashCode()
        {
            // The Control hash is the same for every instance, so LabelId is what spreads these
            // hash values.
            var r = new {Base = base.GetHashCode(), LabelId}.GetHashCode();
            return r;
        }

        public override string ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
