namespace AMConsole.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal Resources() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AMConsole.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        internal static System.Drawing.Bitmap About_16_inactive {
            get {
                object obj = ResourceManager.GetObject("About_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap About_32_inactive {
            get {
                object obj = ResourceManager.GetObject("About_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap access_times_16_inactive {
            get {
                object obj = ResourceManager.GetObject("access_times_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap access_times_32_inactive {
            get {
                object obj = ResourceManager.GetObject("access_times_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string AccessDeniedMessageBanner {
            get {
                return ResourceManager.GetString("AccessDeniedMessageBanner", resourceCulture);
            }
        }
        internal static string AccessDeniedMessageBody {
            get {
                return ResourceManager.GetString("AccessDeniedMessageBody", resourceCulture);
            }
        }
        internal static string AccessRestrictedMessageBanner {
            get {
                return ResourceManager.GetString("AccessRestrictedMessageBanner", resourceCulture);
            }
        }
        internal static string AccessRestrictedMessageBody {
            get {
                return ResourceManager.GetString("AccessRestrictedMessageBody", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Active_About_16 {
            get {
                object obj = ResourceManager.GetObject("Active_About_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_About_32 {
            get {
                object obj = ResourceManager.GetObject("Active_About_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_access_times_16 {
            get {
                object obj = ResourceManager.GetObject("Active_access_times_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_access_times_32 {
            get {
                object obj = ResourceManager.GetObject("Active_access_times_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_add_client_devices_16 {
            get {
                object obj = ResourceManager.GetObject("Active_add_client_devices_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_add_client_devices_32 {
            get {
                object obj = ResourceManager.GetObject("Active_add_client_devices_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_add_custom_rule_16 {
            get {
                object obj = ResourceManager.GetObject("Active_add_custom_rule_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_add_device_rule_16 {
            get {
                object obj = ResourceManager.GetObject("Active_add_device_rule_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_add_drive_16 {
            get {
                object obj = ResourceManager.GetObject("Active_add_drive_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_add_endpoint_16 {
            get {
                object obj = ResourceManager.GetObject("Active_add_endpoint_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_add_endpoint_32 {
            get {
                object obj = ResourceManager.GetObject("Active_add_endpoint_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_add_file_16 {
            get {
                object obj = ResourceManager.GetObject("Active_add_file_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_add_folder_16 {
            get {
                object obj = ResourceManager.GetObject("Active_add_folder_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_add_group_rule_16 {
            get {
                object obj = ResourceManager.GetObject("Active_add_group_rule_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_add_item_16 {
            get {
                object obj = ResourceManager.GetObject("Active_add_item_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_add_item_32 {
            get {
                object obj = ResourceManager.GetObject("Active_add_item_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_add_network_connection_16 {
            get {
                object obj = ResourceManager.GetObject("Active_add_network_connection_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_add_process_rule_16 {
            get {
                object obj = ResourceManager.GetObject("Active_add_process_rule_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_add_rule_16 {
            get {
                object obj = ResourceManager.GetObject("Active_add_rule_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_add_rule_32 {
            get {
                object obj = ResourceManager.GetObject("Active_add_rule_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_add_script_rule_16 {
            get {
                object obj = ResourceManager.GetObject("Active_add_script_rule_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_add_signature_16 {
            get {
                object obj = ResourceManager.GetObject("Active_add_signature_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_Add_Trusted_Owner_16 {
            get {
                object obj = ResourceManager.GetObject("Active_Add_Trusted_Owner_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_add_trusted_vendor_16 {
            get {
                object obj = ResourceManager.GetObject("Active_add_trusted_vendor_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_add_trusted_vendor_32 {
            get {
                object obj = ResourceManager.GetObject("Active_add_trusted_vendor_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_add_user_rule_16 {
            get {
                object obj = ResourceManager.GetObject("Active_add_user_rule_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_AddComponent_16 {
            get {
                object obj = ResourceManager.GetObject("Active_AddComponent_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_AddDeploymentGroupMachine_16 {
            get {
                object obj = ResourceManager.GetObject("Active_AddDeploymentGroupMachine_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_AddDomainMachine_16 {
            get {
                object obj = ResourceManager.GetObject("Active_AddDomainMachine_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_AddGroup_16 {
            get {
                object obj = ResourceManager.GetObject("Active_AddGroup_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_AddGroup_32 {
            get {
                object obj = ResourceManager.GetObject("Active_AddGroup_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_AddGroupAction_16 {
            get {
                object obj = ResourceManager.GetObject("Active_AddGroupAction_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_AddGroupAction_32 {
            get {
                object obj = ResourceManager.GetObject("Active_AddGroupAction_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_AddPolicy_16 {
            get {
                object obj = ResourceManager.GetObject("Active_AddPolicy_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_AddPolicy_32 {
            get {
                object obj = ResourceManager.GetObject("Active_AddPolicy_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_AddURLRedirection_16 {
            get {
                object obj = ResourceManager.GetObject("Active_AddURLRedirection_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_AdvancedSettings_16 {
            get {
                object obj = ResourceManager.GetObject("Active_AdvancedSettings_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_AdvancedSettings_32 {
            get {
                object obj = ResourceManager.GetObject("Active_AdvancedSettings_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_Allowed_items_16 {
            get {
                object obj = ResourceManager.GetObject("Active_Allowed_items_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_AllRules_16 {
            get {
                object obj = ResourceManager.GetObject("Active_AllRules_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_AllRules_48 {
            get {
                object obj = ResourceManager.GetObject("Active_AllRules_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_AppGroup_16 {
            get {
                object obj = ResourceManager.GetObject("Active_AppGroup_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_AppGroup_48 {
            get {
                object obj = ResourceManager.GetObject("Active_AppGroup_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_AppGroup_Individual_16 {
            get {
                object obj = ResourceManager.GetObject("Active_AppGroup_Individual_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_AppGroup_Individual_48 {
            get {
                object obj = ResourceManager.GetObject("Active_AppGroup_Individual_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_Application_16 {
            get {
                object obj = ResourceManager.GetObject("Active_Application_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_application_limits_16 {
            get {
                object obj = ResourceManager.GetObject("Active_application_limits_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_application_limits_32 {
            get {
                object obj = ResourceManager.GetObject("Active_application_limits_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_ApplicationTermination_16 {
            get {
                object obj = ResourceManager.GetObject("Active_ApplicationTermination_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_ApplicationTermination_32 {
            get {
                object obj = ResourceManager.GetObject("Active_ApplicationTermination_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_archiving_16 {
            get {
                object obj = ResourceManager.GetObject("Active_archiving_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_archiving_32 {
            get {
                object obj = ResourceManager.GetObject("Active_archiving_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_arrow_left_16 {
            get {
                object obj = ResourceManager.GetObject("Active_arrow_left_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_arrow_left_32 {
            get {
                object obj = ResourceManager.GetObject("Active_arrow_left_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_arrow_right_16 {
            get {
                object obj = ResourceManager.GetObject("Active_arrow_right_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_arrow_right_32 {
            get {
                object obj = ResourceManager.GetObject("Active_arrow_right_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_Auditing_16 {
            get {
                object obj = ResourceManager.GetObject("Active_Auditing_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_Auditing_32 {
            get {
                object obj = ResourceManager.GetObject("Active_Auditing_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_Books_16 {
            get {
                object obj = ResourceManager.GetObject("Active_Books_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_books_48 {
            get {
                object obj = ResourceManager.GetObject("Active_books_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_BrowserControl_16 {
            get {
                object obj = ResourceManager.GetObject("Active_BrowserControl_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_BrowserControl_48 {
            get {
                object obj = ResourceManager.GetObject("Active_BrowserControl_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_computer_group_16 {
            get {
                object obj = ResourceManager.GetObject("Active_computer_group_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_ConfigProfiler_16 {
            get {
                object obj = ResourceManager.GetObject("Active_ConfigProfiler_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_ConfigProfiler_32 {
            get {
                object obj = ResourceManager.GetObject("Active_ConfigProfiler_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_ConfigSettings_16 {
            get {
                object obj = ResourceManager.GetObject("Active_ConfigSettings_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_ConfigSettings_48 {
            get {
                object obj = ResourceManager.GetObject("Active_ConfigSettings_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_Connect_16 {
            get {
                object obj = ResourceManager.GetObject("Active_Connect_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_Connect_32 {
            get {
                object obj = ResourceManager.GetObject("Active_Connect_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_ContactSupport_16 {
            get {
                object obj = ResourceManager.GetObject("Active_ContactSupport_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_ContactSupport_32 {
            get {
                object obj = ResourceManager.GetObject("Active_ContactSupport_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_ContextHelp_16 {
            get {
                object obj = ResourceManager.GetObject("Active_ContextHelp_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_ContextHelp_32 {
            get {
                object obj = ResourceManager.GetObject("Active_ContextHelp_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_copy_16 {
            get {
                object obj = ResourceManager.GetObject("Active_copy_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_copy_32 {
            get {
                object obj = ResourceManager.GetObject("Active_copy_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_custom_rules_16 {
            get {
                object obj = ResourceManager.GetObject("Active_custom_rules_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_custom_rules_48 {
            get {
                object obj = ResourceManager.GetObject("Active_custom_rules_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_cut_16 {
            get {
                object obj = ResourceManager.GetObject("Active_cut_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap active_cut_32 {
            get {
                object obj = ResourceManager.GetObject("active_cut_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_DeleteGroup_16 {
            get {
                object obj = ResourceManager.GetObject("Active_DeleteGroup_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_DeleteGroup_321 {
            get {
                object obj = ResourceManager.GetObject("Active_DeleteGroup_321", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_DeleteHistory_16 {
            get {
                object obj = ResourceManager.GetObject("Active_DeleteHistory_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_DeleteHistory_32 {
            get {
                object obj = ResourceManager.GetObject("Active_DeleteHistory_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_denied_items_16 {
            get {
                object obj = ResourceManager.GetObject("Active_denied_items_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_device_16 {
            get {
                object obj = ResourceManager.GetObject("Active_device_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_device_rules_16 {
            get {
                object obj = ResourceManager.GetObject("Active_device_rules_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_device_rules_48 {
            get {
                object obj = ResourceManager.GetObject("Active_device_rules_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_DisableChangeTracking_16 {
            get {
                object obj = ResourceManager.GetObject("Active_DisableChangeTracking_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_DisableChangeTracking_32 {
            get {
                object obj = ResourceManager.GetObject("Active_DisableChangeTracking_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_earth_16 {
            get {
                object obj = ResourceManager.GetObject("Active_earth_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_earth32 {
            get {
                object obj = ResourceManager.GetObject("Active_earth32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_edit_Item_16 {
            get {
                object obj = ResourceManager.GetObject("Active_edit_Item_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_edit_Item_32 {
            get {
                object obj = ResourceManager.GetObject("Active_edit_Item_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_edit_network_connection_16 {
            get {
                object obj = ResourceManager.GetObject("Active_edit_network_connection_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_edit_network_connection_32 {
            get {
                object obj = ResourceManager.GetObject("Active_edit_network_connection_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_edit_script_16 {
            get {
                object obj = ResourceManager.GetObject("Active_edit_script_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_edit_script_32 {
            get {
                object obj = ResourceManager.GetObject("Active_edit_script_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_EditSuperTips_16 {
            get {
                object obj = ResourceManager.GetObject("Active_EditSuperTips_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_EditSuperTips_32 {
            get {
                object obj = ResourceManager.GetObject("Active_EditSuperTips_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_elevate_website_16 {
            get {
                object obj = ResourceManager.GetObject("Active_elevate_website_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_EnableChangeTracking_16 {
            get {
                object obj = ResourceManager.GetObject("Active_EnableChangeTracking_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_EnableChangeTracking_32 {
            get {
                object obj = ResourceManager.GetObject("Active_EnableChangeTracking_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_eventcreator16 {
            get {
                object obj = ResourceManager.GetObject("Active_eventcreator16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_eventcreator32 {
            get {
                object obj = ResourceManager.GetObject("Active_eventcreator32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_eventlog_control_16 {
            get {
                object obj = ResourceManager.GetObject("Active_eventlog_control_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_EventOptions_16 {
            get {
                object obj = ResourceManager.GetObject("Active_EventOptions_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_EventOptions_48 {
            get {
                object obj = ResourceManager.GetObject("Active_EventOptions_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_ExecutableControl_16 {
            get {
                object obj = ResourceManager.GetObject("Active_ExecutableControl_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_ExecutableControl_32 {
            get {
                object obj = ResourceManager.GetObject("Active_ExecutableControl_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_ExecutableControl_48 {
            get {
                object obj = ResourceManager.GetObject("Active_ExecutableControl_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_export_16 {
            get {
                object obj = ResourceManager.GetObject("Active_export_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_export_32 {
            get {
                object obj = ResourceManager.GetObject("Active_export_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_ExportSuperTips_16 {
            get {
                object obj = ResourceManager.GetObject("Active_ExportSuperTips_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_ExportSuperTips_32 {
            get {
                object obj = ResourceManager.GetObject("Active_ExportSuperTips_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_extension_filtering_16 {
            get {
                object obj = ResourceManager.GetObject("Active_extension_filtering_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_extension_filtering_32 {
            get {
                object obj = ResourceManager.GetObject("Active_extension_filtering_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_file_16 {
            get {
                object obj = ResourceManager.GetObject("Active_file_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_FileHistory_16 {
            get {
                object obj = ResourceManager.GetObject("Active_FileHistory_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_FileHistory_32 {
            get {
                object obj = ResourceManager.GetObject("Active_FileHistory_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_find_All_installed_app_16 {
            get {
                object obj = ResourceManager.GetObject("Active_find_All_installed_app_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_find_All_installed_app_32 {
            get {
                object obj = ResourceManager.GetObject("Active_find_All_installed_app_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_find_installed_app_16 {
            get {
                object obj = ResourceManager.GetObject("Active_find_installed_app_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_find_installed_app_32 {
            get {
                object obj = ResourceManager.GetObject("Active_find_installed_app_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_GenericUI_16 {
            get {
                object obj = ResourceManager.GetObject("Active_GenericUI_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_GenericUI_32 {
            get {
                object obj = ResourceManager.GetObject("Active_GenericUI_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_groupRule_16 {
            get {
                object obj = ResourceManager.GetObject("Active_groupRule_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_groupRule_48 {
            get {
                object obj = ResourceManager.GetObject("Active_groupRule_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_help_16 {
            get {
                object obj = ResourceManager.GetObject("Active_help_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_help_32 {
            get {
                object obj = ResourceManager.GetObject("Active_help_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_HiddenApplications_16 {
            get {
                object obj = ResourceManager.GetObject("Active_HiddenApplications_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_HiddenApplications_32 {
            get {
                object obj = ResourceManager.GetObject("Active_HiddenApplications_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_import_16 {
            get {
                object obj = ResourceManager.GetObject("Active_import_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_import_32 {
            get {
                object obj = ResourceManager.GetObject("Active_import_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_ImportSnippet_16 {
            get {
                object obj = ResourceManager.GetObject("Active_ImportSnippet_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_ImportSnippet_32 {
            get {
                object obj = ResourceManager.GetObject("Active_ImportSnippet_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_ImportSuperTips_16 {
            get {
                object obj = ResourceManager.GetObject("Active_ImportSuperTips_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_ImportSuperTips_32 {
            get {
                object obj = ResourceManager.GetObject("Active_ImportSuperTips_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_IndividualProcess_16 {
            get {
                object obj = ResourceManager.GetObject("Active_IndividualProcess_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_IndividualProcess_32 {
            get {
                object obj = ResourceManager.GetObject("Active_IndividualProcess_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_launch_signature_wizard_16 {
            get {
                object obj = ResourceManager.GetObject("Active_launch_signature_wizard_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_launch_signature_wizard_32 {
            get {
                object obj = ResourceManager.GetObject("Active_launch_signature_wizard_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_Link_Editor_16 {
            get {
                object obj = ResourceManager.GetObject("Active_Link_Editor_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_Link_Editor_32 {
            get {
                object obj = ResourceManager.GetObject("Active_Link_Editor_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_LiveXmlView_16 {
            get {
                object obj = ResourceManager.GetObject("Active_LiveXmlView_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_LiveXmlView_32 {
            get {
                object obj = ResourceManager.GetObject("Active_LiveXmlView_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_manage_allowed_items_32 {
            get {
                object obj = ResourceManager.GetObject("Active_manage_allowed_items_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_manage_browser_control_32 {
            get {
                object obj = ResourceManager.GetObject("Active_manage_browser_control_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_manage_denied_items_32 {
            get {
                object obj = ResourceManager.GetObject("Active_manage_denied_items_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_manage_trusted_vendors_32 {
            get {
                object obj = ResourceManager.GetObject("Active_manage_trusted_vendors_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_manage_user_privileges_32 {
            get {
                object obj = ResourceManager.GetObject("Active_manage_user_privileges_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_message_settings_16 {
            get {
                object obj = ResourceManager.GetObject("Active_message_settings_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_message_settings_32 {
            get {
                object obj = ResourceManager.GetObject("Active_message_settings_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_message_settings_48 {
            get {
                object obj = ResourceManager.GetObject("Active_message_settings_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_organisational_unit_16 {
            get {
                object obj = ResourceManager.GetObject("Active_organisational_unit_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_paste_16 {
            get {
                object obj = ResourceManager.GetObject("Active_paste_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_paste_32 {
            get {
                object obj = ResourceManager.GetObject("Active_paste_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_PDM_Setup_16 {
            get {
                object obj = ResourceManager.GetObject("Active_PDM_Setup_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_PDM_Setup_48 {
            get {
                object obj = ResourceManager.GetObject("Active_PDM_Setup_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_PolicyChangeRequest_16 {
            get {
                object obj = ResourceManager.GetObject("Active_PolicyChangeRequest_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_PolicyChangeRequest_32 {
            get {
                object obj = ResourceManager.GetObject("Active_PolicyChangeRequest_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_preferences_16 {
            get {
                object obj = ResourceManager.GetObject("Active_preferences_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_preferences_32 {
            get {
                object obj = ResourceManager.GetObject("Active_preferences_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_print_16 {
            get {
                object obj = ResourceManager.GetObject("Active_print_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_print_32 {
            get {
                object obj = ResourceManager.GetObject("Active_print_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_PrivilegeManagement_16 {
            get {
                object obj = ResourceManager.GetObject("Active_PrivilegeManagement_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_PrivilegeManagement_48 {
            get {
                object obj = ResourceManager.GetObject("Active_PrivilegeManagement_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_process_rule_16 {
            get {
                object obj = ResourceManager.GetObject("Active_process_rule_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_process_rule_48 {
            get {
                object obj = ResourceManager.GetObject("Active_process_rule_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_Purge_16 {
            get {
                object obj = ResourceManager.GetObject("Active_Purge_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_Purge_32 {
            get {
                object obj = ResourceManager.GetObject("Active_Purge_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_Redo_16 {
            get {
                object obj = ResourceManager.GetObject("Active_Redo_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_refresh_16 {
            get {
                object obj = ResourceManager.GetObject("Active_refresh_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_refresh_32 {
            get {
                object obj = ResourceManager.GetObject("Active_refresh_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_remove_client_devices_16 {
            get {
                object obj = ResourceManager.GetObject("Active_remove_client_devices_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_remove_client_devices_32 {
            get {
                object obj = ResourceManager.GetObject("Active_remove_client_devices_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_remove_endpoint_16 {
            get {
                object obj = ResourceManager.GetObject("Active_remove_endpoint_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_remove_endpoint_32 {
            get {
                object obj = ResourceManager.GetObject("Active_remove_endpoint_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_remove_item_16 {
            get {
                object obj = ResourceManager.GetObject("Active_remove_item_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_remove_item_32 {
            get {
                object obj = ResourceManager.GetObject("Active_remove_item_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_remove_process_16 {
            get {
                object obj = ResourceManager.GetObject("Active_remove_process_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_remove_process_32 {
            get {
                object obj = ResourceManager.GetObject("Active_remove_process_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_remove_rule_16 {
            get {
                object obj = ResourceManager.GetObject("Active_remove_rule_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_remove_rule_32 {
            get {
                object obj = ResourceManager.GetObject("Active_remove_rule_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_Remove_Trusted_Owner_16 {
            get {
                object obj = ResourceManager.GetObject("Active_Remove_Trusted_Owner_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_remove_trusted_vendors_16 {
            get {
                object obj = ResourceManager.GetObject("Active_remove_trusted_vendors_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_remove_trusted_vendors_32 {
            get {
                object obj = ResourceManager.GetObject("Active_remove_trusted_vendors_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_RemoveFile_16 {
            get {
                object obj = ResourceManager.GetObject("Active_RemoveFile_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_RemoveFile_32 {
            get {
                object obj = ResourceManager.GetObject("Active_RemoveFile_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_RemoveGroupAction_16 {
            get {
                object obj = ResourceManager.GetObject("Active_RemoveGroupAction_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_RemoveGroupAction_32 {
            get {
                object obj = ResourceManager.GetObject("Active_RemoveGroupAction_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_RemovePolicy_16 {
            get {
                object obj = ResourceManager.GetObject("Active_RemovePolicy_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_RemovePolicy_32 {
            get {
                object obj = ResourceManager.GetObject("Active_RemovePolicy_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_rescan_signature_16 {
            get {
                object obj = ResourceManager.GetObject("Active_rescan_signature_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_rescan_signature_32 {
            get {
                object obj = ResourceManager.GetObject("Active_rescan_signature_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_rescanWholeGroup_16 {
            get {
                object obj = ResourceManager.GetObject("Active_rescanWholeGroup_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_rescanWholeGroup_32 {
            get {
                object obj = ResourceManager.GetObject("Active_rescanWholeGroup_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_scripted_rules_16 {
            get {
                object obj = ResourceManager.GetObject("Active_scripted_rules_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_scripted_rules_48 {
            get {
                object obj = ResourceManager.GetObject("Active_scripted_rules_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_selfelevation_16 {
            get {
                object obj = ResourceManager.GetObject("Active_selfelevation_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_SelfElevationOptions_16 {
            get {
                object obj = ResourceManager.GetObject("Active_SelfElevationOptions_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_SelfElevationOptions_32 {
            get {
                object obj = ResourceManager.GetObject("Active_SelfElevationOptions_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_service_control_16 {
            get {
                object obj = ResourceManager.GetObject("Active_service_control_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_show_loaded_files_16 {
            get {
                object obj = ResourceManager.GetObject("Active_show_loaded_files_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_show_loaded_files_32 {
            get {
                object obj = ResourceManager.GetObject("Active_show_loaded_files_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_snippetcreator16 {
            get {
                object obj = ResourceManager.GetObject("Active_snippetcreator16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_snippetcreator32 {
            get {
                object obj = ResourceManager.GetObject("Active_snippetcreator32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_SortAsc_16 {
            get {
                object obj = ResourceManager.GetObject("Active_SortAsc_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_SortDesc_16 {
            get {
                object obj = ResourceManager.GetObject("Active_SortDesc_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_start_recording_16 {
            get {
                object obj = ResourceManager.GetObject("Active_start_recording_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_start_recording_32 {
            get {
                object obj = ResourceManager.GetObject("Active_start_recording_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_stop_recording_16 {
            get {
                object obj = ResourceManager.GetObject("Active_stop_recording_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_stop_recording_32 {
            get {
                object obj = ResourceManager.GetObject("Active_stop_recording_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_switch_to_list_32 {
            get {
                object obj = ResourceManager.GetObject("Active_switch_to_list_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_system_control_16 {
            get {
                object obj = ResourceManager.GetObject("Active_system_control_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_trusted_vendors_16 {
            get {
                object obj = ResourceManager.GetObject("Active_trusted_vendors_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_trusted_vendors_48 {
            get {
                object obj = ResourceManager.GetObject("Active_trusted_vendors_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_Undo_16 {
            get {
                object obj = ResourceManager.GetObject("Active_Undo_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_UndoRedoStackView_16 {
            get {
                object obj = ResourceManager.GetObject("Active_UndoRedoStackView_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_UndoRedoStackView_32 {
            get {
                object obj = ResourceManager.GetObject("Active_UndoRedoStackView_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_uninstall_control_16 {
            get {
                object obj = ResourceManager.GetObject("Active_uninstall_control_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_User_16 {
            get {
                object obj = ResourceManager.GetObject("Active_User_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_User_48 {
            get {
                object obj = ResourceManager.GetObject("Active_User_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_UserRights_Library_16 {
            get {
                object obj = ResourceManager.GetObject("Active_UserRights_Library_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_UserRights_Library_32 {
            get {
                object obj = ResourceManager.GetObject("Active_UserRights_Library_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_UserRights_Library_48 {
            get {
                object obj = ResourceManager.GetObject("Active_UserRights_Library_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_verify_certificate_16 {
            get {
                object obj = ResourceManager.GetObject("Active_verify_certificate_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_verify_certificate_32 {
            get {
                object obj = ResourceManager.GetObject("Active_verify_certificate_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_WebInstalllation_16 {
            get {
                object obj = ResourceManager.GetObject("Active_WebInstalllation_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Active_WindowsApps_16 {
            get {
                object obj = ResourceManager.GetObject("Active_WindowsApps_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap add_client_devices_16_inactive {
            get {
                object obj = ResourceManager.GetObject("add_client_devices_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap add_client_devices_32_inactive {
            get {
                object obj = ResourceManager.GetObject("add_client_devices_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap add_custom_rule_16_inactive {
            get {
                object obj = ResourceManager.GetObject("add_custom_rule_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap add_device_rule_16_inactive {
            get {
                object obj = ResourceManager.GetObject("add_device_rule_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap add_drive_16_inactive {
            get {
                object obj = ResourceManager.GetObject("add_drive_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap add_endpoint_16_inactive {
            get {
                object obj = ResourceManager.GetObject("add_endpoint_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap add_endpoint_32_inactive {
            get {
                object obj = ResourceManager.GetObject("add_endpoint_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap add_file_16_inactive {
            get {
                object obj = ResourceManager.GetObject("add_file_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap add_folder_16_inactive {
            get {
                object obj = ResourceManager.GetObject("add_folder_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap add_group_rule_16_inactive {
            get {
                object obj = ResourceManager.GetObject("add_group_rule_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap add_item_16_inactive {
            get {
                object obj = ResourceManager.GetObject("add_item_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap add_item_32_inactive {
            get {
                object obj = ResourceManager.GetObject("add_item_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap add_network_connection_16_inactive {
            get {
                object obj = ResourceManager.GetObject("add_network_connection_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap add_process_rule_16_inactive {
            get {
                object obj = ResourceManager.GetObject("add_process_rule_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap add_rule_16_inactive {
            get {
                object obj = ResourceManager.GetObject("add_rule_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap add_rule_32_inactive {
            get {
                object obj = ResourceManager.GetObject("add_rule_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap add_script_rule_16_inactive {
            get {
                object obj = ResourceManager.GetObject("add_script_rule_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap add_signature_16_inactive {
            get {
                object obj = ResourceManager.GetObject("add_signature_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap add_trusted_vendor_16_inactive {
            get {
                object obj = ResourceManager.GetObject("add_trusted_vendor_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap add_trusted_vendor_32_inactive {
            get {
                object obj = ResourceManager.GetObject("add_trusted_vendor_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap add_user_rule_16_inactive {
            get {
                object obj = ResourceManager.GetObject("add_user_rule_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap AddComponent_16_inactive {
            get {
                object obj = ResourceManager.GetObject("AddComponent_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap AddDeploymentGroupMachine_16_inactive {
            get {
                object obj = ResourceManager.GetObject("AddDeploymentGroupMachine_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap AddDomainMachine_16_inactive {
            get {
                object obj = ResourceManager.GetObject("AddDomainMachine_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string AddFolderProcessTerminationCaption {
            get {
                return ResourceManager.GetString("AddFolderProcessTerminationCaption", resourceCulture);
            }
        }
        internal static string AddFolderSelfElevationCaption {
            get {
                return ResourceManager.GetString("AddFolderSelfElevationCaption", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap AddGroup_16_inactive {
            get {
                object obj = ResourceManager.GetObject("AddGroup_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap AddGroup_32_inactive {
            get {
                object obj = ResourceManager.GetObject("AddGroup_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap AddGroupAction_16_inactive {
            get {
                object obj = ResourceManager.GetObject("AddGroupAction_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap AddGroupAction_32_inactive {
            get {
                object obj = ResourceManager.GetObject("AddGroupAction_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap AddPolicy_16_inactive {
            get {
                object obj = ResourceManager.GetObject("AddPolicy_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap AddPolicy_32_inactive {
            get {
                object obj = ResourceManager.GetObject("AddPolicy_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap AddURLRedirection_16_inactive {
            get {
                object obj = ResourceManager.GetObject("AddURLRedirection_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap AdvancedSettings_16_inactive {
            get {
                object obj = ResourceManager.GetObject("AdvancedSettings_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap AdvancedSettings_32_inactive {
            get {
                object obj = ResourceManager.GetObject("AdvancedSettings_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Allowed_items_16_inactive {
            get {
                object obj = ResourceManager.GetObject("Allowed_items_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string AllRulesViewTitle {
            get {
                return ResourceManager.GetString("AllRulesViewTitle", resourceCulture);
            }
        }
        internal static string APItemDuplicateFoundCaption {
            get {
                return ResourceManager.GetString("APItemDuplicateFoundCaption", resourceCulture);
            }
        }
        internal static string APItemFolderAlreadyExists {
            get {
                return ResourceManager.GetString("APItemFolderAlreadyExists", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Application_16_inactive {
            get {
                object obj = ResourceManager.GetObject("Application_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap application_limits_16_inactive {
            get {
                object obj = ResourceManager.GetObject("application_limits_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap application_limits_32_inactive {
            get {
                object obj = ResourceManager.GetObject("application_limits_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string ApplicationControlDialogCaption {
            get {
                return ResourceManager.GetString("ApplicationControlDialogCaption", resourceCulture);
            }
        }
        internal static string ApplicationControlPackageFilesSpec {
            get {
                return ResourceManager.GetString("ApplicationControlPackageFilesSpec", resourceCulture);
            }
        }
        internal static string ApplicationLimitsExceededMessageBanner {
            get {
                return ResourceManager.GetString("ApplicationLimitsExceededMessageBanner", resourceCulture);
            }
        }
        internal static string ApplicationLimitsExceededMessageBody {
            get {
                return ResourceManager.GetString("ApplicationLimitsExceededMessageBody", resourceCulture);
            }
        }
        internal static System.Drawing.Icon applicationManager {
            get {
                object obj = ResourceManager.GetObject("applicationManager", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        internal static System.Drawing.Bitmap ApplicationTermination_16_inactive {
            get {
                object obj = ResourceManager.GetObject("ApplicationTermination_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap ApplicationTermination_32_inactive {
            get {
                object obj = ResourceManager.GetObject("ApplicationTermination_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string ApplicationTerminationTerminatedMessageBanner {
            get {
                return ResourceManager.GetString("ApplicationTerminationTerminatedMessageBanner", resourceCulture);
            }
        }
        internal static string ApplicationTerminationWarningMessageBanner {
            get {
                return ResourceManager.GetString("ApplicationTerminationWarningMessageBanner", resourceCulture);
            }
        }
        internal static string AppTerminationWarningMessageBody {
            get {
                return ResourceManager.GetString("AppTerminationWarningMessageBody", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap archiving_16_inactive {
            get {
                object obj = ResourceManager.GetObject("archiving_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap archiving_32_inactive {
            get {
                object obj = ResourceManager.GetObject("archiving_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap arrow_left_16_inactive {
            get {
                object obj = ResourceManager.GetObject("arrow_left_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap arrow_left_32_inactive {
            get {
                object obj = ResourceManager.GetObject("arrow_left_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap arrow_right_16_inactive {
            get {
                object obj = ResourceManager.GetObject("arrow_right_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap arrow_right_32_inactive {
            get {
                object obj = ResourceManager.GetObject("arrow_right_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Auditing_16_inactive {
            get {
                object obj = ResourceManager.GetObject("Auditing_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Auditing_32_inactive {
            get {
                object obj = ResourceManager.GetObject("Auditing_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string AuditingSelectFileDialogCaption {
            get {
                return ResourceManager.GetString("AuditingSelectFileDialogCaption", resourceCulture);
            }
        }
        internal static string AuditingSelectFileSpec {
            get {
                return ResourceManager.GetString("AuditingSelectFileSpec", resourceCulture);
            }
        }
        internal static string AuditingSelectFileTypes {
            get {
                return ResourceManager.GetString("AuditingSelectFileTypes", resourceCulture);
            }
        }
        internal static string BannerTitle {
            get {
                return ResourceManager.GetString("BannerTitle", resourceCulture);
            }
        }
        internal static string BrowserControlItemsName {
            get {
                return ResourceManager.GetString("BrowserControlItemsName", resourceCulture);
            }
        }
        internal static string CannotManageAuditingSettingsDialogCaption {
            get {
                return ResourceManager.GetString("CannotManageAuditingSettingsDialogCaption", resourceCulture);
            }
        }
        internal static string CannotSaveExportConfigCaption {
            get {
                return ResourceManager.GetString("CannotSaveExportConfigCaption", resourceCulture);
            }
        }
        internal static string CannotSaveExportConfigText {
            get {
                return ResourceManager.GetString("CannotSaveExportConfigText", resourceCulture);
            }
        }
        internal static string CertificateStoresFilter {
            get {
                return ResourceManager.GetString("CertificateStoresFilter", resourceCulture);
            }
        }
        internal static string ChangeTrackingLiveHistory {
            get {
                return ResourceManager.GetString("ChangeTrackingLiveHistory", resourceCulture);
            }
        }
        internal static string ChangeTrackingReviewChanges {
            get {
                return ResourceManager.GetString("ChangeTrackingReviewChanges", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap computer_group_16_inactive {
            get {
                object obj = ResourceManager.GetObject("computer_group_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap ConfigProfiler_16_inactive {
            get {
                object obj = ResourceManager.GetObject("ConfigProfiler_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap ConfigProfiler_32_inactive {
            get {
                object obj = ResourceManager.GetObject("ConfigProfiler_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string ConfigurationChangenTrackingNotEnabled {
            get {
                return ResourceManager.GetString("ConfigurationChangenTrackingNotEnabled", resourceCulture);
            }
        }
        internal static string ConfigurationChangeTrackingCaption {
            get {
                return ResourceManager.GetString("ConfigurationChangeTrackingCaption", resourceCulture);
            }
        }
        internal static string ConfigurationNavBarSubtitle {
            get {
                return ResourceManager.GetString("ConfigurationNavBarSubtitle", resourceCulture);
            }
        }
        internal static string ConfigurationSettingsBannerTitle {
            get {
                return ResourceManager.GetString("ConfigurationSettingsBannerTitle", resourceCulture);
            }
        }
        internal static string ConfigurationSettingsExecutableControlTitle {
            get {
                return ResourceManager.GetString("ConfigurationSettingsExecutableControlTitle", resourceCulture);
            }
        }
        internal static string ConfigurationSettingsNodeName {
            get {
                return ResourceManager.GetString("ConfigurationSettingsNodeName", resourceCulture);
            }
        }
        internal static string ConfigurationSettingsUserRightsTitle {
            get {
                return ResourceManager.GetString("ConfigurationSettingsUserRightsTitle", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Connect_16_inactive {
            get {
                object obj = ResourceManager.GetObject("Connect_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Connect_32_inactive {
            get {
                object obj = ResourceManager.GetObject("Connect_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap ContactSupport_16_inactive {
            get {
                object obj = ResourceManager.GetObject("ContactSupport_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap ContactSupport_32_inactive {
            get {
                object obj = ResourceManager.GetObject("ContactSupport_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string ContextChangeState {
            get {
                return ResourceManager.GetString("ContextChangeState", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap copy_16_inactive {
            get {
                object obj = ResourceManager.GetObject("copy_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap copy_32_inactive {
            get {
                object obj = ResourceManager.GetObject("copy_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string CustomName {
            get {
                return ResourceManager.GetString("CustomName", resourceCulture);
            }
        }
        internal static string CustomRulePluginsInitializing {
            get {
                return ResourceManager.GetString("CustomRulePluginsInitializing", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap cut_16_inactive {
            get {
                object obj = ResourceManager.GetObject("cut_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap cut_32_inactive {
            get {
                object obj = ResourceManager.GetObject("cut_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string DefaultMessageCaption {
            get {
                return ResourceManager.GetString("DefaultMessageCaption", resourceCulture);
            }
        }
        internal static string DefaultTerminateMessageBody {
            get {
                return ResourceManager.GetString("DefaultTerminateMessageBody", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap DeleteGroup_16_inactive {
            get {
                object obj = ResourceManager.GetObject("DeleteGroup_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap DeleteGroup_32_inactive {
            get {
                object obj = ResourceManager.GetObject("DeleteGroup_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap DeleteHistory_16_inactive {
            get {
                object obj = ResourceManager.GetObject("DeleteHistory_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap DeleteHistory_32_inactive {
            get {
                object obj = ResourceManager.GetObject("DeleteHistory_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Denied_Items_16_inactive {
            get {
                object obj = ResourceManager.GetObject("Denied_Items_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap device_16_inactive {
            get {
                object obj = ResourceManager.GetObject("device_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string DeviceName {
            get {
                return ResourceManager.GetString("DeviceName", resourceCulture);
            }
        }
        internal static string Disable {
            get {
                return ResourceManager.GetString("Disable", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap DisableChangeTracking_16_inactive {
            get {
                object obj = ResourceManager.GetObject("DisableChangeTracking_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap DisableChangeTracking_32_inactive {
            get {
                object obj = ResourceManager.GetObject("DisableChangeTracking_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap earth_16_inactive {
            get {
                object obj = ResourceManager.GetObject("earth_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap earth_32_inactive {
            get {
                object obj = ResourceManager.GetObject("earth_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap edit_item_16_inactive {
            get {
                object obj = ResourceManager.GetObject("edit_item_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap edit_item_32_inactive {
            get {
                object obj = ResourceManager.GetObject("edit_item_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap edit_network_connection_16_inactive {
            get {
                object obj = ResourceManager.GetObject("edit_network_connection_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap edit_network_connection_32_inactive {
            get {
                object obj = ResourceManager.GetObject("edit_network_connection_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap edit_script_16_inactive {
            get {
                object obj = ResourceManager.GetObject("edit_script_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap edit_script_32_inactive {
            get {
                object obj = ResourceManager.GetObject("edit_script_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string EditFolderProcessTerminationCaption {
            get {
                return ResourceManager.GetString("EditFolderProcessTerminationCaption", resourceCulture);
            }
        }
        internal static string EditFolderSelfElevationCaption {
            get {
                return ResourceManager.GetString("EditFolderSelfElevationCaption", resourceCulture);
            }
        }
        internal static string EditFolderTransaction {
            get {
                return ResourceManager.GetString("EditFolderTransaction", resourceCulture);
            }
        }
        internal static string EditFolderTransaction_name {
            get {
                return ResourceManager.GetString("EditFolderTransaction_name", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap EditSuperTips_16_inactive {
            get {
                object obj = ResourceManager.GetObject("EditSuperTips_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap EditSuperTips_32_inactive {
            get {
                object obj = ResourceManager.GetObject("EditSuperTips_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap elevate_website_16_inactive {
            get {
                object obj = ResourceManager.GetObject("elevate_website_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Enable {
            get {
                return ResourceManager.GetString("Enable", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap EnableChangeTracking_16_inactive {
            get {
                object obj = ResourceManager.GetObject("EnableChangeTracking_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap EnableChangeTracking_32_inactive {
            get {
                object obj = ResourceManager.GetObject("EnableChangeTracking_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap EventCreator_16_inactive {
            get {
                object obj = ResourceManager.GetObject("EventCreator_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap EventCreator_32_inactive {
            get {
                object obj = ResourceManager.GetObject("EventCreator_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap eventlog_control_16_inactive {
            get {
                object obj = ResourceManager.GetObject("eventlog_control_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string EventlogControlBanner {
            get {
                return ResourceManager.GetString("EventlogControlBanner", resourceCulture);
            }
        }
        internal static string EventlogControlMessage {
            get {
                return ResourceManager.GetString("EventlogControlMessage", resourceCulture);
            }
        }
        internal static string EventsMaintenanceWarning {
            get {
                return ResourceManager.GetString("EventsMaintenanceWarning", resourceCulture);
            }
        }
        internal static string EventsViewTitle {
            get {
                return ResourceManager.GetString("EventsViewTitle", resourceCulture);
            }
        }
        internal static string ExecutableControlItemsName {
            get {
                return ResourceManager.GetString("ExecutableControlItemsName", resourceCulture);
            }
        }
        internal static string ExecutableControlViewDefaultTitle {
            get {
                return ResourceManager.GetString("ExecutableControlViewDefaultTitle", resourceCulture);
            }
        }
        internal static string ExecutableControlViewTitle {
            get {
                return ResourceManager.GetString("ExecutableControlViewTitle", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap export_16_inactive {
            get {
                object obj = ResourceManager.GetObject("export_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap export_32_inactive {
            get {
                object obj = ResourceManager.GetObject("export_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap ExportSuperTips_16_inactive {
            get {
                object obj = ResourceManager.GetObject("ExportSuperTips_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap ExportSuperTips_32_inactive {
            get {
                object obj = ResourceManager.GetObject("ExportSuperTips_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap extension_filtering_16_inactive {
            get {
                object obj = ResourceManager.GetObject("extension_filtering_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap extension_filtering_32_inactive {
            get {
                object obj = ResourceManager.GetObject("extension_filtering_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap FileHistory_16_inactive {
            get {
                object obj = ResourceManager.GetObject("FileHistory_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap FileHistory_32_inactive {
            get {
                object obj = ResourceManager.GetObject("FileHistory_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap find_All_installed_app_16_inactive {
            get {
                object obj = ResourceManager.GetObject("find_All_installed_app_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap find_All_installed_app_32_inactive {
            get {
                object obj = ResourceManager.GetObject("find_All_installed_app_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap find_installed_app_16_inactive {
            get {
                object obj = ResourceManager.GetObject("find_installed_app_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap find_installed_app_32_inactive {
            get {
                object obj = ResourceManager.GetObject("find_installed_app_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap GenericUI_16_inactive {
            get {
                object obj = ResourceManager.GetObject("GenericUI_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap GenericUI_32_inactive {
            get {
                object obj = ResourceManager.GetObject("GenericUI_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string GridRowTitleCustomRules {
            get {
                return ResourceManager.GetString("GridRowTitleCustomRules", resourceCulture);
            }
        }
        internal static string GridRowTitleDeviceRules {
            get {
                return ResourceManager.GetString("GridRowTitleDeviceRules", resourceCulture);
            }
        }
        internal static string GridRowTitleGroupRules {
            get {
                return ResourceManager.GetString("GridRowTitleGroupRules", resourceCulture);
            }
        }
        internal static string GridRowTitleProcessRules {
            get {
                return ResourceManager.GetString("GridRowTitleProcessRules", resourceCulture);
            }
        }
        internal static string GridRowTitleScriptedRules {
            get {
                return ResourceManager.GetString("GridRowTitleScriptedRules", resourceCulture);
            }
        }
        internal static string GridRowTitleUserRules {
            get {
                return ResourceManager.GetString("GridRowTitleUserRules", resourceCulture);
            }
        }
        internal static string GroupName {
            get {
                return ResourceManager.GetString("GroupName", resourceCulture);
            }
        }
        internal static string GroupRuleBannerText {
            get {
                return ResourceManager.GetString("GroupRuleBannerText", resourceCulture);
            }
        }
        internal static string GroupRulesViewTitle {
            get {
                return ResourceManager.GetString("GroupRulesViewTitle", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap help_16_inactive {
            get {
                object obj = ResourceManager.GetObject("help_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap help_32_inactive {
            get {
                object obj = ResourceManager.GetObject("help_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap HiddenApplications_16_inactive {
            get {
                object obj = ResourceManager.GetObject("HiddenApplications_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap HiddenApplications_32_inactive {
            get {
                object obj = ResourceManager.GetObject("HiddenApplications_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string HighVolumeWarning {
            get {
                return ResourceManager.GetString("HighVolumeWarning", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap import_16_inactive {
            get {
                object obj = ResourceManager.GetObject("import_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap import_32_inactive {
            get {
                object obj = ResourceManager.GetObject("import_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap ImportSnippet_16_inactive {
            get {
                object obj = ResourceManager.GetObject("ImportSnippet_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap ImportSnippet_32_inactive {
            get {
                object obj = ResourceManager.GetObject("ImportSnippet_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap ImportSuperTips_16_inactive {
            get {
                object obj = ResourceManager.GetObject("ImportSuperTips_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap ImportSuperTips_32_inactive {
            get {
                object obj = ResourceManager.GetObject("ImportSuperTips_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string IndividualGroupRuleTitle {
            get {
                return ResourceManager.GetString("IndividualGroupRuleTitle", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap IndividualProcess_16_inactive {
            get {
                object obj = ResourceManager.GetObject("IndividualProcess_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap IndividualProcess_32_inactive {
            get {
                object obj = ResourceManager.GetObject("IndividualProcess_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string IndividualUserRuleTitle {
            get {
                return ResourceManager.GetString("IndividualUserRuleTitle", resourceCulture);
            }
        }
        internal static string InsertURMFolderTransactionText {
            get {
                return ResourceManager.GetString("InsertURMFolderTransactionText", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap launch_signature_wizard_16_inactive {
            get {
                object obj = ResourceManager.GetObject("launch_signature_wizard_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap launch_signature_wizard_32_inactive {
            get {
                object obj = ResourceManager.GetObject("launch_signature_wizard_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Link_Editor_16_inactive {
            get {
                object obj = ResourceManager.GetObject("Link_Editor_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Link_Editor_32_inactive {
            get {
                object obj = ResourceManager.GetObject("Link_Editor_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap LiveXmlView_16_inactive {
            get {
                object obj = ResourceManager.GetObject("LiveXmlView_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap LiveXmlView_32_inactive {
            get {
                object obj = ResourceManager.GetObject("LiveXmlView_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap manage_trusted_vendors_32_inactive {
            get {
                object obj = ResourceManager.GetObject("manage_trusted_vendors_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string MergedConfigFileName {
            get {
                return ResourceManager.GetString("MergedConfigFileName", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap message_settings_16_inactive {
            get {
                object obj = ResourceManager.GetObject("message_settings_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap message_settings_32_inactive {
            get {
                object obj = ResourceManager.GetObject("message_settings_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string MessageBoxTextError {
            get {
                return ResourceManager.GetString("MessageBoxTextError", resourceCulture);
            }
        }
        internal static string MessageSettingsExecutableControlTitle {
            get {
                return ResourceManager.GetString("MessageSettingsExecutableControlTitle", resourceCulture);
            }
        }
        internal static string MessageSettingsImageFileSelectionCaption {
            get {
                return ResourceManager.GetString("MessageSettingsImageFileSelectionCaption", resourceCulture);
            }
        }
        internal static string MessageSettingsImageFileSelectionFilter {
            get {
                return ResourceManager.GetString("MessageSettingsImageFileSelectionFilter", resourceCulture);
            }
        }
        internal static string MessageSettingsPrivilegeManagementTitle {
            get {
                return ResourceManager.GetString("MessageSettingsPrivilegeManagementTitle", resourceCulture);
            }
        }
        internal static string MessageSettingsTitle {
            get {
                return ResourceManager.GetString("MessageSettingsTitle", resourceCulture);
            }
        }
        internal static string MessageSettingsTitleAccessDenied {
            get {
                return ResourceManager.GetString("MessageSettingsTitleAccessDenied", resourceCulture);
            }
        }
        internal static string MessageSettingsTitleApplicationLimits {
            get {
                return ResourceManager.GetString("MessageSettingsTitleApplicationLimits", resourceCulture);
            }
        }
        internal static string MessageSettingsTitleAppTermConfigApplied {
            get {
                return ResourceManager.GetString("MessageSettingsTitleAppTermConfigApplied", resourceCulture);
            }
        }
        internal static string MessageSettingsTitleAppTermDeviceChanges {
            get {
                return ResourceManager.GetString("MessageSettingsTitleAppTermDeviceChanges", resourceCulture);
            }
        }
        internal static string MessageSettingsTitleAppTermIPChanges {
            get {
                return ResourceManager.GetString("MessageSettingsTitleAppTermIPChanges", resourceCulture);
            }
        }
        internal static string MessageSettingsTitleAppTermWarningConfigApplied {
            get {
                return ResourceManager.GetString("MessageSettingsTitleAppTermWarningConfigApplied", resourceCulture);
            }
        }
        internal static string MessageSettingsTitleAppTermWarningDeviceChanges {
            get {
                return ResourceManager.GetString("MessageSettingsTitleAppTermWarningDeviceChanges", resourceCulture);
            }
        }
        internal static string MessageSettingsTitleAppTermWarningIPChanges {
            get {
                return ResourceManager.GetString("MessageSettingsTitleAppTermWarningIPChanges", resourceCulture);
            }
        }
        internal static string MessageSettingsTitleEventLogControl {
            get {
                return ResourceManager.GetString("MessageSettingsTitleEventLogControl", resourceCulture);
            }
        }
        internal static string MessageSettingsTitlePrivilegesRestricted {
            get {
                return ResourceManager.GetString("MessageSettingsTitlePrivilegesRestricted", resourceCulture);
            }
        }
        internal static string MessageSettingsTitleSelfAuthorizationMessage {
            get {
                return ResourceManager.GetString("MessageSettingsTitleSelfAuthorizationMessage", resourceCulture);
            }
        }
        internal static string MessageSettingsTitleSelfAuthorizationResponse {
            get {
                return ResourceManager.GetString("MessageSettingsTitleSelfAuthorizationResponse", resourceCulture);
            }
        }
        internal static string MessageSettingsTitleTimeLimitsDenied {
            get {
                return ResourceManager.GetString("MessageSettingsTitleTimeLimitsDenied", resourceCulture);
            }
        }
        internal static string MessageSettingsTitleTimeLimitsWarning {
            get {
                return ResourceManager.GetString("MessageSettingsTitleTimeLimitsWarning", resourceCulture);
            }
        }
        internal static string MessageSettingsTitleUninstallControl {
            get {
                return ResourceManager.GetString("MessageSettingsTitleUninstallControl", resourceCulture);
            }
        }
        internal static string MessageTypeAccessDenied {
            get {
                return ResourceManager.GetString("MessageTypeAccessDenied", resourceCulture);
            }
        }
        internal static string MessageTypeApplicationLimits {
            get {
                return ResourceManager.GetString("MessageTypeApplicationLimits", resourceCulture);
            }
        }
        internal static string MessageTypeAppTerminationConfigApplied {
            get {
                return ResourceManager.GetString("MessageTypeAppTerminationConfigApplied", resourceCulture);
            }
        }
        internal static string MessageTypeAppTerminationConnectingDeviceChanged {
            get {
                return ResourceManager.GetString("MessageTypeAppTerminationConnectingDeviceChanged", resourceCulture);
            }
        }
        internal static string MessageTypeAppTerminationIPAddressChanged {
            get {
                return ResourceManager.GetString("MessageTypeAppTerminationIPAddressChanged", resourceCulture);
            }
        }
        internal static string MessageTypeAppTerminationWarningConfigApplied {
            get {
                return ResourceManager.GetString("MessageTypeAppTerminationWarningConfigApplied", resourceCulture);
            }
        }
        internal static string MessageTypeAppTerminationWarningConnectingDeviceChanged {
            get {
                return ResourceManager.GetString("MessageTypeAppTerminationWarningConnectingDeviceChanged", resourceCulture);
            }
        }
        internal static string MessageTypeAppTerminationWarningIPAddressChanged {
            get {
                return ResourceManager.GetString("MessageTypeAppTerminationWarningIPAddressChanged", resourceCulture);
            }
        }
        internal static string MessageTypeEventLogControls {
            get {
                return ResourceManager.GetString("MessageTypeEventLogControls", resourceCulture);
            }
        }
        internal static string MessageTypePrivilegesRestricted {
            get {
                return ResourceManager.GetString("MessageTypePrivilegesRestricted", resourceCulture);
            }
        }
        internal static string MessageTypeSelfAuthorizationMessage {
            get {
                return ResourceManager.GetString("MessageTypeSelfAuthorizationMessage", resourceCulture);
            }
        }
        internal static string MessageTypeSelfAuthorizationResponse {
            get {
                return ResourceManager.GetString("MessageTypeSelfAuthorizationResponse", resourceCulture);
            }
        }
        internal static string MessageTypeSelfElevation {
            get {
                return ResourceManager.GetString("MessageTypeSelfElevation", resourceCulture);
            }
        }
        internal static string MessageTypeTimeLimitsDenied {
            get {
                return ResourceManager.GetString("MessageTypeTimeLimitsDenied", resourceCulture);
            }
        }
        internal static string MessageTypeTimeLimitsWarning {
            get {
                return ResourceManager.GetString("MessageTypeTimeLimitsWarning", resourceCulture);
            }
        }
        internal static string MessageTypeUninstallControls {
            get {
                return ResourceManager.GetString("MessageTypeUninstallControls", resourceCulture);
            }
        }
        internal static string MissingAuditingFiles {
            get {
                return ResourceManager.GetString("MissingAuditingFiles", resourceCulture);
            }
        }
        internal static string NavBarProgressCaptionAddingItems {
            get {
                return ResourceManager.GetString("NavBarProgressCaptionAddingItems", resourceCulture);
            }
        }
        internal static string NoChange {
            get {
                return ResourceManager.GetString("NoChange", resourceCulture);
            }
        }
        internal static string OptionsText {
            get {
                return ResourceManager.GetString("OptionsText", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap organisational_unit_16_inactive {
            get {
                object obj = ResourceManager.GetObject("organisational_unit_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap paste_16_inactive {
            get {
                object obj = ResourceManager.GetObject("paste_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap paste_32_inactive {
            get {
                object obj = ResourceManager.GetObject("paste_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap PolicyChangeRequest_16_inactive {
            get {
                object obj = ResourceManager.GetObject("PolicyChangeRequest_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap PolicyChangeRequest_32_inactive {
            get {
                object obj = ResourceManager.GetObject("PolicyChangeRequest_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap preferences_16_inactive {
            get {
                object obj = ResourceManager.GetObject("preferences_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap preferences_32_inactive {
            get {
                object obj = ResourceManager.GetObject("preferences_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap print_16_inactive {
            get {
                object obj = ResourceManager.GetObject("print_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap print_32_inactive {
            get {
                object obj = ResourceManager.GetObject("print_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap process_rule_16_inactive {
            get {
                object obj = ResourceManager.GetObject("process_rule_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string ProcessRulesName {
            get {
                return ResourceManager.GetString("ProcessRulesName", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Purge_16_inactive {
            get {
                object obj = ResourceManager.GetObject("Purge_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Purge_32_inactive {
            get {
                object obj = ResourceManager.GetObject("Purge_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Redo_16_inactive {
            get {
                object obj = ResourceManager.GetObject("Redo_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap refresh_16_inactive {
            get {
                object obj = ResourceManager.GetObject("refresh_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap refresh_32_inactive {
            get {
                object obj = ResourceManager.GetObject("refresh_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string Remove {
            get {
                return ResourceManager.GetString("Remove", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap remove_client_devices_16_inactive {
            get {
                object obj = ResourceManager.GetObject("remove_client_devices_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap remove_client_devices_32_inactive {
            get {
                object obj = ResourceManager.GetObject("remove_client_devices_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap remove_endpoint_16_inactive {
            get {
                object obj = ResourceManager.GetObject("remove_endpoint_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap remove_endpoint_32_inactive {
            get {
                object obj = ResourceManager.GetObject("remove_endpoint_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap remove_item_16_inactive {
            get {
                object obj = ResourceManager.GetObject("remove_item_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap remove_item_32_inactive {
            get {
                object obj = ResourceManager.GetObject("remove_item_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap remove_process_16_inactive {
            get {
                object obj = ResourceManager.GetObject("remove_process_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap remove_process_32_inactive {
            get {
                object obj = ResourceManager.GetObject("remove_process_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap remove_rule_16_inactive {
            get {
                object obj = ResourceManager.GetObject("remove_rule_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap remove_rule_32_inactive {
            get {
                object obj = ResourceManager.GetObject("remove_rule_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap remove_trusted_vendors_16_inactive {
            get {
                object obj = ResourceManager.GetObject("remove_trusted_vendors_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap remove_trusted_vendors_32_inactive {
            get {
                object obj = ResourceManager.GetObject("remove_trusted_vendors_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap RemoveFile_16_inactive {
            get {
                object obj = ResourceManager.GetObject("RemoveFile_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap RemoveFile_32_inactive {
            get {
                object obj = ResourceManager.GetObject("RemoveFile_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap RemoveGroupAction_16_inactive {
            get {
                object obj = ResourceManager.GetObject("RemoveGroupAction_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap RemoveGroupAction_32_inactive {
            get {
                object obj = ResourceManager.GetObject("RemoveGroupAction_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string RemoveGroupRulesMultiple {
            get {
                return ResourceManager.GetString("RemoveGroupRulesMultiple", resourceCulture);
            }
        }
        internal static string RemoveItemsCaption {
            get {
                return ResourceManager.GetString("RemoveItemsCaption", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap RemovePolicy_16_inactive {
            get {
                object obj = ResourceManager.GetObject("RemovePolicy_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap RemovePolicy_32_inactive {
            get {
                object obj = ResourceManager.GetObject("RemovePolicy_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string RemoveRuleCaption {
            get {
                return ResourceManager.GetString("RemoveRuleCaption", resourceCulture);
            }
        }
        internal static string RemoveSelectedRulesText {
            get {
                return ResourceManager.GetString("RemoveSelectedRulesText", resourceCulture);
            }
        }
        internal static string RemoveSelectedRuleText {
            get {
                return ResourceManager.GetString("RemoveSelectedRuleText", resourceCulture);
            }
        }
        internal static string RemoveUserRulesMultiple {
            get {
                return ResourceManager.GetString("RemoveUserRulesMultiple", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap rescan_signature_16_inactive {
            get {
                object obj = ResourceManager.GetObject("rescan_signature_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap rescan_signature_32_inactive {
            get {
                object obj = ResourceManager.GetObject("rescan_signature_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap rescanWholeGroup_16_inactive {
            get {
                object obj = ResourceManager.GetObject("rescanWholeGroup_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap rescanWholeGroup_32_inactive {
            get {
                object obj = ResourceManager.GetObject("rescanWholeGroup_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string RuleItemToOptions {
            get {
                return ResourceManager.GetString("RuleItemToOptions", resourceCulture);
            }
        }
        internal static string ScriptedName {
            get {
                return ResourceManager.GetString("ScriptedName", resourceCulture);
            }
        }
        internal static string SecurityLevelAuditOnly {
            get {
                return ResourceManager.GetString("SecurityLevelAuditOnly", resourceCulture);
            }
        }
        internal static string SecurityLevelRestricted {
            get {
                return ResourceManager.GetString("SecurityLevelRestricted", resourceCulture);
            }
        }
        internal static string SecurityLevelSelfAuthorizing {
            get {
                return ResourceManager.GetString("SecurityLevelSelfAuthorizing", resourceCulture);
            }
        }
        internal static string SecurityLevelUnrestricted {
            get {
                return ResourceManager.GetString("SecurityLevelUnrestricted", resourceCulture);
            }
        }
        internal static string SelectCertificateCaption {
            get {
                return ResourceManager.GetString("SelectCertificateCaption", resourceCulture);
            }
        }
        internal static string SelectCertificateText {
            get {
                return ResourceManager.GetString("SelectCertificateText", resourceCulture);
            }
        }
        internal static string SelfAuthorizationMessageBanner {
            get {
                return ResourceManager.GetString("SelfAuthorizationMessageBanner", resourceCulture);
            }
        }
        internal static string SelfAuthorizationMessageBody {
            get {
                return ResourceManager.GetString("SelfAuthorizationMessageBody", resourceCulture);
            }
        }
        internal static string SelfAuthorizationMessageCaption {
            get {
                return ResourceManager.GetString("SelfAuthorizationMessageCaption", resourceCulture);
            }
        }
        internal static string SelfAuthorizationResponseBanner {
            get {
                return ResourceManager.GetString("SelfAuthorizationResponseBanner", resourceCulture);
            }
        }
        internal static string SelfAuthorizationResponseBody {
            get {
                return ResourceManager.GetString("SelfAuthorizationResponseBody", resourceCulture);
            }
        }
        internal static string SelfAuthorizationResponseCaption {
            get {
                return ResourceManager.GetString("SelfAuthorizationResponseCaption", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap selfelevation_16_inactive {
            get {
                object obj = ResourceManager.GetObject("selfelevation_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string SelfElevationBanner {
            get {
                return ResourceManager.GetString("SelfElevationBanner", resourceCulture);
            }
        }
        internal static string SelfElevationCommonMessageSettingsTitle {
            get {
                return ResourceManager.GetString("SelfElevationCommonMessageSettingsTitle", resourceCulture);
            }
        }
        internal static string SelfElevationContextCommandAdd {
            get {
                return ResourceManager.GetString("SelfElevationContextCommandAdd", resourceCulture);
            }
        }
        internal static string SelfElevationContextMenuMessageSettingsDesc {
            get {
                return ResourceManager.GetString("SelfElevationContextMenuMessageSettingsDesc", resourceCulture);
            }
        }
        internal static string SelfElevationContextMenuMessageSettingsTitle {
            get {
                return ResourceManager.GetString("SelfElevationContextMenuMessageSettingsTitle", resourceCulture);
            }
        }
        internal static string SelfElevationContextMenuText {
            get {
                return ResourceManager.GetString("SelfElevationContextMenuText", resourceCulture);
            }
        }
        internal static string SelfElevationMessage {
            get {
                return ResourceManager.GetString("SelfElevationMessage", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap SelfElevationOptions_16_inactive {
            get {
                object obj = ResourceManager.GetObject("SelfElevationOptions_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap SelfElevationOptions_32_inactive {
            get {
                object obj = ResourceManager.GetObject("SelfElevationOptions_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap service_control_16_inactive {
            get {
                object obj = ResourceManager.GetObject("service_control_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap show_loaded_files_16_inactive {
            get {
                object obj = ResourceManager.GetObject("show_loaded_files_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap show_loaded_files_32_inactive {
            get {
                object obj = ResourceManager.GetObject("show_loaded_files_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap SnippetCreator_16_inactive {
            get {
                object obj = ResourceManager.GetObject("SnippetCreator_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap SnippetCreator_32_inactive {
            get {
                object obj = ResourceManager.GetObject("SnippetCreator_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap SortAsc_16_inactive {
            get {
                object obj = ResourceManager.GetObject("SortAsc_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap SortDesc_16_inactive {
            get {
                object obj = ResourceManager.GetObject("SortDesc_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap splash_active_16 {
            get {
                object obj = ResourceManager.GetObject("splash_active_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap splash_active_32 {
            get {
                object obj = ResourceManager.GetObject("splash_active_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap splash_inactive_16 {
            get {
                object obj = ResourceManager.GetObject("splash_inactive_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap splash_inactive_32 {
            get {
                object obj = ResourceManager.GetObject("splash_inactive_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap start_recording_16_inactive {
            get {
                object obj = ResourceManager.GetObject("start_recording_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap start_recording_32_inactive {
            get {
                object obj = ResourceManager.GetObject("start_recording_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap stop_recording_16_inactive {
            get {
                object obj = ResourceManager.GetObject("stop_recording_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap stop_recording_32_inactive {
            get {
                object obj = ResourceManager.GetObject("stop_recording_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap switch_to_list_16_inactive {
            get {
                object obj = ResourceManager.GetObject("switch_to_list_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap switch_to_list_32_inactive {
            get {
                object obj = ResourceManager.GetObject("switch_to_list_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap system_control_16_inactive {
            get {
                object obj = ResourceManager.GetObject("system_control_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string TimeLimitsDeniedMessageBanner {
            get {
                return ResourceManager.GetString("TimeLimitsDeniedMessageBanner", resourceCulture);
            }
        }
        internal static string TimeLimitsDeniedMessageBody {
            get {
                return ResourceManager.GetString("TimeLimitsDeniedMessageBody", resourceCulture);
            }
        }
        internal static string TimeLimitsWarningMessageBanner {
            get {
                return ResourceManager.GetString("TimeLimitsWarningMessageBanner", resourceCulture);
            }
        }
        internal static string TimeLimitsWarningMessageBody {
            get {
                return ResourceManager.GetString("TimeLimitsWarningMessageBody", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap trusted_vendors_16_inactive {
            get {
                object obj = ResourceManager.GetObject("trusted_vendors_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string TrustedVendorsName {
            get {
                return ResourceManager.GetString("TrustedVendorsName", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap Undo_16_inactive {
            get {
                object obj = ResourceManager.GetObject("Undo_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap UndoRedoStackView_16_inactive {
            get {
                object obj = ResourceManager.GetObject("UndoRedoStackView_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap UndoRedoStackView_32_inactive {
            get {
                object obj = ResourceManager.GetObject("UndoRedoStackView_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap uninstall_control_16_inactive {
            get {
                object obj = ResourceManager.GetObject("uninstall_control_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string UninstallControlBanner {
            get {
                return ResourceManager.GetString("UninstallControlBanner", resourceCulture);
            }
        }
        internal static string UninstallControlMessage {
            get {
                return ResourceManager.GetString("UninstallControlMessage", resourceCulture);
            }
        }
        internal static string URMBannerTitle {
            get {
                return ResourceManager.GetString("URMBannerTitle", resourceCulture);
            }
        }
        internal static string URMOverviewBannerText {
            get {
                return ResourceManager.GetString("URMOverviewBannerText", resourceCulture);
            }
        }
        internal static string UserName {
            get {
                return ResourceManager.GetString("UserName", resourceCulture);
            }
        }
        internal static string UserRightsManagementItemsName {
            get {
                return ResourceManager.GetString("UserRightsManagementItemsName", resourceCulture);
            }
        }
        internal static string UserRuleBannerText {
            get {
                return ResourceManager.GetString("UserRuleBannerText", resourceCulture);
            }
        }
        internal static string UserRuleViewTitle {
            get {
                return ResourceManager.GetString("UserRuleViewTitle", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap verify_certificate_16_inactive {
            get {
                object obj = ResourceManager.GetObject("verify_certificate_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap verify_certificate_32_inactive {
            get {
                object obj = ResourceManager.GetObject("verify_certificate_32_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap WebInstalllation_16_inactive {
            get {
                object obj = ResourceManager.GetObject("WebInstalllation_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap WindowsApps_16_inactive {
            get {
                object obj = ResourceManager.GetObject("WindowsApps_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
