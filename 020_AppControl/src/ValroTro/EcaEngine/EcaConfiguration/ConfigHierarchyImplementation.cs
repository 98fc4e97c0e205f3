/*
 * Three hierarchy classes that mirror, class for class, the schema that GetSchemaText returns.
 * Each class writes and reads its fields under the schema's field names through virtual
 * DoSerialize and DoDeserialize, so a subclass can extend both. Equality and hash codes compare by
 * value, settings included, element by element and in order. CreateFromText is the way from h-doc
 * text to an object, and ToString goes back to text through the same serializer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ParseLibrary.Utilities;

namespace ValroTro.EcaEngine.EcaConfiguration
{
    /// <summary>
    /// The root node of the ECA configuration: optional engineering keys, two workflow strings and
    /// an ordered list of name and data settings.
    /// </summary>
    public class EcaConfiguration : ISerializableHierarchyRoot, ISerializableHierarchy
    {
        public List<EcaSettings> Settings
        {
            get;
            set;
        }
        public EcaConfiguration()
        {
            // Starts with an empty list, so a new object serializes an empty settings array rather
            // than null.
            Settings = new List<EcaSettings>();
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
        /// Returns the schema class name "eca_configuration", which EditorTypeName exposes; a
        /// subclass may override it.
        /// </summary>
        protected virtual string DoGetEditorTypeName()
        {
            return "eca_configuration";
        }

        public string EditorTypeName
        {
            get { return DoGetEditorTypeName(); }
        }

        public EcaEngineeringKeys EngineeringKeys
        {
            get;
            set;
        }

        public string EnglishWorkflow
        {
            get;
            set;
        }

        public string RulesEngineWorkflow
        {
            get;
            set;
        }

        /// <summary>
        /// Keys follow the order of the schema fields; changing any name breaks reading documents
        /// written with the old one.
        /// </summary>
        protected virtual void DoSerialize(IHierarchySerializer serializer)
        {
            serializer.Write("engineering_keys", EngineeringKeys);
            serializer.Write("english_workflow", EnglishWorkflow);
            serializer.Write("rules_engine_workflow", RulesEngineWorkflow);
            serializer.Write("settings", Settings);
        }

        protected virtual void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            // The string argument names the namespace the deserializer uses to build the nested
            // object, which is then cast to the keys type.
            EngineeringKeys = (EcaEngineeringKeys)deserializer.ReadObjectWithoutDefault("engineering_keys", "ValroTro.EcaEngine.EcaConfiguration");
            EnglishWorkflow = deserializer.ReadStringWithoutDefault("english_workflow");
            RulesEngineWorkflow = deserializer.ReadStringWithoutDefault("rules_engine_workflow");
            // The settings list is always replaced by a new list built from the array that was
            // read, never merged into the existing one.
            Settings = new List<EcaSettings>(deserializer.ReadArray("settings", "ValroTro.EcaEngine.EcaConfiguration").Cast<EcaSettings>());
        }

        public override bool Equals(object obj)
        {
            EcaConfiguration other = obj as EcaConfiguration;
            if (other == null)
            {
                return false;
            }
            if (this.GetType() != other.GetType())
            {
                return false;
            }
            // The comparison reads as (EngineeringKeys == null) != (other.EngineeringKeys ==
            // null), so it fails when exactly one side is null; both null counts as equal.
            if (EngineeringKeys == null != (other.EngineeringKeys == null))
            {
                return false;
            }
            // When both sides are set, the keys' own Equals compares their two flags.
            if (EngineeringKeys != null && !EngineeringKeys.Equals(other.EngineeringKeys))
            {
                return false;
            }
            if (EnglishWorkflow == null != (other.EnglishWorkflow == null))
            {
                return false;
            }
            if (EnglishWorkflow != null && !EnglishWorkflow.Equals(other.EnglishWorkflow))
            {
                return false;
            }
            if (RulesEngineWorkflow == null != (other.RulesEngineWorkflow == null))
            {
                return false;
            }
            if (RulesEngineWorkflow != null && !RulesEngineWorkflow.Equals(other.RulesEngineWorkflow))
            {
                return false;
            }
            if (Settings == null != (other.Settings == null))
            {
                return false;
            }
            // SequenceEqual calls EcaSettings.Equals pair by pair, so the same settings in a
            // different order make the configurations unequal.
            if (Settings != null && !Settings.SequenceEqual(other.Settings))
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Combines the three scalar fields with a content hash of the list in an anonymous type,
        /// agreeing with Equals: for settings [a, b] the list hash is (17 * 31 + hash(a)) * 31 +
        /// hash(b), with 0 for a null element.
        /// </summary>
        public override int GetHashCode()
        {
            // The settings are hashed by content, in order, so two equal configurations with
            // different list instances give the same hash code.
            int settingsHash = Settings == null ? 0 : Settings.Aggregate(17, (h, s) => unchecked(h * 31 + (s == null ? 0 : s.GetHashCode())));
            return new { EngineeringKeys, EnglishWorkflow, RulesEngineWorkflow, settingsHash }.GetHashCode();
        }

        /// <summary>
        /// Uses the Text output of the schema-aware serializer, whereas the policy writers take its
        /// Json output.
        /// </summary>
        public override string ToString()
        {
            var result = HierarchySerializer.Serialize(this);
            return result.Text;
        }

        /// <summary>
        /// The file name is optional and is passed to the deserializer with the text; the object
        /// starts with an empty settings list until Deserialize replaces it.
        /// </summary>
        public static EcaConfiguration CreateFromText(string doc, string docFileName = null)
        {
            var deserializer = new HierarchyDeserializer(doc, docFileName);
            EcaConfiguration obj = new EcaConfiguration();
            obj.Deserialize(deserializer);
            return obj;
        }

        /// <summary>
        /// Gets the text for the h-doc schema.
        /// </summary>
        /// <returns>Text of schema.</returns>
        public static string GetSchemaText()
        {
            // Declares three classes: engineering keys is optional, english_workflow is optional,
            // and settings is marked many. Both bool keys default to false. The two raw
            // descriptions open and close with the same marker, so their quotes and line breaks
            // stay literal.
            return "class eca_configuration\r\n" +
                "    optional eca_engineering_keys engineering_keys\r\n" +
                "    string english_workflow\r\n" +
                "        description \"This isn't used by the Ixralio Engine, but can be filled in for your reference\"\r\n" +
                "        optional true\r\n" +
                "    string rules_engine_workflow\r\n" +
                "        description raw_b7c2c540c48843fb85d4d2cc6d97c635\"Workflow compiled into json format used by the rules engine. To paste in raw text, pre and post fix string like this:\n" +
                " raw<guidHere>\"Whatever data here.\"raw<sameGuidHere>\"raw_b7c2c540c48843fb85d4d2cc6d97c635\r\n" +
                "    many eca_settings settings\r\n" +
                "class eca_settings\r\n" +
                "    symbol name\r\n" +
                "        description raw_db6c164a93b846669d0d03ed32ec7486\"To paste in raw text, pre and post fix string like this:\n" +
                " raw<guidHere>\"Whatever data here.\"raw<sameGuidHere>\"raw_db6c164a93b846669d0d03ed32ec7486\r\n" +
                "    string data\r\n" +
                "    inline_field name\r\n" +
                "    inline_field data\r\n" +
                "class eca_engineering_keys\r\n" +
                "    description \"Provide the details of the engineering keys supported by this engine and components\"\r\n" +
                "    bool alternative_user_group_test false\r\n" +
                "        description \"Specifies that user group conditions should be dynamic and should use the OID LDAP_MATCHING_RULE_IN_CHAIN.  (Only works if AD server is > 2003 SP2\"\r\n" +
                "    bool ica_override false\r\n";
        }

        /// <summary>
        /// Gets the text for the h-doc schema.
        /// </summary>
        public string SchemaText
        {
            get
            {
                // An instance view of the static schema, so every instance reports identical text.
                return EcaConfiguration.GetSchemaText();
            }
        }
    }
    /// <summary>
    /// One named setting, a symbol name with string data; the schema marks both fields
    /// inline_field.
    /// </summary>
    public class EcaSettings : ISerializableHierarchy
    {
        internal EcaSettings()
        {
        }
        public EcaSettings(ParseLibrary.Symbol name, string data)
        {
            // The public constructor sets both fields, whereas the internal parameterless one
            // leaves them null until Deserialize fills them.
            Name = name;
            Data = data;
        }
        public void Serialize(IHierarchySerializer serializer)
        {
            DoSerialize(serializer);
        }

        public void Deserialize(IHierarchyDeserializer deserializer)
        {
            DoDeserialize(deserializer);
        }

        protected virtual string DoGetEditorTypeName()
        {
            return "eca_settings";
        }

        public string EditorTypeName
        {
            get { return DoGetEditorTypeName(); }
        }

        public ParseLibrary.Symbol Name
        {
            get;
            set;
        }

        public string Data
        {
            get;
            set;
        }

        protected virtual void DoSerialize(IHierarchySerializer serializer)
        {
            serializer.Write("name", Name);
            serializer.Write("data", Data);
        }

        protected virtual void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            // Both fields are read without defaults, matching a schema that marks neither as
            // optional.
            Name = deserializer.ReadSymbolWithoutDefault("name");
            Data = deserializer.ReadStringWithoutDefault("data");
        }

        public override bool Equals(object obj)
        {
            EcaSettings other = obj as EcaSettings;
            if (other == null)
            {
                return false;
            }
            if (this.GetType() != other.GetType())
            {
                return false;
            }
            // ReferenceEquals tests the Name symbol for null without calling any == operator the
            // Symbol type may define.
            if (ReferenceEquals(Name, null) != ReferenceEquals(other.Name, null))
            {
                return false;
            }
            if (!ReferenceEquals(Name, null) && !Name.Equals(other.Name))
            {
                return false;
            }
            if (Data == null != (other.Data == null))
            {
                return false;
            }
            if (Data != null && !Data.Equals(other.Data))
            {
                return false;
            }
            
            return true;
        }

        public override int GetHashCode()
        {
            // Hashes the name and data together, so settings that are equal by Equals hash alike.
            return new { Name, Data }.GetHashCode();
        }

        public override string ToString()
        {
            // Serialized without the schema, unlike the root's ToString.
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
    /// <summary>
    /// The two boolean engineering flags of the configuration; both default to false, both in the
    /// schema and on a new object.
    /// </summary>
    public class EcaEngineeringKeys : ISerializableHierarchy
    {
        public EcaEngineeringKeys()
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

        protected virtual string DoGetEditorTypeName()
        {
            return "eca_engineering_keys";
        }

        public string EditorTypeName
        {
            get { return DoGetEditorTypeName(); }
        }

        public bool AlternativeUserGroupTest
        {
            get;
            set;
        }

        public bool IcaOverride
        {
            get;
            set;
        }

        protected virtual void DoSerialize(IHierarchySerializer serializer)
        {
            serializer.Write("alternative_user_group_test", AlternativeUserGroupTest);
            serializer.Write("ica_override", IcaOverride);
        }

        protected virtual void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            // Each flag is read with ReadBool rather than the without-default reads used
            // elsewhere, fitting the schema defaults of false.
            AlternativeUserGroupTest = deserializer.ReadBool("alternative_user_group_test");
            IcaOverride = deserializer.ReadBool("ica_override");
        }

        public override bool Equals(object obj)
        {
            EcaEngineeringKeys other = obj as EcaEngineeringKeys;
            if (other == null)
            {
                return false;
            }
            if (this.GetType() != other.GetType())
            {
                return false;
            }
            // Both flags must match for equality; there are no reference fields, so no null checks
            // are needed.
            if (!AlternativeUserGroupTest.Equals(other.AlternativeUserGroupTest))
            {
                return false;
            }
            if (!IcaOverride.Equals(other.IcaOverride))
            {
                return false;
            }
            
            return true;
        }

        public override int GetHashCode()
        {
            return new { AlternativeUserGroupTest, IcaOverride }.GetHashCode();
        }

        public override string ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
