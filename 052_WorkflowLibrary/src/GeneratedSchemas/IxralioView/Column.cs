/*
 * Holds one named table column and converts it to and from the hierarchy format, where Serialize
 * and Deserialize pass through to virtual hooks that write or read the single "name" field.
 * Equality and hashing both rest on the exact runtime type and Name.
 */
using System;
using ParseLibrary.Utilities;

namespace WorkflowLibrary.GeneratedSchemas.IxralioView
{
    public class Column : ISerializableHierarchy
    {
        /// <summary>
        /// Leaves Name null until Deserialize reads "name"; code outside the assembly must supply a
        /// name.
        /// </summary>
        internal Column()
        {
        }

        public Column(string name)
        {
            Name = name;
        }
        
        public void Serialize(IHierarchySerializer serializer)
        {
            DoSerialize(serializer);
        }
        
        public void Deserialize(IHierarchyDeserializer deserializer)
        {
            DoDeserialize(deserializer);
        }

        /// <summary>
        /// Returns the class name that the schema text uses for columns; EditorTypeName reports
        /// whatever this returns.
        /// </summary>
        protected virtual string DoGetEditorTypeName()
        {
            return "column";
        }

        public string EditorTypeName => DoGetEditorTypeName();
        
        public string Name { get; set; }
        
        protected virtual void DoSerialize(IHierarchySerializer serializer)
        {
            serializer.Write("name", Name);
        }

        protected virtual void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            Name = deserializer.ReadStringWithoutDefault("name");
        }
        
        public override bool Equals(object obj)
        {
            var x = obj as Column;
            if (x is null)
            {
                return false;
            }
            
            if (GetType() != x.GetType())
            {
                return false;
            }
            
            // Returns false when exactly one side's Name is null; two null names fall through and
            // compare equal.
            if (Name == null != (x.Name == null))
            {
                return false;
            }
            
            if (Name != null && !Name.Equals(x.Name))
            {
                return false;
            }
            
            return true;
        }

        public override int GetHashCode()
        {
            // The anonymous-type hash is derived from Name alone, so columns that Equals accepts
            // always hash the same.
            var r = new {Name}.GetHashCode();
            return r;
        }

        public override string ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
