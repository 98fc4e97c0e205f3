/*
 * Labelled collection of controls that a Groupset lists under "group". It adds no fields, so
 * serialization, equality and hashing all pass through to ControlCollection, and only the schema
 * name "group" and the runtime type set it apart.
 */
using System;
using ParseLibrary;
using ParseLibrary.Utilities;

namespace WorkflowLibrary.GeneratedSchemas.IxralioView
{
    public class Group : ControlCollection
    {
        internal Group()
        {
        }

        public Group(Symbol labelId)
        {
            LabelId = labelId;
        }
        protected override string DoGetEditorTypeName()
        {
            return "group";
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
            var x = obj as Group;
            if (x is null)
            {
                return false;
            }
            
            // A Tab with the same label and children still fails here, because the runtime types
            // must match exactly.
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
            // Equal groups share label and children, so wrapping the base hash keeps their hashes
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
