/*
 * Defines the root object of a configuration hierarchy and how it converts to and from text. It
 * holds free-text notes, five settings objects and two lists: rule item collections and rule sets.
 * CreateFromText builds a HierarchyDeserializer over the text, creates an empty instance through
 * the internal constructor, then calls Deserialize, which reaches DoDeserialize and reads each
 * property by key. Serialize reaches DoSerialize, which writes the same keys, and ToString hands
 * the instance to HierarchySerializer to get text back. Equals and GetHashCode compare by value,
 * lists included, and GetSchemaText returns the schema whose field names match those keys.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
	/// <summary>
	/// Root of the serializable hierarchy. The eight properties below are the complete set written,
	/// read, compared and hashed by the methods of this class, so a new property has to be added to
	/// each of them and to the schema text to take part.
	/// </summary>
	public class Configuration : ISerializableHierarchyRoot
	{
		/// <summary>
		/// Starts as an empty string, matching the schema's default of an empty string for notes.
		/// It is replaced by whatever ReadString returns when the object is deserialized.
		/// </summary>
		public string Notes { get; set; } = "";
		/// <summary>
		/// Each settings property starts as a fresh instance, so a newly constructed object has no
		/// null members. The setters and the deserializer can still store null, which is why Equals
		/// checks each one for null before comparing.
		/// </summary>
		public ConfigurationSettings ConfigurationSettings { get; set; } = new ConfigurationSettings();
		public ExecutableControlSettings ExecutableControlSettings { get; set; } = new ExecutableControlSettings();
		public PrivilegeManagementSettings PrivilegeManagementSettings { get; set; } = new PrivilegeManagementSettings();
		public EventSettings EventSettings { get; set; } = new EventSettings();
		public MessageSettings MessageSettings { get; set; } = new MessageSettings();
		/// <summary>
		/// Written and read under the singular key "rule_item_collection", matching the schema's
		/// "many rule_item_collection" field. Equals compares its elements one by one in order.
		/// </summary>
		public List<RuleItemCollection> RuleItemCollections { get; set; } = new List<RuleItemCollection>();
		/// <summary>
		/// In the schema, rule_set is abstract, and user_rule_set, group_rule_set,
		/// scripted_rule_set, device_rule_set and process_rule_set are declared on it. The list is
		/// compared element by element in order, like RuleItemCollections.
		/// </summary>
		public List<RuleSet> RuleSets { get; set; } = new List<RuleSet>();
	
		/// <summary>
		/// Internal, matching the schema attribute simple_c_sharp_no_public_constructor. Code
		/// outside the assembly gets instances from CreateWithDefaults or CreateFromText instead. A
		/// constructed instance holds only the property initializer values.
		/// </summary>
		internal Configuration() {}

		/// <summary>
		/// Public entry point of ISerializableHierarchyRoot. It forwards to the protected virtual
		/// DoSerialize, so a subclass changes what is written by overriding that method, not this
		/// one.
		/// </summary>
		public void Serialize(IHierarchySerializer serializer) { DoSerialize(serializer); }
		
		/// <summary>
		/// Forwards to DoDeserialize in the same way. The instance is filled in place, and every
		/// property is overwritten rather than merged.
		/// </summary>
		public void Deserialize(IHierarchyDeserializer deserializer) { DoDeserialize(deserializer); }

		/// <summary>
		/// Returns "configuration", the same name the schema gives this class. It is virtual so a
		/// subclass can report a different editor type.
		/// </summary>
		protected virtual string  DoGetEditorTypeName() { return "configuration"; }

		/// <summary>
		/// Computed on each read through the virtual method, so an override in a subclass is picked
		/// up here.
		/// </summary>
		public string EditorTypeName  { get { return DoGetEditorTypeName(); } }

		/// <summary>
		/// Writes one entry per property under a fixed key. These keys must stay identical to the
		/// ones DoDeserialize reads and to the field names in GetSchemaText, or a written document
		/// will not read back into the same values.
		/// </summary>
		protected virtual void  DoSerialize(IHierarchySerializer serializer)
		{		
			// Notes is written first, followed by the settings objects and then the two lists, in
			// the same order as the fields of the configuration class in the schema.
			serializer.Write("notes", Notes);
			serializer.Write("configuration_settings", ConfigurationSettings);
			serializer.Write("executable_control_settings", ExecutableControlSettings);
			serializer.Write("privilege_management_settings", PrivilegeManagementSettings);
			serializer.Write("event_settings", EventSettings);
			serializer.Write("message_settings", MessageSettings);
			// Both lists are passed whole, each under a singular key. The serializer receives the
			// list object itself, not its individual elements.
			serializer.Write("rule_item_collection", RuleItemCollections);
			serializer.Write("rule_set", RuleSets);
		}
		
		/// <summary>
		/// Reads the same keys DoSerialize writes and assigns all eight properties. The defaults
		/// from the property initializers therefore do not survive; each value becomes whatever the
		/// deserializer returns for its key.
		/// </summary>
		protected virtual void  DoDeserialize(IHierarchyDeserializer deserializer)
		{	
			// The string is taken as returned by ReadString, with no substitution of the
			// empty-string default.
			Notes = deserializer.ReadString("notes");
			// ReadObject receives the key and the namespace name "AcObjectModel" and returns an
			// object. The explicit cast throws InvalidCastException if that object is of another
			// type. A null result passes through the cast and leaves the property null.
			ConfigurationSettings = (ConfigurationSettings)deserializer.ReadObject("configuration_settings","AcObjectModel");
			ExecutableControlSettings = (ExecutableControlSettings)deserializer.ReadObject("executable_control_settings","AcObjectModel");
			PrivilegeManagementSettings = (PrivilegeManagementSettings)deserializer.ReadObject("privilege_management_settings","AcObjectModel");
			EventSettings = (EventSettings)deserializer.ReadObject("event_settings","AcObjectModel");
			MessageSettings = (MessageSettings)deserializer.ReadObject("message_settings","AcObjectModel");
			// ReadArray's elements are cast to RuleItemCollection. Cast is lazy, but ToList runs
			// it immediately, so an element of the wrong type throws InvalidCastException here
			// rather than later. The result is a new List.
			RuleItemCollections = deserializer.ReadArray("rule_item_collection","AcObjectModel").Cast<RuleItemCollection>().ToList();
			// Same pattern as the line above, casting each element to RuleSet. Elements of any
			// type derived from RuleSet pass the cast.
			RuleSets = deserializer.ReadArray("rule_set","AcObjectModel").Cast<RuleSet>().ToList();
		}


		
		/// <summary>
		/// Value equality over all eight properties. Each property is checked for null first and
		/// then compared, and the first mismatch returns false.
		/// </summary>
		public override bool Equals(object obj)
		{
			// `as` yields null both for a null argument and for an object that is not a
			// Configuration, so the next line covers both cases.
			var other = obj as AcObjectModel.Configuration;
			if (other == null) return false;
			// Requires the exact same runtime type. A subclass instance is never equal to a plain
			// Configuration even when every field matches, which keeps a.Equals(b) and b.Equals(a)
			// consistent.
			if (GetType() != other.GetType()) return false;
			// True when exactly one side is null. Two nulls pass on to the next check, and one
			// null against a value is unequal.
			if ((Notes == null) != (other.Notes == null)) return false;
			// Runs only when this side is non-null, and the previous line guarantees the other
			// side is then non-null too. string.Equals here is an ordinal, case-sensitive
			// comparison.
			if (Notes != null && !Notes.Equals(other.Notes)) return false;
			// The settings objects use the same null pattern. Their comparison relies on each
			// settings class's own Equals override.
			if ((ConfigurationSettings == null) != (other.ConfigurationSettings == null)) return false;
			if (ConfigurationSettings != null && !ConfigurationSettings.Equals(other.ConfigurationSettings)) return false;
			if ((ExecutableControlSettings == null) != (other.ExecutableControlSettings == null)) return false;
			if (ExecutableControlSettings != null && !ExecutableControlSettings.Equals(other.ExecutableControlSettings)) return false;
			if ((PrivilegeManagementSettings == null) != (other.PrivilegeManagementSettings == null)) return false;
			if (PrivilegeManagementSettings != null && !PrivilegeManagementSettings.Equals(other.PrivilegeManagementSettings)) return false;
			if ((EventSettings == null) != (other.EventSettings == null)) return false;
			if (EventSettings != null && !EventSettings.Equals(other.EventSettings)) return false;
			if ((MessageSettings == null) != (other.MessageSettings == null)) return false;
			if (MessageSettings != null && !MessageSettings.Equals(other.MessageSettings)) return false;
			// The lists get the same two-step null check, so SequenceEqual on the next line is
			// never handed a null argument.
			if ((RuleItemCollections == null) != (other.RuleItemCollections == null)) return false;
			// SequenceEqual requires the same count and pairwise-equal elements in the same order.
			// For example, lists [A, B] and [B, A] are unequal even though they hold the same
			// items.
			if (RuleItemCollections != null && !RuleItemCollections.SequenceEqual(other.RuleItemCollections)) return false;
			if ((RuleSets == null) != (other.RuleSets == null)) return false;
			if (RuleSets != null && !RuleSets.SequenceEqual(other.RuleSets)) return false;
			// Reached only after all eight properties have matched.
			return true;
		}
		
		/// <summary>
		/// Hashes the same eight properties Equals compares, so objects that are equal under Equals
		/// produce the same hash.
		/// </summary>
		public override int GetHashCode()
		{
			// The lists are hashed by their contents in order, matching the SequenceEqual
			// comparison in Equals, so configurations that are equal under Equals (same items in
			// different list instances) get the same hash code.
			unchecked
			{
				// An anonymous object over the six non-list properties produces a combined hash of
				// its members. Null members are allowed in it, and each member is hashed by its
				// own GetHashCode, in step with the Equals calls above.
				int hash = new { Notes, ConfigurationSettings, ExecutableControlSettings, PrivilegeManagementSettings, EventSettings, MessageSettings }.GetHashCode();
				// Folds in each list's sequence hash as hash * 31 + listHash. For example, a
				// starting hash of 2 with list hashes 5 and 7 gives 2 * 31 + 5 = 67, then 67 * 31
				// + 7 = 2084. The unchecked block makes the multiplications wrap on overflow
				// instead of throwing.
				hash = hash * 31 + RuleItemCollections.SequenceHash();
				hash = hash * 31 + RuleSets.SequenceHash();
				return hash;
			}
		}

		/// <summary>
		/// Renders the object as hierarchy text, which makes the full contents visible when the
		/// object is printed or inspected.
		/// </summary>
		public override string ToString()
		{
			// Passes this instance and the arguments true, false and null to
			// HierarchySerializer.Serialize, and returns only the Text of the result.
			return HierarchySerializer.Serialize(this, true, false, null).Text;
		}
		
		/// <summary>
		/// Delegates entirely to AcObjectModelFunctions. The signature is identical to the text
		/// injected by the schema's simple_c_sharp_inject attribute on the configuration class.
		/// </summary>
		public static Configuration CreateWithDefaults() { return AcObjectModelFunctions.CreateConfigurationWithDefaults(); }
		
		
		/// <summary>
		/// Parses a configuration from text. docFileName is optional and defaults to null; it is
		/// passed to the deserializer as given.
		/// </summary>
		public static Configuration CreateFromText(string doc, string docFileName = null)
		{
			// Constructs the deserializer over the whole document before any instance exists.
			HierarchyDeserializer deserializer = new HierarchyDeserializer(doc, docFileName);
			// Uses the internal constructor, so the instance briefly holds the initializer
			// defaults until the next line overwrites them.
			var instance = new Configuration();
			// Fills every property through Deserialize and DoDeserialize. Any exception from the
			// reads or casts propagates out of this method, and the partly filled instance is not
			// returned.
			instance.Deserialize(deserializer);
			return instance;
		}

		
		/// <summary>
		/// Returns the schema for this class and every class and enum it reaches, in a line-based
		/// language. Declarations include class, enum_def, one, many, optional and abstract, with
		/// indented constraints such as pattern, minimum, maximum, default and unique. This class
		/// only returns the text and checks none of those constraints itself.
		/// </summary>
		public static string GetSchemaText() { 
			// Verbatim string, so every doubled quote stands for one quote character. Inside the
			// configuration block, "one" fields match the single settings properties and "many"
			// fields match the two List properties. The "notes" default of an empty string matches
			// the initializer of Notes.
			return @"class configuration
    string notes """"
    one configuration_settings
    one executable_control_settings
    one privilege_management_settings
    one event_settings
    one message_settings
    many rule_item_collection
    many rule_set
    attribute simple_c_sharp_no_public_constructor
    attribute simple_c_sharp_inject ""public static Configuration CreateWithDefaults() { return AcObjectModelFunctions.CreateConfigurationWithDefaults(); }""
class advanced_setting
    string name
        pattern "".+""
    string value
    inline_field name
    inline_field value
class time_range
    int start_hour 0
        minimum 0
        maximum 23
    int end_hour 0
        minimum 0
        maximum 23
    inline_field start_hour
    inline_field end_hour
class allowed_times
    many time_range monday_time_ranges
    many time_range tuesday_time_ranges
    many time_range wednesday_time_ranges
    many time_range thursday_time_ranges
    many time_range friday_time_ranges
    many time_range saturday_time_ranges
    many time_range sunday_time_ranges
class file_metadata
    string product_version_maximum
        optional true
        pattern ""^(\d+|\*)\.(\d+|\*)\.(\d+|\*)\.(\d+|\*)$""
        description raw""To match, the version of the file must be less than or equal to this version. The format is ""major.minor.build.revision"" where each component is a number or can be the wildcard '*' character.
Example: 10.3.3432.2
Example: 2.*.*.*""raw
    string product_version_minimum
        optional true
        pattern ""^(\d+|\*)\.(\d+|\*)\.(\d+|\*)\.(\d+|\*)$""
    string file_version_maximum
        optional true
        pattern ""^(\d+|\*)\.(\d+|\*)\.(\d+|\*)\.(\d+|\*)$""
    string file_version_minimum
        optional true
        pattern ""^(\d+|\*)\.(\d+|\*)\.(\d+|\*)\.(\d+|\*)$""
    string vendor_name
        optional true
    bool vendor_name_use_regular_expression false
    optional validate_vendor_certificate
    string product_name
        optional true
    bool product_name_use_regular_expression false
    string company_name
        optional true
    bool company_name_use_regular_expression false
    string file_description
        optional true
    bool file_description_use_regular_expression false
class validate_vendor_certificate
    bool enforce_expiry_date false
    bool ignore_ctl_revocation_errors false
    bool ignore_certificate_authority_revocation_errors false
    bool ignore_end_certificate_revocation_errors false
    bool ignore_root_revocation_errors false
    bool ignore_basic_constraint_errors false
    bool ignore_invalid_name_errors false
    bool ignore_invalid_policy_errors false
    bool ignore_invalid_usage_errors false
    bool ignore_ctl_not_time_valid_errors false
    bool ignore_time_nesting_errors false
    bool allow_untrusted_roots false
enum_def self_elevation_applies_to
    item items
    item everything_except_items
enum_def security_level
    item restricted
        description ""Only allowed applications can run""
    item self_authorizing
        description ""Unknown items to be self-authorized by the end-user""
    item unrestricted
        description ""All applications can run""
    item audit_only
        description ""Passively monitor applications""
class file_base
    abstract true
    string path
        pattern "".+""
    bool path_use_regular_expression false
    string command_line_arguments """"
    bool command_line_arguments_use_regular_expression false
    optional file_metadata
    string notes """"
    inline_field path
    attribute simple_c_sharp_inject ""internal Guid _guid = Guid.NewGuid();""
class folder_base
    abstract true
    string path
        pattern "".+""
    bool path_use_regular_expression false
    bool exclude_sub_folders false
    optional file_metadata
    string notes """"
    inline_field path
    attribute simple_c_sharp_inject ""internal Guid _guid = Guid.NewGuid();""
class drive_base
    abstract true
    string drive_letter
        pattern ""[A-Z]""
        description ""An uppercase letter between A and Z.""
    string notes """"
    inline_field drive_letter
    unique
        field drive_letter
class file_hash_base
    abstract true
    string original_path
        description ""A record of the path to the file that the hash was calculated for""
        optional true
    string command_line_arguments """"
    string hash
        pattern "".+""
    string notes """"
    unique
        field hash
        field command_line_arguments
class rule_item_collection_reference_base
    abstract true
    string name
        references_one ""/rule_item_collection"" name
    string notes """"
    inline_field name
    unique
        field name
class file file_base
class folder folder_base
class file_hash file_hash_base
class drive drive_base
class rule_item_collection_reference rule_item_collection_reference_base
class allowed_file file_base
    optional allowed_times
    bool allow_even_if_not_owned_by_trusted_owner false
    int application_limit 0
        minimum 0
        description ""Limit the number of instances of this app that can be running. Use a value of 0 for unlimited.""
    bool ignore_event_filtering false
    inline_field path
    inline_field command_line_arguments
class allowed_folder folder_base
    optional allowed_times
    bool allow_even_if_not_owned_by_trusted_owner false
    bool ignore_event_filtering false
    inline_field path
class allowed_file_hash file_hash_base
    optional allowed_times
    bool ignore_event_filtering false
    inline_field original_path
    inline_field hash
    inline_field command_line_arguments
class allowed_drive drive_base
class allowed_rule_item_collection_reference rule_item_collection_reference_base
    bool allow_even_if_not_owned_by_trusted_owner false
    bool ignore_event_filtering false
    inline_field name
class denied_file file_base
    bool silent_deny false
        label ""Do not show denied message when denied""
    bool ignore_event_filtering false
class denied_folder folder_base
    bool silent_deny false
        label ""Do not show denied message when denied""
    bool ignore_event_filtering false
class denied_file_hash file_hash_base
    bool silent_deny false
        label ""Do not show denied message when denied""
    bool ignore_event_filtering false
class denied_drive drive_base
    bool silent_deny false
        label ""Do not show denied message when denied""
class denied_rule_item_collection_reference rule_item_collection_reference_base
    bool silent_deny false
        label ""Do not show denied message when denied""
    bool ignore_event_filtering false
class rule_item_collection
    string name
    string notes """"
    many file
    many folder
    many file_hash
    many drive
    inline_field name
    unique
        field name
enum_def privilege
    item elevate
    item restrict
enum_def component
    item mmc_computer_management
    item cpl_add_hardware
    item cpl_add_remove_programs
    item cpl_automatic_updates_settings
    item cpl_clock
    item cpl_desktop_d_p_i
    item cpl_display
    item cpl_internet_options
    item cpl_power_options
    item cpl_regional
    item cpl_system
    item cpl_firewall_settings
    item mmc_firewall_advanced
    item mmc_device_manager
    item mmc_disk_management
    item cpl_indexing_options
    item cpl_windows_features
    item mmc_local_security_policy
    item mmc_performance_monitor
    item cpl_languages
    item mmc_services
    item mmc_defrag
    item cpl_backup_restore
    item cpli_scsi_initiator
    item cpl_offline_files
    item cpl_adaptors
    item cpl_printers
    item mmc_server_manager
    item cpl_system_config
    item cpl_clear_type_text
    item cpl_calibrate_color
    item mmc_comp_services
    item cpl_recovery_disc
    item mmc_cert_manager
    item cpl_data_sources
    item cpl_recovery_restore
    item mmc_tasks_schedule
    item mmc_trusted_platform
    item cpl_trouble_shoot
    item cpl_bit_locker_enable
    item cpl_bit_locker_suspend_disable
    item mmc_event_viewer
    item cpl_easy_transfer
    item cpl_adaptors_advanced_sharing
    item cpl_adaptors_wireless_profile
    item cpl_adaptors_wireless_properties_chars
    item cpl_adaptors_wireless_properties_copy_u_s_b
    item cpl_adaptors_network_connection_properties
    item cpl_adaptors_network_disable_connection
    item cpl_firewall_settings_control_panel
    item cpl_firewall_settings_action_center
    item cpl_problem_reporting
    item cpl_add_remove_programs_change
    item cpl_add_remove_programs_uninstall_update
    item cpl_windows_defender
    item cpl_default_location
    item cpl_access_center
    item cpl_explorer
    item cpl_explorer_check_disk
    item cpl_explorer_edit_group_user
    item cpl_explorer_permissions
    item cpl_explorer_quota
    item cpl_explorer_advanced_sharing
    item cpl_indexing_options_advanced
    item cpl_indexing_options_show_all_locations
    item cpl_indexing_options_pause
    item cpl_user_accounts
    item cpl_user_accounts_user_account_control
    item cpl_user_accounts_manage_user_accounts
class privileged_component
    enum component
    enum privilege
        default elevate
    string notes """"
    inline_field privilege
    inline_field component
class privileged_uninstall
    string application
    string version
    string publisher
    string notes """"
    enum privilege
        default restrict
    inline_field privilege
    inline_field application
    unique
        field application
        field publisher
        field version
class privileged_service
    string service_display_name
        description ""Note that the service display name may differ between differently localized operating systems.""
    string service_name
    enum privilege
        default restrict
    string notes """"
    inline_field privilege
    unique
        field service_display_name
        field service_name
class privileged_event_log
    string log_name
    enum privilege
        default restrict
    string notes """"
    inline_field privilege
    inline_field log_name
    unique
        field log_name
class privileged_process_termination_by_file
    string path
        pattern "".+""
    bool path_use_regular_expression false
    string notes """"
    enum privilege
        default restrict
    optional file_metadata
    inline_field privilege
    inline_field path
    unique
        field path
    attribute simple_c_sharp_inject ""internal Guid _guid = Guid.NewGuid();""
class privileged_process_termination_by_folder
    string path
        pattern "".+""
    bool path_use_regular_expression false
    string notes """"
    optional file_metadata
    bool exclude_sub_folders false
    enum privilege
        default restrict
    inline_field privilege
    inline_field path
    unique
        field path
    attribute simple_c_sharp_inject ""internal Guid _guid = Guid.NewGuid();""
class application_privilege
    enum privilege
        default elevate
    bool apply_to_common_dialogs false
        description ""When true, common dialogs (eg. the file open and save dialogs) also have the selected privilege applied to them. When false, they keep the default privilege the app would have had if AC hadn't made any changes.""
    bool apply_to_child_processes false
    bool install_as_trusted_owner false
        description ""If the application is an installer, ownership of installed files will be changed to the Administrator. This ensures installed files have a trusted owner and can then run.""
    bool make_allowed false
    bool allow_even_if_not_owned_by_trusted_owner false
    inline_field privilege
class message
    string title
    string body
        pattern "".+""
    int width 0
        description ""0 to use default""
        minimum 0
    int height 0
        description ""0 to use default""
        minimum 0
    inline_field title
    inline_field body
    inline_field width
    inline_field height
class self_elevation_message message
    string menu_item_text ""Run with Administrative Privileges (Audited)""
        pattern "".+""
        required true
    inline_field title
    inline_field body
    inline_field width
    inline_field height
    inline_field menu_item_text
class message_settings
    optional image logo
    one message application_denied
        description ""Default message: %USERNAME% is not authorized to execute %ExecutableName%""
    one message warn_outside_allowed_times
        description ""Default message: %USERNAME% is no longer permitted to run %ExecutableName%

Please save all work and shutdown this application immediately.""
    one message denied_outside_allowed_times
        description ""Default message: %USERNAME% is not permitted to run %ExecutableName% at this time.""
    one message application_limits_exceeded
        description ""Default message: %USERNAME% has exceeded the application limit for %ExecutableName%""
    one message warn_application_will_be_terminated_after_new_config_applied
        description ""Default message: The running application %ExecutableName% is a denied application and will be shut down in %CountdownTimer% seconds.

Please save your work and close the application.""
    one message application_was_terminated_after_new_config_applied
        description ""Default message: %ExecutableName% has been terminated.""
    one message warn_application_will_be_terminated_after_ip_address_changed
        description ""Default message: The running application %ExecutableName% is a denied application and will be shut down in %CountdownTimer% seconds.

Please save your work and close the application.""
    one message application_was_terminated_after_ip_address_changed
        description ""Default message: %ExecutableName% has been terminated.""
    one message warn_application_will_be_terminated_after_connecting_device_changed
        description ""Default message: The running application %ExecutableName% is a denied application and will be shut down in %CountdownTimer% seconds.

Please save your work and close the application.""
    one message application_was_terminated_after_connecting_device_changed
        description ""Default message: %ExecutableName% has been terminated.""
    one message application_requires_self_authorization
        description ""Default message: %ExecutableName% cannot run without your authorization. This action may be logged.""
    one message application_self_authorized
        description ""Default message: %ExecutableName% is now authorized. Applications using this file may need to be restarted.""
    one message privileges_restricted
        description ""Default message: The current operation requires Administrative privileges.""
    one self_elevation_message self_elevation
        description ""Default message: Please provide the reason for running %ExecutableName% with administrative privileges. The reason given will be audited.""
    one message uninstall_restricted
        description ""Default message: The uninstallation of %ApplicationName% is not permitted.""
    one message event_log_clear_restricted
        description ""Default message: Clearing event log %EventLogName% is not permitted.""
enum_def image_type
    item bmp
    item gif
    item jpeg
    item png
class image
    enum image_type type
    string base64_encoded
        pattern ""^(?:[A-Za-z0-9+/]{4})*(?:[A-Za-z0-9+/]{2}==|[A-Za-z0-9+/]{3}=)?$""
    inline_field type
    inline_field base64_encoded
class event_settings
    bool anonymize_machine_name false
    bool anonymize_user_name false
    one event_selection
    one event_filtering
class event_filtering
    bool enabled true
    many event_filtering_file file
class event_selection
    bool denied_execution true
    bool allowed_execution false
    bool overwrite_changed_owner true
    bool rename_changed_owner true
    bool application_limit_denial false
    bool time_limit_denial false
    bool self_authorization true
    bool self_authorized_allow false
    bool scripted_rule_timeout true
    bool scripted_rule_fail true
    bool scripted_rule_success false
    bool application_started false
    bool unable_to_change_ownership false
    bool application_termination true
    bool application_user_privileges_changed true
    bool self_elevation_allowed true
    bool url_redirection true
    bool application_elevated false
    bool service_start_or_stop false
    bool untrusted_file_with_metadata_match true
    bool not_licensed true
class event_filtering_file
    string file_name
        pattern raw""^[^<>:;,""|/]+$""raw
    bool raise_denied_execution false
    bool raise_allowed_execution false
    bool raise_overwrite_changed_owner true
    bool raise_rename_changed_owner true
    bool raise_application_limit_denial false
    bool raise_time_limit_denial false
    bool raise_self_authorization false
    bool raise_self_authorized_allow false
    bool raise_application_started false
    inline_field file_name
enum_def hash_algorithm
    item sha1
    item sha256
    item adler32
class trusted_owner
    string account_name
        pattern "".+""
    string sid
        optional true
    string notes """"
    inline_field account_name
    inline_field sid
    unique
        field account_name
class configuration_settings
    enum hash_algorithm
        default sha1
        required true
    bool executable_control_enabled true
    bool privilege_management_enabled true
    bool browser_control_enabled false
    many advanced_setting
class executable_control_settings
    one trusted_ownership_settings
    one executable_control_rule_settings
    one executable_control_validation_settings
    one application_termination_settings
    one allowed_time_settings
class trusted_ownership_settings
    bool enabled true
    bool change_file_ownership_on_overwrite_or_rename true
    many trusted_owner
class executable_control_rule_settings
    bool local_drives_allowed_by_default true
    bool ignore_restrictions_during_logon true
    bool allow_cmd_for_batch_files true
    bool extract_self_extracting_zip_files false
    bool ignore_restrictions_during_active_setup false
    bool deny_files_on_removable_media true
class executable_control_validation_settings
    bool validate_system_processes false
    bool validate_windows_installer_msi_packages true
        description "".msi files""
    bool validate_windows_script_host_scripts true
        description "".wsh files""
    bool validate_registry_files true
        description "".reg files""
    bool validate_powershell_scripts true
        description "".psh files""
    bool validate_jar true
        description "".jar files""
class allowed_time_settings
    bool display_initial_warning_message true
    bool close_application true
        label ""Close the application and give the user the chance to save""
    bool terminate_application true
    int delay_between_actions_in_seconds 60
        minimum 2
        maximum 120
class privilege_management_settings
    one self_elevation_settings
class self_elevation_settings
    bool prompt_user_for_reason false
    many self_elevation_file_association file_association
class self_elevation_file_association
    description ""Supported Self-Elevation file extensions and associated applications""
    string file_extension
        pattern raw""^[^<>:;,""?*|/]+$""raw
    string associated_application
        optional true
    inline_field file_extension
    inline_field associated_application
    unique
        field file_extension
class privileged_file file_base
    one application_privilege
    inline_field path
class privileged_file_hash file_hash_base
    one application_privilege
    inline_field original_path
class privileged_folder folder_base
    one application_privilege
    inline_field path
class privileged_rule_item_collection_reference rule_item_collection_reference_base
    one application_privilege
    inline_field name
class allowed_url
    string url
        pattern "".+""
    bool url_use_regular_expression false
    string notes """"
    inline_field url
class denied_url
    string url
        pattern "".+""
    bool url_use_regular_expression false
    string notes """"
    inline_field url
class redirected_url
    string url
        pattern "".+""
    bool url_use_regular_expression false
    string redirection_url
        pattern "".+""
    string notes """"
    inline_field url
    inline_field redirection_url
class self_elevation
    enum self_elevation_applies_to filter_mode items
        required true
    bool hide_run_as_administrator_windows_menu false
    bool make_allowed false
    bool allow_even_if_not_owned_by_trusted_owner false
    bool apply_to_child_processes true
    bool apply_to_common_dialogs false
    bool install_as_trusted_owner true
        description ""If the application is an installer, ownership of installed files will be changed to the Administrator. This ensures installed files have a trusted owner and can then run.""
    many file
    many folder
    many file_hash
    many rule_item_collection_reference
class rule_set
    abstract true
    string notes """"
    one executable_control
    one privilege_management
    one browser_control
class executable_control
    enum security_level
        default restricted
        required true
    inline_field security_level
    many allowed_file
    many allowed_folder
    many allowed_file_hash
    many allowed_drive
    many allowed_rule_item_collection_reference
    many denied_file
    many denied_folder
    many denied_file_hash
    many denied_drive
    many denied_rule_item_collection_reference
class privilege_management
    many privileged_file
    many privileged_file_hash
    many privileged_folder
    many privileged_rule_item_collection_reference
    many privileged_component
    many privileged_uninstall
    many privileged_event_log
    many privileged_service
    many privileged_process_termination_by_file
    many privileged_process_termination_by_folder
    optional self_elevation
class browser_control
    many allowed_url
    many denied_url
    many redirected_url
class user_rule_set rule_set
    string account_name
        pattern "".+""
    string sid
        optional true
    inline_field account_name
    inline_field sid
    unique
        field account_name
class group_rule_set rule_set
    string account_name
        pattern "".+""
    string sid
        optional true
    inline_field account_name
    inline_field sid
    unique
        field account_name
enum_def execution_option
    item execute_once_per_logon_as_user
    item execute_once_per_logon_as_system
    item execute_once_at_computer_startup_as_system
class script
    abstract true
class visual_basic_script script
    string source_code
        pattern "".+""
    string entry_function
        pattern ""[A-Za-z0-9]+""
        description ""Choose a function from the script that will evaluate the outcome of this rule. This function should return True if the rule should pass, otherwise return False. Returning nothing will fail the rule.""
    inline_field entry_function
    inline_field source_code
class power_shell_script script
    string source_code
        description ""Script should return 0  if the rule should pass, otherwise return any non-zero value. Returning nothing will pass the rule.""
        pattern "".+""
    inline_field source_code
class scripted_rule_set rule_set
    string name
    enum execution_option
        default execute_once_per_logon_as_user
        required true
    bool do_not_execute_until_logon_is_complete false
    int timeout_seconds 30
        minimum 0
        maximum 30
        description ""If a script times out, the result is Fail. A value of 0 means allow the script to run indefinitely.""
    one script
    inline_field name
    unique
        field name
enum_def device_type
    item computer
    item connecting_device
    item computer_or_connecting_device
class device
    abstract true
    string notes """"
    enum device_type
class hostname_device device
    string hostname
        pattern "".+""
    bool use_regular_expression false
    inline_field hostname
class ip_device device
    string ip_address
        pattern "".+""
    bool use_regular_expression false
    inline_field ip_address
class computer_group_device device
    description ""Match computers which are members of the selected computer group.""
    string computer_group
        pattern "".+""
    bool search_nested_groups false
    inline_field device_type
    inline_field computer_group
class ou_membership_device device
    description ""Match computers which are members of the selected OU.""
    string organizational_unit
        pattern "".+""
    bool include_sub_ous false
    inline_field device_type
    inline_field organizational_unit
class device_rule_set rule_set
    string name
    many device
    inline_field name
    unique
        field name
class file_process_item file_base
class file_hash_process_item file_hash_base
class folder_process_item folder_base
class rule_item_collection_reference_process_item rule_item_collection_reference_base
class process_rule_set rule_set
    string name
    many file_process_item
    many folder_process_item
    many file_hash_process_item
    many rule_item_collection_reference_process_item
    inline_field name
    unique
        field name
class application_termination_settings
    bool enabled false
    bool display_initial_warning_message true
    bool close_application true
    bool terminate_application true
    int wait_time 120
        minimum 2
        maximum 9999
    bool terminate_on_configuration_change false
    bool terminate_on_computer_ip_address_changed false
    bool terminate_on_connecting_device_changed false
";
		}
		/// <summary>
		/// Returns the same text as GetSchemaText on each read, giving instance access to the
		/// schema that the static method also offers.
		/// </summary>
		public string SchemaText { get {
			return GetSchemaText(); }
		}
	}
}
