/*
 * Control holding an ordered list of Group entries, written and read under the "group" field after
 * the empty Control fields. Equality requires the same runtime type and the groups to match one by
 * one in order. The hash folds each group's hash in that same order. It carries no label of its
 * own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ParseLibrary;
using ParseLibrary.Utilities;

namespace WorkflowLibrary.GeneratedSchemas.IxralioView
{
    public class Groupset : Control
    {
        /// <summary>
        /// Starts as an empty list; DoDeserialize swaps in a new list rather than adding to this
        /// one.
        /// </summary>
        public List<Group> Groups { get; set; } = new List<Group>();
        public Groupset()
        {
        }
        
        protected override string DoGetEditorTypeName()
        {
            return "groupset";
        }
        
        protected override void DoSerialize(IHierarchySerializer serializer)
        {
            base.DoSerialize(serializer);
            serializer.Write("group", Groups);
        }

        protected override void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            base.DoDeserialize(deserializer);
            // Every element read back is cast to Group, so an entry of any other type throws
            // InvalidCastException here.
            Groups = deserializer.ReadArray("group", "WorkflowLibrary.GeneratedSchemas.IxralioView").Cast<Group>().ToList();
        }
        
        public override bool Equals(object obj)
        {
            var x = obj as Groupset;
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

            // One null and one non-null list are unequal; two null lists pass on and compare
            // equal.
            if (Groups == null != (x.Groups == null))
            {
                return false;
            }

            if (Groups != null && !Groups.SequenceEqual(x.Groups))
            {
                return false;
            }
            
            return true;
        }

        public override int GetHashCode()
        {
            // Groups hashes by its ordered contents, matching Equals.
            var r = new {Base = base.GetHashCode(), Groups = Groups == null ? 0 : Groups.Aggregate(17, (h, g) => unchecked(h * 31 + (g?.GetHashCode() ?? 0)))}.GetHashCode();
            return r;
        }

        public override string ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
