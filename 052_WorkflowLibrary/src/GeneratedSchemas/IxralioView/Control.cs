/*
 * Abstract root of every view control: Serialize and Deserialize pass through to virtual hooks
 * that subclasses extend by calling the base first, and at this level nothing is written or read.
 * Two controls are equal here only when their runtime types match.
 */
using ParseLibrary.Utilities;

namespace WorkflowLibrary.GeneratedSchemas.IxralioView
{
    public abstract class Control : ISerializableHierarchy
    {
        public Control()
        {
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
        /// Each subclass overrides this with its own schema class name, so EditorTypeName reports
        /// the most derived type.
        /// </summary>
        protected virtual string DoGetEditorTypeName()
        {
            return "control";
        }

        public string EditorTypeName => DoGetEditorTypeName();
        
        
        protected virtual void DoSerialize(IHierarchySerializer serializer)
        {
        }

        protected virtual void DoDeserialize(IHierarchyDeserializer deserializer)
        {
        }
        
        public override bool Equals(object obj)
        {
            var x = obj as Control;
            if (x is null)
            {
                return false;
            }
            
            if (GetType() != x.GetType())
            {
                return false;
            }
            
            return true;
        }

        public override int GetHashCode()
        {
            // An empty anonymous object hashes to the same value every time, which fits Equals
            // comparing only the type here.
            var r = new {}.GetHashCode();
            return r;
        }

        public override string ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
