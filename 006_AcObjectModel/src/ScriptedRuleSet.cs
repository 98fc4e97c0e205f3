/*
 * Extends RuleSet with a name, an execution option, a logon-wait flag, a timeout in seconds and
 * one Script, which may be any Script subclass. Each hook runs the base version first, then
 * handles its own members in a fixed order under fixed keys. Equals and GetHashCode cover the same
 * members after the base.
 */
using System;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    public class ScriptedRuleSet : RuleSet
    {
        /// <summary>
        /// The 30-second default holds only for objects built in code. DoDeserialize always
        /// overwrites it with the value read for "timeout_seconds".
        /// </summary>
        public int TimeoutSeconds { get; set; } = 30;

        internal ScriptedRuleSet ()
        {
        }

        public ScriptedRuleSet (string name)
        {
            Name = name;
        }

        protected override string DoGetEditorTypeName ()
        {
            return "scripted_rule_set";
        }

        public string Name { get; set; }
        /// <summary>
        /// ExecutionOption and the flag below are value types, so unset they hold the enum's zero
        /// value and false.
        /// </summary>
        public ExecutionOption ExecutionOption { get; set; }
        public bool DoNotExecuteUntilLogonIsComplete { get; set; }
        public Script Script { get; set; }

        protected override void DoSerialize (IHierarchySerializer serializer)
        {
			base.DoSerialize(serializer);
			serializer.Write("name", Name);
            serializer.Write("execution_option", this.ExecutionOption);
            serializer.Write("do_not_execute_until_logon_is_complete", DoNotExecuteUntilLogonIsComplete);
            serializer.Write("timeout_seconds", TimeoutSeconds);
            // The script is written as a nested object, and its own DoSerialize chain decides its
            // fields. For a PowerShellScript, for example, that is source_code.
            serializer.Write("script", this.Script);

		}
		
        protected override void DoDeserialize (IHierarchyDeserializer deserializer)
        {
			base.DoDeserialize(deserializer);
			Name = deserializer.ReadStringWithoutDefault("name");
            // The returned object is unboxed to ExecutionOption, so it must hold a value of that
            // enum type.
            this.ExecutionOption = (ExecutionOption)deserializer.ReadEnum("execution_option", typeof(ExecutionOption));
            DoNotExecuteUntilLogonIsComplete = deserializer.ReadBool("do_not_execute_until_logon_is_complete");
            TimeoutSeconds = deserializer.ReadInt("timeout_seconds");
            // The read object is stored through the abstract Script type. The cast accepts null
            // and any Script subclass.
            this.Script = (Script)deserializer.ReadObjectWithoutDefault("script", "AcObjectModel");
		}

        public override bool Equals (object obj)
        {
            ScriptedRuleSet other = obj as ScriptedRuleSet;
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
            if (Name == null != (other.Name == null))
            {
                return false;
            }
            if (Name != null && !Name.Equals(other.Name))
            {
                return false;
            }
            // Value-type members are compared with Equals directly and need no null checks.
            if (!this.ExecutionOption.Equals(other.ExecutionOption))
            {
                return false;
            }
            if (!DoNotExecuteUntilLogonIsComplete.Equals(other.DoNotExecuteUntilLogonIsComplete))
            {
                return false;
            }
            if (!TimeoutSeconds.Equals(other.TimeoutSeconds))
            {
                return false;
            }
            if (this.Script == null != (other.Script == null))
            {
                return false;
            }
            // Virtual dispatch runs the concrete script's Equals, which also requires identical
            // runtime types. A PowerShellScript and a VisualBasicScript therefore never match.
            if (this.Script != null && !this.Script.Equals(other.Script))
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
				Name,
                this.ExecutionOption,
                DoNotExecuteUntilLogonIsComplete,
                TimeoutSeconds,
                this.Script,
			}.GetHashCode();
        }

        public override string ToString ()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
