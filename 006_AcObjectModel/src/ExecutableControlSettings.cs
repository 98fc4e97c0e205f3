/*
 * Groups five nested settings objects, covering trusted ownership, rules, validation, application
 * termination and allowed times, and serializes each as a child object under its own key.
 * Deserialize rebuilds each child through ReadObject and casts the result to the expected type.
 * Equals walks the five members in order, treating a pair of nulls as equal and otherwise using
 * each member's own Equals. GetHashCode combines the members' own hash codes, so both comparisons
 * reach only as deep as the nested types make them.
 */
using System;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    public class ExecutableControlSettings : ISerializableHierarchy
    {
        /// <summary>
        /// Every member starts as a fresh instance, so a new object has no null children; only a
        /// setter or deserialization can leave one null.
        /// </summary>
        public TrustedOwnershipSettings TrustedOwnershipSettings { get; set; } = new TrustedOwnershipSettings();

        public ExecutableControlRuleSettings ExecutableControlRuleSettings { get; set; } = new ExecutableControlRuleSettings();

        public ExecutableControlValidationSettings ExecutableControlValidationSettings { get; set; } = new ExecutableControlValidationSettings();

        public ApplicationTerminationSettings ApplicationTerminationSettings { get; set; } = new ApplicationTerminationSettings();

        public AllowedTimeSettings AllowedTimeSettings { get; set; } = new AllowedTimeSettings();


        public ExecutableControlSettings()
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
            return "executable_control_settings";
        }
        
        public string EditorTypeName
        {
            get { return DoGetEditorTypeName(); }
        }
        
        
        /// <summary>
        /// Each child is passed whole, leaving its fields to the serializer and the child; each key
        /// must stay identical to the one DoDeserialize reads.
        /// </summary>
        protected virtual void DoSerialize(IHierarchySerializer serializer)
        {
            serializer.Write("trusted_ownership_settings", TrustedOwnershipSettings);
            serializer.Write("executable_control_rule_settings", ExecutableControlRuleSettings);
            serializer.Write("executable_control_validation_settings", ExecutableControlValidationSettings);
            serializer.Write("application_termination_settings", ApplicationTerminationSettings);
            serializer.Write("allowed_time_settings", AllowedTimeSettings);
        }
        
        protected virtual void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            // A result of the wrong type makes the cast throw InvalidCastException, while a null
            // result passes through and leaves the member null, which Equals and GetHashCode
            // accept. The string AcObjectModel is the same as this namespace's name.
            TrustedOwnershipSettings = (TrustedOwnershipSettings)deserializer.ReadObject("trusted_ownership_settings", "AcObjectModel");
            ExecutableControlRuleSettings = (ExecutableControlRuleSettings)deserializer.ReadObject("executable_control_rule_settings", "AcObjectModel");
            ExecutableControlValidationSettings = (ExecutableControlValidationSettings)deserializer.ReadObject("executable_control_validation_settings", "AcObjectModel");
            ApplicationTerminationSettings = (ApplicationTerminationSettings)deserializer.ReadObject("application_termination_settings", "AcObjectModel");
            AllowedTimeSettings = (AllowedTimeSettings)deserializer.ReadObject("allowed_time_settings", "AcObjectModel");
        }
        
        public override bool Equals(Object obj)
        {
            ExecutableControlSettings other = obj as ExecutableControlSettings;
            if (other == null)
            {
                return false;
            }
            
            // The exact type must match, so a subclass instance never equals a plain
            // ExecutableControlSettings.
            if (GetType() != other.GetType())
            {
                return false;
            }
            
            // For example, if this TrustedOwnershipSettings is null and the other's is not, the
            // objects differ here, before the nested Equals is ever called.
            if ((TrustedOwnershipSettings == null) != (other.TrustedOwnershipSettings == null))
            {
                return false;
            }
            
            if (TrustedOwnershipSettings != null && !TrustedOwnershipSettings.Equals(other.TrustedOwnershipSettings))
            {
                return false;
            }
            
            if ((ExecutableControlRuleSettings == null) != (other.ExecutableControlRuleSettings == null))
            {
                return false;
            }
            
            if (ExecutableControlRuleSettings != null && !ExecutableControlRuleSettings.Equals(other.ExecutableControlRuleSettings))
            {
                return false;
            }
            
            if ((ExecutableControlValidationSettings == null) != (other.ExecutableControlValidationSettings == null))
            {
                return false;
            }
            
            if (ExecutableControlValidationSettings != null && !ExecutableControlValidationSettings.Equals(other.ExecutableControlValidationSettings))
            {
                return false;
            }
            
            if ((ApplicationTerminationSettings == null) != (other.ApplicationTerminationSettings == null))
            {
                return false;
            }
            
            if (ApplicationTerminationSettings != null && !ApplicationTerminationSettings.Equals(other.ApplicationTerminationSettings))
            {
                return false;
            }
            
            if ((AllowedTimeSettings == null) != (other.AllowedTimeSettings == null))
            {
                return false;
            }
            
            if (AllowedTimeSettings != null && !AllowedTimeSettings.Equals(other.AllowedTimeSettings))
            {
                return false;
            }
            
            return true;
        }
        
        public override int GetHashCode()
        {
            // Anonymous-type hashing calls each member's own GetHashCode and maps a null member to
            // a fixed value, so a null child does not throw here.
            return new {
                TrustedOwnershipSettings,
                ExecutableControlRuleSettings,
                ExecutableControlValidationSettings,
                ApplicationTerminationSettings,
                AllowedTimeSettings }.GetHashCode();
        }
        
        /// <summary>
        /// The text comes from HierarchySerializerWithoutSchema rather than from a field list in
        /// this class.
        /// </summary>
        public override String ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
