/*
 * Holds PowerShell source text as a Script subclass tagged "power_shell_script". It writes and
 * reads that text under the key "source_code" after the empty Script hooks run. Two instances are
 * equal when their runtime types match and their source strings match exactly.
 */
using System;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    public class PowerShellScript : Script
    {
        internal PowerShellScript ()
        {
        }

        /// <summary>
        /// A null source is allowed, and both Equals and GetHashCode accept it.
        /// </summary>
        public PowerShellScript (string sourceCode)
        {
            SourceCode = sourceCode;
        }

        protected override string DoGetEditorTypeName ()
        {
            return "power_shell_script";
        }

        public string SourceCode { get; set; }

        protected override void DoSerialize (IHierarchySerializer serializer)
        {
			base.DoSerialize(serializer);
			serializer.Write("source_code", SourceCode);

		}
		
        protected override void DoDeserialize (IHierarchyDeserializer deserializer)
        {
			base.DoDeserialize(deserializer);
			SourceCode = deserializer.ReadStringWithoutDefault("source_code");
		}

        public override bool Equals (object obj)
        {
            PowerShellScript other = obj as PowerShellScript;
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
            // The comparison is ordinal and case-sensitive, so sources that differ only in letter
            // case or whitespace are unequal.
            if (SourceCode != null && !SourceCode.Equals(other.SourceCode))
            {
                return false;
            }
            return true;
		}

        public override int GetHashCode ()
        {
            return new
            {
                Base = base.GetHashCode(),
				SourceCode,
			}.GetHashCode();
        }

        public override string ToString ()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
