/*
 * Holds one name/value string pair that can be written to and read back from a hierarchical
 * serializer, compared by value, and printed as its serialized form. The public Serialize and
 * Deserialize entry points forward to protected virtual hooks. A subclass can add fields by
 * overriding DoSerialize and DoDeserialize, as long as the keys it writes and reads stay in step.
 */
using System;
using ParseLibrary;
using ParseLibrary.Utilities;
using Common.Auditing;
namespace AcObjectModel {
    public class AdvancedSetting : ISerializableHierarchy {
        /// <summary>
        /// The parameterless constructor is internal, so code outside this assembly has to supply
        /// both strings; here Name and Value stay null until set.
        /// </summary>
        internal AdvancedSetting() {
        }
        public AdvancedSetting(string name, string value) {
            Name = name;
            Value = value;
        }
        public void Serialize(IHierarchySerializer serializer) {
            DoSerialize(serializer);
        }
        public void Deserialize(IHierarchyDeserializer deserializer) {
            DoDeserialize(deserializer);
        }
        protected virtual string DoGetEditorTypeName() {
            return @"advanced_setting";
        }
        public string EditorTypeName {
            get {
                return DoGetEditorTypeName();
            }
        }
        public string Name {
            get;
            set;
        }
        public string Value {
            get;
            set;
        }
        protected virtual void DoSerialize(IHierarchySerializer serializer) {
            serializer.Write("name", Name);
            serializer.Write("value", Value);
        }
        protected virtual void DoDeserialize(IHierarchyDeserializer deserializer) {
            Name = deserializer.ReadStringWithoutDefault("name");
            Value = deserializer.ReadStringWithoutDefault("value");
        }
        /// <summary>
        /// Two settings are equal only when their runtime types match exactly and both strings
        /// match ordinally, with two nulls counting as equal. A subclass instance is therefore
        /// never equal to a base instance holding the same pair.
        /// </summary>
        public override bool Equals(object obj) {
            AdvancedSetting compareWith = obj as AdvancedSetting;
            if (ReferenceEquals(compareWith, null)) {
                return false;
            }
            if (!GetType().Equals(compareWith.GetType())) {
                // They're not the same object type so they can't be equal.
                return false;
            }
            // Test for equality even if one or both properties are null.
            if ((Name == null) != (compareWith.Name == null)) {
                return false;
            }
            if ((Name != null) && !Name.Equals(compareWith.Name)) {
                return false;
            }
            if ((Value == null) != (compareWith.Value == null)) {
                return false;
            }
            if ((Value != null) && !Value.Equals(compareWith.Value)) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Hashes the same two strings that Equals compares, so equal settings always give equal
        /// hashes.
        /// </summary>
        public override int GetHashCode() {
            return new {
                Name,
                Value
            }.GetHashCode();
        }
        public override String ToString() {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
