/*
 * Abstract root for script types. It carries no data, so its hooks do nothing and equality depends
 * only on the runtime type. Subclasses such as PowerShellScript and VisualBasicScript add their
 * fields by overriding the hooks and calling these base versions first.
 */
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    public abstract class Script : ISerializableHierarchy
    {
        public Script()
        {
        }

        public void Serialize (IHierarchySerializer serializer)
        {
            DoSerialize(serializer);
        }

        public void Deserialize (IHierarchyDeserializer deserializer)
        {
            DoDeserialize(deserializer);
        }

        protected virtual string DoGetEditorTypeName ()
        {
            return "script";
        }

        public string EditorTypeName
        {
            get
            {
                return DoGetEditorTypeName();
            }
        }
        /// <summary>
        /// Writes nothing. Subclass overrides call it first, so any field added here would be
        /// written before each subclass's own fields.
        /// </summary>
        protected virtual void DoSerialize (IHierarchySerializer serializer)
        {
        }
		
        protected virtual void DoDeserialize (IHierarchyDeserializer deserializer)
        {
		}

        public override bool Equals (object obj)
        {
            Script other = obj as Script;
            if (other == null)
            {
                return false;
            }
            if (GetType() != other.GetType())
            {
                return false;
            }
            // With no fields to compare, any two instances of the same concrete type are equal at
            // this level.
            return true;
		}

        public override int GetHashCode ()
        {
            // An empty anonymous object has no members, so every Script returns the same hash
            // here. Subclasses combine it with their own fields.
            return new
            {
			}.GetHashCode();
        }

        public override string ToString ()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
