/*
 * Holds twenty-one independent on/off flags, one per kind of event, and round-trips them through
 * the hierarchy serializer under keys that are the snake_case form of each property name. Public
 * Serialize and Deserialize forward to protected virtual methods that write and read every flag in
 * declaration order. Equals compares all twenty-one flags and GetHashCode combines the same
 * twenty-one, so the two stay consistent. A new instance carries a fixed default pattern, which
 * any Deserialize call replaces completely.
 */
using System;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    public class EventSelection : ISerializableHierarchy
    {
        /// <summary>
        /// Thirteen flags start true; the eight that start false are AllowedExecution,
        /// ApplicationLimitDenial, TimeLimitDenial, SelfAuthorizedAllow, ScriptedRuleSuccess,
        /// ApplicationStarted, UnableToChangeOwnership and ApplicationElevated.
        /// </summary>
        public bool DeniedExecution { get; set; } = true;

        public bool AllowedExecution { get; set; }

        public bool OverwriteChangedOwner { get; set; } = true;

        public bool RenameChangedOwner { get; set; } = true;

        public bool ApplicationLimitDenial { get; set; }

        public bool TimeLimitDenial { get; set; }

        public bool SelfAuthorization { get; set; } = true;

        public bool SelfAuthorizedAllow { get; set; }

        /// <summary>
        /// Of the three scripted-rule flags, timeout and failure start true while success starts
        /// false.
        /// </summary>
        public bool ScriptedRuleTimeout { get; set; } = true;

        public bool ScriptedRuleFail { get; set; } = true;

        public bool ScriptedRuleSuccess { get; set; }

        public bool ApplicationStarted { get; set; }

        public bool UnableToChangeOwnership { get; set; }

        public bool ApplicationTermination { get; set; } = true;

        public bool ApplicationUserPrivilegesChanged { get; set; } = true;

        public bool SelfElevationAllowed { get; set; } = true;

        public bool UrlRedirection { get; set; } = true;

        public bool ApplicationElevated { get; set; }

        public bool ServiceStartOrStop { get; set; } = true;

        public bool UntrustedFileWithMetadataMatch { get; set; } = true;

        public bool NotLicensed { get; set; } = true;


        /// <summary>
        /// A new instance carries the defaults above until a setter or Deserialize changes them.
        /// </summary>
        public EventSelection()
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
            return "event_selection";
        }
        
        public string EditorTypeName
        {
            get { return DoGetEditorTypeName(); }
        }
        
        /// <summary>
        /// Unlike EventFilteringFile, these keys carry no raise_ prefix; each must stay identical
        /// to the key DoDeserialize reads, or that flag is lost on a round trip.
        /// </summary>
        protected virtual void DoSerialize(IHierarchySerializer serializer)
        {
            serializer.Write("denied_execution", DeniedExecution);
            serializer.Write("allowed_execution", AllowedExecution);
            serializer.Write("overwrite_changed_owner", OverwriteChangedOwner);
            serializer.Write("rename_changed_owner", RenameChangedOwner);
            serializer.Write("application_limit_denial", ApplicationLimitDenial);
            serializer.Write("time_limit_denial", TimeLimitDenial);
            serializer.Write("self_authorization", SelfAuthorization);
            serializer.Write("self_authorized_allow", SelfAuthorizedAllow);
            serializer.Write("scripted_rule_timeout", ScriptedRuleTimeout);
            serializer.Write("scripted_rule_fail", ScriptedRuleFail);
            serializer.Write("scripted_rule_success", ScriptedRuleSuccess);
            serializer.Write("application_started", ApplicationStarted);
            serializer.Write("unable_to_change_ownership", UnableToChangeOwnership);
            serializer.Write("application_termination", ApplicationTermination);
            serializer.Write("application_user_privileges_changed", ApplicationUserPrivilegesChanged);
            serializer.Write("self_elevation_allowed", SelfElevationAllowed);
            serializer.Write("url_redirection", UrlRedirection);
            serializer.Write("application_elevated", ApplicationElevated);
            serializer.Write("service_start_or_stop", ServiceStartOrStop);
            serializer.Write("untrusted_file_with_metadata_match", UntrustedFileWithMetadataMatch);
            serializer.Write("not_licensed", NotLicensed);
        }
        
        /// <summary>
        /// Every flag is assigned here, so no initializer value survives a Deserialize; a flag gets
        /// whatever ReadBool returns for its key, not its default.
        /// </summary>
        protected virtual void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            DeniedExecution = deserializer.ReadBool("denied_execution");
            AllowedExecution = deserializer.ReadBool("allowed_execution");
            OverwriteChangedOwner = deserializer.ReadBool("overwrite_changed_owner");
            RenameChangedOwner = deserializer.ReadBool("rename_changed_owner");
            ApplicationLimitDenial = deserializer.ReadBool("application_limit_denial");
            TimeLimitDenial = deserializer.ReadBool("time_limit_denial");
            SelfAuthorization = deserializer.ReadBool("self_authorization");
            SelfAuthorizedAllow = deserializer.ReadBool("self_authorized_allow");
            ScriptedRuleTimeout = deserializer.ReadBool("scripted_rule_timeout");
            ScriptedRuleFail = deserializer.ReadBool("scripted_rule_fail");
            ScriptedRuleSuccess = deserializer.ReadBool("scripted_rule_success");
            ApplicationStarted = deserializer.ReadBool("application_started");
            UnableToChangeOwnership = deserializer.ReadBool("unable_to_change_ownership");
            ApplicationTermination = deserializer.ReadBool("application_termination");
            ApplicationUserPrivilegesChanged = deserializer.ReadBool("application_user_privileges_changed");
            SelfElevationAllowed = deserializer.ReadBool("self_elevation_allowed");
            UrlRedirection = deserializer.ReadBool("url_redirection");
            ApplicationElevated = deserializer.ReadBool("application_elevated");
            ServiceStartOrStop = deserializer.ReadBool("service_start_or_stop");
            UntrustedFileWithMetadataMatch = deserializer.ReadBool("untrusted_file_with_metadata_match");
            NotLicensed = deserializer.ReadBool("not_licensed");
        }
        
        /// <summary>
        /// Flags are checked in declaration order and the first difference returns false; all
        /// twenty-one must match for true.
        /// </summary>
        public override bool Equals(Object obj)
        {
            EventSelection other = obj as EventSelection;
            if (other == null)
            {
                return false;
            }
            
            // The exact type must match, so a subclass instance never equals a plain
            // EventSelection.
            if (GetType() != other.GetType())
            {
                return false;
            }
            
            if (!DeniedExecution.Equals(other.DeniedExecution))
            {
                return false;
            }
            
            if (!AllowedExecution.Equals(other.AllowedExecution))
            {
                return false;
            }
            
            if (!OverwriteChangedOwner.Equals(other.OverwriteChangedOwner))
            {
                return false;
            }
            
            if (!RenameChangedOwner.Equals(other.RenameChangedOwner))
            {
                return false;
            }
            
            if (!ApplicationLimitDenial.Equals(other.ApplicationLimitDenial))
            {
                return false;
            }
            
            if (!TimeLimitDenial.Equals(other.TimeLimitDenial))
            {
                return false;
            }
            
            if (!SelfAuthorization.Equals(other.SelfAuthorization))
            {
                return false;
            }
            
            if (!SelfAuthorizedAllow.Equals(other.SelfAuthorizedAllow))
            {
                return false;
            }
            
            if (!ScriptedRuleTimeout.Equals(other.ScriptedRuleTimeout))
            {
                return false;
            }
            
            if (!ScriptedRuleFail.Equals(other.ScriptedRuleFail))
            {
                return false;
            }
            
            if (!ScriptedRuleSuccess.Equals(other.ScriptedRuleSuccess))
            {
                return false;
            }
            
            if (!ApplicationStarted.Equals(other.ApplicationStarted))
            {
                return false;
            }
            
            if (!UnableToChangeOwnership.Equals(other.UnableToChangeOwnership))
            {
                return false;
            }
            
            if (!ApplicationTermination.Equals(other.ApplicationTermination))
            {
                return false;
            }
            
            if (!ApplicationUserPrivilegesChanged.Equals(other.ApplicationUserPrivilegesChanged))
            {
                return false;
            }
            
            if (!SelfElevationAllowed.Equals(other.SelfElevationAllowed))
            {
                return false;
            }
            
            if (!UrlRedirection.Equals(other.UrlRedirection))
            {
                return false;
            }
            
            if (!ApplicationElevated.Equals(other.ApplicationElevated))
            {
                return false;
            }
            
            if (!ServiceStartOrStop.Equals(other.ServiceStartOrStop))
            {
                return false;
            }
            
            if (!UntrustedFileWithMetadataMatch.Equals(other.UntrustedFileWithMetadataMatch))
            {
                return false;
            }
            
            // Adding a new flag means adding it to DoSerialize, DoDeserialize, this method and
            // GetHashCode, or equal-looking objects can compare or hash differently.
            if (!NotLicensed.Equals(other.NotLicensed))
            {
                return false;
            }
            
            return true;
        }
        
        public override int GetHashCode()
        {
            // The anonymous type combines the same twenty-one flags that Equals compares, so
            // objects that Equals accepts produce the same hash.
            return new {
                DeniedExecution,
                AllowedExecution,
                OverwriteChangedOwner,
                RenameChangedOwner,
                ApplicationLimitDenial,
                TimeLimitDenial,
                SelfAuthorization,
                SelfAuthorizedAllow,
                ScriptedRuleTimeout,
                ScriptedRuleFail,
                ScriptedRuleSuccess,
                ApplicationStarted,
                UnableToChangeOwnership,
                ApplicationTermination,
                ApplicationUserPrivilegesChanged,
                SelfElevationAllowed,
                UrlRedirection,
                ApplicationElevated,
                ServiceStartOrStop,
                UntrustedFileWithMetadataMatch,
                NotLicensed }.GetHashCode();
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
