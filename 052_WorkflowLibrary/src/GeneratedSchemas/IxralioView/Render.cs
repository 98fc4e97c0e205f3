/*
 * Control that names another control by a path string, and Table extends it. It writes
 * "control_path" after the empty Control fields and reads it back in the same order. Equality and
 * hashing add the path to the exact-type check in Control.
 */
using System;
using ParseLibrary;
using ParseLibrary.Utilities;

namespace WorkflowLibrary.GeneratedSchemas.IxralioView
{
    public class Render : Control
    {
        /// <summary>
        /// Leaves ControlPath null until deserialization reads it.
        /// </summary>
        internal Render()
        {
        }

        public Render(string controlPath)
        {
            ControlPath = controlPath;
        }
        protected override string DoGetEditorTypeName()
        {
            return "render";
        }
        
        public string ControlPath { get; set; }
        
        protected override void DoSerialize(IHierarchySerializer serializer)
        {
            base.DoSerialize(serializer);
            serializer.Write("control_path", ControlPath);
        }

        protected override void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            base.DoDeserialize(deserializer);
            ControlPath = deserializer.ReadStringWithoutDefault("control_path");
        }
        
        public override bool Equals(object obj)
        {
            var x = obj as Render;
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

            // Exactly one null path makes the renders unequal; two null paths compare equal and
            // skip the next check.
            if (ControlPath == null != (x.ControlPath == null))
            {
                return false;
            }
            
            // string.Equals is ordinal and case-sensitive, so paths "A" and "a" differ.
            if (ControlPath != null && !ControlPath.Equals(x.ControlPath))
            {
                return false;
            }
            
            return true;
        }

        public override int GetHashCode()
        {
            var r = new {Base = base.GetHashCode(), ControlPath}.GetHashCode();
            return r;
        }

        public override string ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
