/*
 * Holds the top-level switches for executable control, privilege management and browser control,
 * the selected HashAlgorithm and a list of AdvancedSetting entries, and moves them to and from a
 * hierarchy through IHierarchySerializer and IHierarchyDeserializer. The public Serialize and
 * Deserialize calls pass straight to protected virtual DoSerialize and DoDeserialize, which write
 * and read one keyed entry per property. Equals and GetHashCode cover the same five values, so
 * instances built separately from the same data count as equal.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    public class ConfigurationSettings : ISerializableHierarchy
    {
        /// <summary>
        /// Executable control and privilege management start enabled, BrowserControlEnabled starts
        /// false and HashAlgorithm starts at the enum's zero value; DoDeserialize overwrites all of
        /// them, so these defaults only matter for instances created in code.
        /// </summary>
        public bool ExecutableControlEnabled { get; set; } = true;

        public bool PrivilegeManagementEnabled { get; set; } = true;

        public List<AdvancedSetting> AdvancedSettings { get; set; } = new List<AdvancedSetting>();


        public ConfigurationSettings()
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
        /// A subclass can override this to report a different name through EditorTypeName.
        /// </summary>
        protected virtual string DoGetEditorTypeName()
        {
            return "configuration_settings";
        }
        
        public string EditorTypeName
        {
            get { return DoGetEditorTypeName(); }
        }
        
        public HashAlgorithm HashAlgorithm { get; set; }

        public bool BrowserControlEnabled { get; set; }
        
        protected virtual void DoSerialize(IHierarchySerializer serializer)
        {
            // Each key here must stay identical to the one DoDeserialize reads; the list goes out
            // under the singular key advanced_setting.
            serializer.Write("hash_algorithm", HashAlgorithm);
            serializer.Write("executable_control_enabled", ExecutableControlEnabled);
            serializer.Write("privilege_management_enabled", PrivilegeManagementEnabled);
            serializer.Write("browser_control_enabled", BrowserControlEnabled);
            serializer.Write("advanced_setting", AdvancedSettings);
        }
        
        protected virtual void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            HashAlgorithm = (HashAlgorithm)deserializer.ReadEnum("hash_algorithm", typeof(HashAlgorithm));
            ExecutableControlEnabled = deserializer.ReadBool("executable_control_enabled");
            PrivilegeManagementEnabled = deserializer.ReadBool("privilege_management_enabled");
            BrowserControlEnabled = deserializer.ReadBool("browser_control_enabled");
            // Cast converts items as ToList enumerates them, so an item that is not an
            // AdvancedSetting throws InvalidCastException; ToList then replaces the whole list
            // rather than adding to the existing one.
            AdvancedSettings = deserializer.ReadArray("advanced_setting", "AcObjectModel").Cast<AdvancedSetting>().ToList();
        }
        
        public override bool Equals(Object obj)
        {
            ConfigurationSettings other = obj as ConfigurationSettings;
            if (other == null)
            {
                return false;
            }
            
            // The exact type must match, so an instance of a subclass never equals a plain
            // ConfigurationSettings, even with the same values.
            if (GetType() != other.GetType())
            {
                return false;
            }
            
            if (!HashAlgorithm.Equals(other.HashAlgorithm))
            {
                return false;
            }
            
            if (!ExecutableControlEnabled.Equals(other.ExecutableControlEnabled))
            {
                return false;
            }
            
            if (!PrivilegeManagementEnabled.Equals(other.PrivilegeManagementEnabled))
            {
                return false;
            }
            
            if (!BrowserControlEnabled.Equals(other.BrowserControlEnabled))
            {
                return false;
            }
            
            // Two null lists count as equal and one null list makes the objects differ; otherwise
            // SequenceEqual needs the same count and each pair equal in order, so [a, b] and [b,
            // a] differ.
            if ((AdvancedSettings == null) != (other.AdvancedSettings == null))
            {
                return false;
            }
            
            if (AdvancedSettings != null && !AdvancedSettings.SequenceEqual(other.AdvancedSettings))
            {
                return false;
            }
            
            return true;
        }
        
        /// <summary>
        /// The list is hashed by its contents in order, so two objects that Equals accepts hash
        /// equally even when they hold separate list instances.
        /// </summary>
        public override int GetHashCode()
        {
            return new {
                HashAlgorithm,
                ExecutableControlEnabled,
                PrivilegeManagementEnabled,
                BrowserControlEnabled,
                AdvancedSettings = AdvancedSettings.SequenceHash() }.GetHashCode();
        }
        
        public override String ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
