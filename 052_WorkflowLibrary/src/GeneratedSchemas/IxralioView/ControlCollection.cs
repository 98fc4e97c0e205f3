/*
 * Labelled control that owns an ordered list of child controls, with Group and Tab deriving from
 * it without adding fields. It writes the label through the base class and then every child under
 * "control", and reads them back in the same order. Equality and hashing add the ordered children
 * to the inherited label check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ParseLibrary;
using ParseLibrary.Utilities;

namespace WorkflowLibrary.GeneratedSchemas.IxralioView
{
    public class ControlCollection : LabelledControl
    {
        /// <summary>
        /// Starts empty rather than null; DoDeserialize replaces the whole list instead of
        /// appending to it.
        /// </summary>
        public List<Control> Controls { get; set; } = new List<Control>();
        internal ControlCollection()
        {
        }

        public ControlCollection(Symbol labelId)
        {
            LabelId = labelId;
        }
        protected override string DoGetEditorTypeName()
        {
            return "control_collection";
        }
        
        protected override void DoSerialize(IHierarchySerializer serializer)
        {
            base.DoSerialize(serializer);
            serializer.Write("control", Controls);
        }

        protected override void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            base.DoDeserialize(deserializer);
            // Cast throws InvalidCastException if any element read back is not a Control.
            Controls = deserializer.ReadArray("control", "WorkflowLibrary.GeneratedSchemas.IxralioView").Cast<Control>().ToList();
        }
        
        public override bool Equals(object obj)
        {
            var x = obj as ControlCollection;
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

            if (Controls == null != (x.Controls == null))
            {
                return false;
            }

            // SequenceEqual compares children pairwise with their own Equals, so the same controls
            // in another order are not equal.
            if (Controls != null && !Controls.SequenceEqual(x.Controls))
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Example: children hashing to 5 and 7 fold to 17*31+5 = 532, then 532*31+7 = 16499; in
        /// reverse order they give 16559.
        /// </summary>
        public override int GetHashCode()
        {
            // Controls hashes by contents in order, not by list reference.
            var r = new {Base = base.GetHashCode(), Controls = Controls == null ? 0 : Controls.Aggregate(17, (h, c) => unchecked(h * 31 + (c?.GetHashCode() ?? 0)))}.GetHashCode();
            return r;
        }

        public override string ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
