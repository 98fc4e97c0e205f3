/*
 * Control holding an ordered list of Tab entries, written and read under the "tab" field after the
 * empty Control fields. Equality needs the same runtime type and the tabs to match one by one in
 * order. The hash folds each tab's hash in that same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ParseLibrary;
using ParseLibrary.Utilities;

namespace WorkflowLibrary.GeneratedSchemas.IxralioView
{
    public class Tabset : Control
    {
        /// <summary>
        /// Starts empty; deserializing replaces this list with a new one rather than appending.
        /// </summary>
        public List<Tab> Tabs { get; set; } = new List<Tab>();
        public Tabset()
        {
        }
        
        protected override string DoGetEditorTypeName()
        {
            return "tabset";
        }
        
        protected override void DoSerialize(IHierarchySerializer serializer)
        {
            base.DoSerialize(serializer);
            serializer.Write("tab", Tabs);
        }

        protected override void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            base.DoDeserialize(deserializer);
            // A read-back element that is not a Tab makes Cast throw InvalidCastException.
            Tabs = deserializer.ReadArray("tab", "WorkflowLibrary.GeneratedSchemas.IxralioView").Cast<Tab>().ToList();
        }
        
        public override bool Equals(object obj)
        {
            var x = obj as Tabset;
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

            if (Tabs == null != (x.Tabs == null))
            {
                return false;
            }

            // Tabsets holding the same tabs in a different order are unequal, because
            // SequenceEqual compares them by position.
            if (Tabs != null && !Tabs.SequenceEqual(x.Tabs))
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// A null list hashes as 0 while an empty list hashes as 17, which fits Equals treating the
        /// two as unequal.
        /// </summary>
        public override int GetHashCode()
        {
            // Tabs hashes by its elements in order, matching the sequence comparison in Equals.
            var r = new {Base = base.GetHashCode(), Tabs = Tabs == null ? 0 : Tabs.Aggregate(17, (h, t) => unchecked(h * 31 + (t?.GetHashCode() ?? 0)))}.GetHashCode();
            return r;
        }

        public override string ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
