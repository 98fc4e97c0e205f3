/*
 * Holds Visual Basic source text and an entry function name as a Script subclass tagged
 * "visual_basic_script". Serialization writes source_code, then entry_function, after the empty
 * Script hooks run. Equality needs matching runtime types and exactly equal strings, and the hash
 * combines the base hash with both strings.
 */
using System;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    public class VisualBasicScript : Script
    {
        internal VisualBasicScript ()
        {
        }

        /// <summary>
        /// The parameter order is entryFunction then sourceCode, the reverse of the order
        /// DoSerialize writes them. Swapped arguments compile and store each string in the other
        /// property.
        /// </summary>
        public VisualBasicScript (string entryFunction, string sourceCode)
        {
            EntryFunction = entryFunction;
            SourceCode = sourceCode;
        }

        protected override string DoGetEditorTypeName ()
        {
            return "visual_basic_script";
        }

        public string SourceCode { get; set; }
        public string EntryFunction { get; set; }

        protected override void DoSerialize (IHierarchySerializer serializer)
        {
			base.DoSerialize(serializer);
			serializer.Write("source_code", SourceCode);
            serializer.Write("entry_function", EntryFunction);

		}
		
        protected override void DoDeserialize (IHierarchyDeserializer deserializer)
        {
			base.DoDeserialize(deserializer);
			// Reads by the same keys that DoSerialize writes, so each string returns to its own
			// property.
			SourceCode = deserializer.ReadStringWithoutDefault("source_code");
            EntryFunction = deserializer.ReadStringWithoutDefault("entry_function");
		}

        public override bool Equals (object obj)
        {
            VisualBasicScript other = obj as VisualBasicScript;
            if (other == null)
            {
                return false;
            }
            if (GetType() != other.GetType())
            {
                return false;
            }
            if (!base.Equals(obj))
            {
                return false;
            }
            if (SourceCode == null != (other.SourceCode == null))
            {
                return false;
            }
            // The comparison is ordinal, so a change of letter case in either string makes the
            // objects unequal.
            if (SourceCode != null && !SourceCode.Equals(other.SourceCode))
            {
                return false;
            }
            if (EntryFunction == null != (other.EntryFunction == null))
            {
                return false;
            }
            if (EntryFunction != null && !EntryFunction.Equals(other.EntryFunction))
            {
                return false;
            }
            return true;
		}

        public override int GetHashCode ()
        {
            // The base contributes the constant hash of Script's empty anonymous object, so
            // SourceCode and EntryFunction decide the value.
            return new
            {
                Base = base.GetHashCode(),
				SourceCode,
                EntryFunction,
			}.GetHashCode();
        }

        public override string ToString ()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
