/*
 * Builds the Config Settings branch of the comparison tree by comparing two configurations, two
 * application settings objects and two logos, all read from static fields of ConfigComparison.
 * Each section draws a fresh Guid and adds one Tuple row per difference to
 * ConfigComparison._modifiedItems in the form (Guid, label, config-1 value, config-2 value). Rows
 * are tied to a tree node by using that Guid as the node's Tag. Some sections append their node
 * only after rows exist; others append it first, then clear its Tag and remove it when nothing
 * differed. CompareConfigurationSettings is the only entry point, runs every section and then
 * prunes empty group nodes from the bottom up.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
namespace AM.Controls.ConfigCompare
{
    /// <summary>
    /// Holds no state of its own. Every method reads and writes ConfigComparison's static fields,
    /// so the calls expect both configurations, both application objects, the logos, the row list
    /// and TreelistCompare to be set before CompareConfigurationSettings runs.
    /// </summary>
    internal static class ConfigCompareConfigurationSettings
    {
        /// <summary>
        /// This method will compare all Config Settings between the two configurations
        /// being compared
        /// </summary>
        internal static void CompareConfigurationSettings()
        {
            // The group node and the four section nodes below are created with no Tag. Each one
            // survives pruning only if a compare method later gives it a Tag or appends a child
            // node under it.
            TreeListNode configSettingsGroupNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.ConfigSettingsNodeValue }, null);
            // All four section nodes are appended before any comparison runs, so they keep this
            // fixed order under the group. The compare methods add children beneath these nodes
            // rather than creating them.
            TreeListNode executableControlNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.ExecutableControlNodeValue }, configSettingsGroupNode);
            TreeListNode privilegeManagementNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.PrivilegeManagementNodeValue }, configSettingsGroupNode);
            TreeListNode eventsNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.EventsNodeValue }, configSettingsGroupNode);
            TreeListNode messageSettingsNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.MessageSettingsNodeValue }, configSettingsGroupNode);

            // Runs first so that a top-level difference tags the group node itself. That Tag keeps
            // the Config Settings branch even when every section below it is pruned.
            CompareTopLevelItems(configSettingsGroupNode);
            CompareExecutableControlConfigs(executableControlNode);
            // Pruning drops a section node only when no child was appended and no method set its
            // Tag. For example, if only WaitTime differs, CompareAccessTimes appends an Access
            // Times child and the Executable Control node stays. Nothing in this file tags the
            // Executable Control node, so it stays only through its children.
            if (executableControlNode.Nodes.Count == 0 && executableControlNode.Tag == null) { executableControlNode.Remove(); }
            ComparePrivilegeManagementSettings(privilegeManagementNode);
            // ComparePrivilegeManagementSettings never appends children to this node. It survives
            // only through the Tag set there when some self-elevation setting or extension mapping
            // differs.
            if (privilegeManagementNode.Nodes.Count == 0 && privilegeManagementNode.Tag == null) { privilegeManagementNode.Remove(); }
            CompareEventsSettings(eventsNode);
            // The events node can stay for two reasons: its own Tag from CompareLocationOptions,
            // or a Selection or Filtering child that outlived its own pruning.
            if (eventsNode.Nodes.Count == 0 && eventsNode.Tag == null) { eventsNode.Remove(); }
            CompareMessageSettings(messageSettingsNode);
            // The message settings node is kept by the Tag set in CompareMessageLogos, or by the
            // Executable Control or Privilege Management child appended by the message
            // comparisons.
            if (messageSettingsNode.Nodes.Count == 0 && messageSettingsNode.Tag == null) { messageSettingsNode.Remove(); }
            // This check must come after every section has been pruned. Run earlier, the group
            // would still count its four section nodes as children and would never be removed.
            if (configSettingsGroupNode.Nodes.Count == 0 && configSettingsGroupNode.Tag == null) { configSettingsGroupNode.Remove(); }
        }


        /// <summary>
        /// Records one row per message dialog rather than one per field. If the caption, banner or
        /// body differs (compared ordinally, so letter case counts), or the height or width
        /// differs, a single row is added. That row has an empty label, the dialog's description
        /// and the Changed marker. Every row uses the caller's ecGuid, so all of them land under
        /// one node.
        /// </summary>
        private static void CheckAccessMessages(Guid ecGuid)
        {
            // msmap1 and msmap2 are the message settings of config 1 and config 2. The config-2
            // value is the receiver of each Equals call below, so its strings must be non-null.
            var msmap1 = ConfigComparison._config1.MessageSettings;
            var msmap2 = ConfigComparison._config2.MessageSettings;

            // Example: equal captions, banners and bodies but widths of 400 against 450 make this
            // condition true, so one Access Denied row is added. The row does not say which field
            // changed.
            if (!msmap2.AccessDeniedMessageCaption.Equals(msmap1.AccessDeniedMessageCaption, StringComparison.Ordinal) ||
                !msmap2.AccessDeniedMessageBanner.Equals(msmap1.AccessDeniedMessageBanner, StringComparison.Ordinal) ||
                !msmap2.AccessDeniedMessageBody.Equals(msmap1.AccessDeniedMessageBody, StringComparison.Ordinal) ||
                !msmap2.AccessDeniedMessageHeight.Equals(msmap1.AccessDeniedMessageHeight) ||
                !msmap2.AccessDeniedMessageWidth.Equals(msmap1.AccessDeniedMessageWidth))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(ecGuid, String.Empty, ConfigComparerDescriptions.AccessDenied, ConfigComparerDescriptions.Changed));
            }

            // Each block stands alone, so several dialogs can each add a row in one call. Within a
            // block, the short-circuiting || stops at the first differing field.
            if (!msmap2.TimeLimitsWarningMessageBody.Equals(msmap1.TimeLimitsWarningMessageBody, StringComparison.Ordinal) ||
                !msmap2.TimeLimitsWarningMessageCaption.Equals(msmap1.TimeLimitsWarningMessageCaption, StringComparison.Ordinal) ||
                !msmap2.TimeLimitsWarningMessageBanner.Equals(msmap1.TimeLimitsWarningMessageBanner, StringComparison.Ordinal) ||
                !msmap2.TimeLimitsWarningMessageHeight.Equals(msmap1.TimeLimitsWarningMessageHeight) ||
                !msmap2.TimeLimitsWarningMessageWidth.Equals(msmap1.TimeLimitsWarningMessageWidth))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(ecGuid, String.Empty, ConfigComparerDescriptions.AccessTimesWarning, ConfigComparerDescriptions.Changed));
            }

            if (!msmap2.TimeLimitsDeniedMessageBody.Equals(msmap1.TimeLimitsDeniedMessageBody, StringComparison.Ordinal) ||
                !msmap2.TimeLimitsDeniedMessageCaption.Equals(msmap1.TimeLimitsDeniedMessageCaption, StringComparison.Ordinal) ||
                !msmap2.TimeLimitsDeniedMessageBanner.Equals(msmap1.TimeLimitsDeniedMessageBanner, StringComparison.Ordinal) ||
                !msmap2.TimeLimitsDeniedMessageHeight.Equals(msmap1.TimeLimitsDeniedMessageHeight) ||
                !msmap2.TimeLimitsDeniedMessageWidth.Equals(msmap1.TimeLimitsDeniedMessageWidth))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(ecGuid, String.Empty, ConfigComparerDescriptions.TimeLimitsDeniedMessage, ConfigComparerDescriptions.Changed));
            }

            if (!msmap2.ApplicationLimitsExceededMessageBody.Equals(msmap1.ApplicationLimitsExceededMessageBody, StringComparison.Ordinal) ||
                !msmap2.ApplicationLimitsExceededMessageCaption.Equals(msmap1.ApplicationLimitsExceededMessageCaption, StringComparison.Ordinal) ||
                !msmap2.ApplicationLimitsExceededMessageBanner.Equals(msmap1.ApplicationLimitsExceededMessageBanner, StringComparison.Ordinal) ||
                !msmap2.ApplicationLimitsExceededMessageHeight.Equals(msmap1.ApplicationLimitsExceededMessageHeight) ||
                !msmap2.ApplicationLimitsExceededMessageWidth.Equals(msmap1.ApplicationLimitsExceededMessageWidth))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(ecGuid, String.Empty, ConfigComparerDescriptions.ApplicationLimitsExceededMessage, ConfigComparerDescriptions.Changed));
            }

            if (!msmap2.SelfAuthorizationMessageBody.Equals(msmap1.SelfAuthorizationMessageBody, StringComparison.Ordinal) ||
                !msmap2.SelfAuthorizationMessageCaption.Equals(msmap1.SelfAuthorizationMessageCaption, StringComparison.Ordinal) ||
                !msmap2.SelfAuthorizationMessageBanner.Equals(msmap1.SelfAuthorizationMessageBanner, StringComparison.Ordinal) ||
                !msmap2.SelfAuthorizationMessageHeight.Equals(msmap1.SelfAuthorizationMessageHeight) ||
                !msmap2.SelfAuthorizationMessageWidth.Equals(msmap1.SelfAuthorizationMessageWidth))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(ecGuid, String.Empty, ConfigComparerDescriptions.SelfAuthorizationMessage, ConfigComparerDescriptions.Changed));
            }

            if (!msmap2.SelfAuthorizationResponseBody.Equals(msmap1.SelfAuthorizationResponseBody, StringComparison.Ordinal) ||
                !msmap2.SelfAuthorizationResponseCaption.Equals(msmap1.SelfAuthorizationResponseCaption, StringComparison.Ordinal) ||
                !msmap2.SelfAuthorizationResponseBanner.Equals(msmap1.SelfAuthorizationResponseBanner, StringComparison.Ordinal) ||
                !msmap2.SelfAuthorizationResponseHeight.Equals(msmap1.SelfAuthorizationResponseHeight) ||
                !msmap2.SelfAuthorizationResponseWidth.Equals(msmap1.SelfAuthorizationResponseWidth))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(ecGuid, String.Empty, ConfigComparerDescriptions.SelfAuthorizationResponse, ConfigComparerDescriptions.Changed));
            }
        }

        /// <summary>
        /// Applies the same per-dialog pattern as CheckAccessMessages to the application
        /// termination messages. There are three triggers (configuration applied, IP address
        /// changed and connecting device changed), each with a warning dialog and a terminate
        /// dialog.
        /// </summary>
        private static void CheckApplicationTerminationMessages(Guid ecGuid)
        {
            // atmap1 and atmap2 are reached through MessageSettings. Their rows share ecGuid with
            // the access-message rows, so both kinds appear under the same Executable Control node
            // in the message settings branch.
            var atmap1 = ConfigComparison._config1.MessageSettings.ApplicationTerminationMessages;
            var atmap2 = ConfigComparison._config2.MessageSettings.ApplicationTerminationMessages;

            if (!atmap2.ConfigAppliedWarningMessageBody.Equals(atmap1.ConfigAppliedWarningMessageBody, StringComparison.Ordinal) ||
                !atmap2.ConfigAppliedWarningMessageCaption.Equals(atmap1.ConfigAppliedWarningMessageCaption, StringComparison.Ordinal) ||
                !atmap2.ConfigAppliedWarningMessageBanner.Equals(atmap1.ConfigAppliedWarningMessageBanner, StringComparison.Ordinal) ||
                !atmap2.ConfigAppliedWarningMessageHeight.Equals(atmap1.ConfigAppliedWarningMessageHeight) ||
                !atmap2.ConfigAppliedWarningMessageWidth.Equals(atmap1.ConfigAppliedWarningMessageWidth))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(ecGuid, String.Empty, ConfigComparerDescriptions.ConfigAppliedWarningMessage, ConfigComparerDescriptions.Changed));
            }

            // The warning and terminate dialogs of one trigger are compared as separate blocks. A
            // change in only the terminate text therefore yields one row, not two.
            if (!atmap2.ConfigAppliedTerminateMessageBody.Equals(atmap1.ConfigAppliedTerminateMessageBody, StringComparison.Ordinal) ||
                !atmap2.ConfigAppliedTerminateMessageCaption.Equals(atmap1.ConfigAppliedTerminateMessageCaption, StringComparison.Ordinal) ||
                !atmap2.ConfigAppliedTerminateMessageBanner.Equals(atmap1.ConfigAppliedTerminateMessageBanner, StringComparison.Ordinal) ||
                !atmap2.ConfigAppliedTerminateMessageHeight.Equals(atmap1.ConfigAppliedTerminateMessageHeight) ||
                !atmap2.ConfigAppliedTerminateMessageWidth.Equals(atmap1.ConfigAppliedTerminateMessageWidth))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(ecGuid, String.Empty, ConfigComparerDescriptions.ConfigAppliedTerminateMessage, ConfigComparerDescriptions.Changed));
            }

            if (!atmap2.IPAddressChangedWarningMessageBody.Equals(atmap1.IPAddressChangedWarningMessageBody, StringComparison.Ordinal) ||
                !atmap2.IPAddressChangedWarningMessageCaption.Equals(atmap1.IPAddressChangedWarningMessageCaption, StringComparison.Ordinal) ||
                !atmap2.IPAddressChangedWarningMessageBanner.Equals(atmap1.IPAddressChangedWarningMessageBanner, StringComparison.Ordinal) ||
                !atmap2.IPAddressChangedWarningMessageHeight.Equals(atmap1.IPAddressChangedWarningMessageHeight) ||
                !atmap2.IPAddressChangedWarningMessageWidth.Equals(atmap1.IPAddressChangedWarningMessageWidth))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(ecGuid, String.Empty, ConfigComparerDescriptions.IPAddressChangedWarningMessage, ConfigComparerDescriptions.Changed));
            }

            if (!atmap2.IPAddressChangedTerminateMessageBody.Equals(atmap1.IPAddressChangedTerminateMessageBody, StringComparison.Ordinal) ||
                !atmap2.IPAddressChangedTerminateMessageCaption.Equals(atmap1.IPAddressChangedTerminateMessageCaption, StringComparison.Ordinal) ||
                !atmap2.IPAddressChangedTerminateMessageBanner.Equals(atmap1.IPAddressChangedTerminateMessageBanner, StringComparison.Ordinal) ||
                !atmap2.IPAddressChangedTerminateMessageHeight.Equals(atmap1.IPAddressChangedTerminateMessageHeight) ||
                !atmap2.IPAddressChangedTerminateMessageWidth.Equals(atmap1.IPAddressChangedTerminateMessageWidth))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(ecGuid, String.Empty, ConfigComparerDescriptions.IPAddressChangedTerminateMessage, ConfigComparerDescriptions.Changed));
            }


            // The connecting-device pair follows the same five-field check (body, caption, banner,
            // height, width) as the configuration-applied and IP-address pairs above.
            if (!atmap2.ConnectingDeviceChangedWarningMessageBody.Equals(atmap1.ConnectingDeviceChangedWarningMessageBody, StringComparison.Ordinal) ||
                !atmap2.ConnectingDeviceChangedWarningMessageCaption.Equals(atmap1.ConnectingDeviceChangedWarningMessageCaption, StringComparison.Ordinal) ||
                !atmap2.ConnectingDeviceChangedWarningMessageBanner.Equals(atmap1.ConnectingDeviceChangedWarningMessageBanner, StringComparison.Ordinal) ||
                !atmap2.ConnectingDeviceChangedWarningMessageHeight.Equals(atmap1.ConnectingDeviceChangedWarningMessageHeight) ||
                !atmap2.ConnectingDeviceChangedWarningMessageWidth.Equals(atmap1.ConnectingDeviceChangedWarningMessageWidth))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(ecGuid, String.Empty, ConfigComparerDescriptions.ConnectingDeviceChangedWarningMessage, ConfigComparerDescriptions.Changed));
            }

            if (!atmap2.ConnectingDeviceChangedTerminateMessageBody.Equals(atmap1.ConnectingDeviceChangedTerminateMessageBody, StringComparison.Ordinal) ||
                !atmap2.ConnectingDeviceChangedTerminateMessageCaption.Equals(atmap1.ConnectingDeviceChangedTerminateMessageCaption, StringComparison.Ordinal) ||
                !atmap2.ConnectingDeviceChangedTerminateMessageBanner.Equals(atmap1.ConnectingDeviceChangedTerminateMessageBanner, StringComparison.Ordinal) ||
                !atmap2.ConnectingDeviceChangedTerminateMessageHeight.Equals(atmap1.ConnectingDeviceChangedTerminateMessageHeight) ||
                !atmap2.ConnectingDeviceChangedTerminateMessageWidth.Equals(atmap1.ConnectingDeviceChangedTerminateMessageWidth))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(ecGuid, String.Empty, ConfigComparerDescriptions.ConnectingDeviceChangedTerminateMessage, ConfigComparerDescriptions.Changed));
            }
        }

        /// <summary>
        /// Process to compare all access time configs 
        /// </summary>
        /// <param name="executableControlNode"></param>
        private static void CompareAccessTimes(TreeListNode executableControlNode)
        {
            // The four settings compared here are read from MessageSettings, not from a separate
            // access-time object. Each difference stores the config-1 value as Item3 and the
            // config-2 value as Item4.
            Guid accessTimeGuid = System.Guid.NewGuid();
            if (!ConfigComparison._config2.MessageSettings.DisplayInitialWarningMessage.Equals(ConfigComparison._config1.MessageSettings.DisplayInitialWarningMessage))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(accessTimeGuid, ConfigComparerDescriptions.InitialWarningMessage, ConfigComparison._config1.MessageSettings.DisplayInitialWarningMessage, ConfigComparison._config2.MessageSettings.DisplayInitialWarningMessage));
            }

            if (!ConfigComparison._config2.MessageSettings.WaitTime.Equals(ConfigComparison._config1.MessageSettings.WaitTime))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(accessTimeGuid, ConfigComparerDescriptions.WaitTime, ConfigComparison._config1.MessageSettings.WaitTime, ConfigComparison._config2.MessageSettings.WaitTime));
            }

            if (!ConfigComparison._config2.MessageSettings.TerminateApplication.Equals(ConfigComparison._config1.MessageSettings.TerminateApplication))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(accessTimeGuid, ConfigComparerDescriptions.TerminateApplication, ConfigComparison._config1.MessageSettings.TerminateApplication, ConfigComparison._config2.MessageSettings.TerminateApplication));
            }

            if (!ConfigComparison._config2.MessageSettings.CloseApplication.Equals(ConfigComparison._config1.MessageSettings.CloseApplication))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(accessTimeGuid, ConfigComparerDescriptions.CloseApplication, ConfigComparison._config1.MessageSettings.CloseApplication, ConfigComparison._config2.MessageSettings.CloseApplication));
            }

            // The Access Times node is appended only after rows exist, so no later pruning is
            // needed. The Guid passed as the third AppendNode argument becomes its Tag and links
            // it to the rows. Rows left in _modifiedItems by earlier runs never match, because the
            // Guid is new on each call.
            if (ConfigComparison._modifiedItems.Any(a => a.Item1.Equals(accessTimeGuid)))
            {
                TreeListNode node = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.AccessTimesNodeValue }, executableControlNode, accessTimeGuid);
            }
        }

        /// <summary>
        /// This method will create an application termination node when any application termination
        /// setting differs between the two configurations
        /// </summary>
        /// <param name="executableControlNode"></param>
        private static void CompareAppTermination(TreeListNode executableControlNode)
        {
            // Compares the enabled flag, the three termination triggers and the warning, close,
            // terminate and wait settings of ApplicationTerminationSettings. All eight checks
            // share one Guid.
            Guid appTerminationGuid = System.Guid.NewGuid();
            if (!ConfigComparison._config2.ApplicationTerminationSettings.Enabled.Equals(ConfigComparison._config1.ApplicationTerminationSettings.Enabled))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(appTerminationGuid, ConfigComparerDescriptions.EnableApplicationTermination, ConfigComparison._config1.ApplicationTerminationSettings.Enabled, ConfigComparison._config2.ApplicationTerminationSettings.Enabled));
            }

            // Triggers are compared one by one, so two changed triggers give two rows under the
            // same Application Termination node.
            if (!ConfigComparison._config2.ApplicationTerminationSettings.Triggers.TerminateOnConfigurationChange.Equals(ConfigComparison._config1.ApplicationTerminationSettings.Triggers.TerminateOnConfigurationChange))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(appTerminationGuid, ConfigComparerDescriptions.ConfigurationAppliedTrigger, ConfigComparison._config1.ApplicationTerminationSettings.Triggers.TerminateOnConfigurationChange, ConfigComparison._config2.ApplicationTerminationSettings.Triggers.TerminateOnConfigurationChange));
            }

            if (!ConfigComparison._config2.ApplicationTerminationSettings.Triggers.TerminateOnComputerIPAddressChanged.Equals(ConfigComparison._config1.ApplicationTerminationSettings.Triggers.TerminateOnComputerIPAddressChanged))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(appTerminationGuid, ConfigComparerDescriptions.IPAddressChangedTrigger, ConfigComparison._config1.ApplicationTerminationSettings.Triggers.TerminateOnComputerIPAddressChanged, ConfigComparison._config2.ApplicationTerminationSettings.Triggers.TerminateOnComputerIPAddressChanged));
            }
            if (!ConfigComparison._config2.ApplicationTerminationSettings.Triggers.TerminateOnConnectingDeviceChanged.Equals(ConfigComparison._config1.ApplicationTerminationSettings.Triggers.TerminateOnConnectingDeviceChanged))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(appTerminationGuid, ConfigComparerDescriptions.ConnectingDeviceChangedTrigger, ConfigComparison._config1.ApplicationTerminationSettings.Triggers.TerminateOnConnectingDeviceChanged, ConfigComparison._config2.ApplicationTerminationSettings.Triggers.TerminateOnConnectingDeviceChanged));
            }

            if (!ConfigComparison._config2.ApplicationTerminationSettings.DisplayInitialWarningMessage.Equals(ConfigComparison._config1.ApplicationTerminationSettings.DisplayInitialWarningMessage))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(appTerminationGuid, ConfigComparerDescriptions.DisplayInitialWarningMessage, ConfigComparison._config1.ApplicationTerminationSettings.DisplayInitialWarningMessage, ConfigComparison._config2.ApplicationTerminationSettings.DisplayInitialWarningMessage));
            }

            if (!ConfigComparison._config2.ApplicationTerminationSettings.CloseApplication.Equals(ConfigComparison._config1.ApplicationTerminationSettings.CloseApplication))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(appTerminationGuid, ConfigComparerDescriptions.CloseApplication, ConfigComparison._config1.ApplicationTerminationSettings.CloseApplication, ConfigComparison._config2.ApplicationTerminationSettings.CloseApplication));
            }

            if (!ConfigComparison._config2.ApplicationTerminationSettings.TerminateApplication.Equals(ConfigComparison._config1.ApplicationTerminationSettings.TerminateApplication))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(appTerminationGuid, ConfigComparerDescriptions.TerminateApplication, ConfigComparison._config1.ApplicationTerminationSettings.TerminateApplication, ConfigComparison._config2.ApplicationTerminationSettings.TerminateApplication));
            }

            if (!ConfigComparison._config2.ApplicationTerminationSettings.WaitTime.Equals(ConfigComparison._config1.ApplicationTerminationSettings.WaitTime))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(appTerminationGuid, ConfigComparerDescriptions.WaitTime, ConfigComparison._config1.ApplicationTerminationSettings.WaitTime, ConfigComparison._config2.ApplicationTerminationSettings.WaitTime));
            }

            // Follows the same append-after-compare pattern as CompareAccessTimes: when no setting
            // differs, nothing is added to the tree.
            if (ConfigComparison._modifiedItems.Any(a => a.Item1.Equals(appTerminationGuid)))
            {
                TreeListNode node = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.ApplicationTerminationNodeValue }, executableControlNode, appTerminationGuid);
            }
        }

        /// <summary>
        /// Comparisons related to the events settings item under config settings
        /// </summary>
        /// <param name="eventsNode"></param>
        private static void CompareEventsSettings(TreeListNode eventsNode)
        {
            // The three calls act on different parts of the tree. CompareLocationOptions sets or
            // clears the Tag on eventsNode itself, while the other two append child nodes and
            // remove those children again when they hold no rows.
            CompareLocationOptions(eventsNode);
            CompareSelectionOptions(eventsNode);
            CompareFilteringOptions(eventsNode);
        }

        /// <summary>
        /// generic comparison method for executable control items, the method doesnt do much as all data comparison is carried out on child methods
        /// </summary>
        /// <param name="executableControlNode"></param>
        private static void CompareExecutableControlConfigs(TreeListNode executableControlNode)
        {
            // Adds no rows itself; each child method either appends one child under
            // executableControlNode or leaves it untouched. The call order fixes the order of
            // surviving children: Trusted Owner, Options, Validation, Application Termination,
            // Access Times.
            CompareTrustedOwners(executableControlNode);
            CompareOptions(executableControlNode);
            CompareValidation(executableControlNode);
            CompareAppTermination(executableControlNode);
            CompareAccessTimes(executableControlNode);
        }

        /// <summary>
        /// Creates an Executable Control node under the message settings node only when at least
        /// one access-denied or application-termination dialog differs.
        /// </summary>
        private static void CompareExecutableControlMessages(TreeListNode messageSettingsNode)
        {
            // One Guid is shared by both message checks, so every differing dialog appears as a
            // row under a single node.
            Guid ecGuid = System.Guid.NewGuid();
            CheckAccessMessages(ecGuid);
            CheckApplicationTerminationMessages(ecGuid);

            // The node is created only when a row carries ecGuid. Unlike most sections here, the
            // Tag is assigned after AppendNode rather than passed to it.
            if (ConfigComparison._modifiedItems.Any(a => a.Item1.Equals(ecGuid)))
            {
                TreeListNode node = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.ExecutableControlNodeValue }, messageSettingsNode);
                node.Tag = ecGuid;
            }
        }

        private static void CompareFilteringOptions(TreeListNode eventsNode)
        {
            // The Filtering node is appended before comparing, tagged with changeGuid, and taken
            // out again at the end if no row was recorded.
            Guid changeGuid = System.Guid.NewGuid();
            TreeListNode selectionNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.FilteringNodeValue }, eventsNode, changeGuid);

            // The enabled flag of audit event filtering is recorded under the same Guid as the
            // per-file rows, so it appears on the Filtering node too.
            if (!ConfigComparison._config2.AuditEventFilteringSettings.Enabled.Equals(ConfigComparison._config1.AuditEventFilteringSettings.Enabled))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(changeGuid, ConfigComparerDescriptions.EventFiltering, ConfigComparison._config1.AuditEventFilteringSettings.Enabled, ConfigComparison._config2.AuditEventFilteringSettings.Enabled));
            }

            // Only config 1's filters are walked. A filter counts as unchanged only when config 2
            // holds one with the same Events and the same File, both compared ordinally.
            foreach (AuditEventFilter filter in ConfigComparison._config1.AuditEventFilteringSettings.Files)
            {
                if (!ConfigComparison._config2.AuditEventFilteringSettings.Files.Any(a => a.Events.Equals(filter.Events, StringComparison.Ordinal) && a.File.Equals(filter.File, StringComparison.Ordinal)))
                {
                    // When config 2 has no filter with this File name, the new value is left
                    // empty.
                    AuditEventFilter af = ConfigComparison._config2.AuditEventFilteringSettings.Files.FirstOrDefault(a => a.File.Equals(filter.File, StringComparison.Ordinal));
                    // The old value has the form file, Event text, colon, events, built from
                    // config 1. The new value uses the first config-2 filter with the same File.
                    // Example: file a with events 1,2 against file a with events 1 gives old 'a
                    // Event: 1,2' and new 'a Event: 1'.
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(changeGuid, ConfigComparerDescriptions.EventChange, filter.File + " " + ConfigComparerDescriptions.Event + ": " + filter.Events, af == null ? String.Empty : af.File + " " + ConfigComparerDescriptions.Event + ": " + af.Events));
                }
            }

            // Clearing the Tag before the removal check keeps the rule used throughout: a node
            // stays only with a Tag or with children. This node never receives children, so with
            // no rows it is always removed.
            if (!ConfigComparison._modifiedItems.Any(A => A.Item1.Equals(changeGuid)))
            {
                selectionNode.Tag = null;
                if (selectionNode.Nodes.Count == 0)
                {
                    selectionNode.Remove();
                }
            }
        }

        private static void CompareLocationOptions(TreeListNode eventsNode)
        {
            // eventsNode is tagged up front and untagged at the end if nothing differed. This lets
            // the events group hold its own rows for the location settings, apart from its
            // Selection and Filtering children.
            Guid eventGuid = System.Guid.NewGuid();
            eventsNode.Tag = eventGuid;

            // These settings come from the application objects _app1 and _app2, not from the
            // configurations. Here Equals is called on the first side, while the configuration
            // comparisons call it on config 2.
            if (!ConfigComparison._app1.Auditing.SendCentrally.Equals(ConfigComparison._app2.Auditing.SendCentrally))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(eventGuid, ConfigComparerDescriptions.SendCentrally, ConfigComparison._app1.Auditing.SendCentrally, ConfigComparison._app2.Auditing.SendCentrally));
            }

            if (!ConfigComparison._app1.Auditing.SendToEventLog.Equals(ConfigComparison._app2.Auditing.SendToEventLog))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(eventGuid, ConfigComparerDescriptions.SendToEventLog, ConfigComparison._app1.Auditing.SendToEventLog, ConfigComparison._app2.Auditing.SendToEventLog));
            }

            if (!ConfigComparison._app1.Auditing.SendToFileLog.Equals(ConfigComparison._app2.Auditing.SendToFileLog))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(eventGuid, ConfigComparerDescriptions.SendToFileLog, ConfigComparison._app1.Auditing.SendToFileLog, ConfigComparison._app2.Auditing.SendToFileLog));
            }

            // The log file name is compared ordinally, so names that differ only in letter case
            // are reported as a change.
            if (!ConfigComparison._app1.Auditing.LocalFileLogName.Equals(ConfigComparison._app2.Auditing.LocalFileLogName, StringComparison.Ordinal))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(eventGuid, ConfigComparerDescriptions.LocalFileLogName, ConfigComparison._app1.Auditing.LocalFileLogName, ConfigComparison._app2.Auditing.LocalFileLogName));
            }

            if (!ConfigComparison._app1.Auditing.EventLogTarget.Equals(ConfigComparison._app2.Auditing.EventLogTarget))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(eventGuid, ConfigComparerDescriptions.EventLogTarget, ConfigComparison._app1.Auditing.EventLogTarget, ConfigComparison._app2.Auditing.EventLogTarget));
            }

            if (!ConfigComparison._app1.Auditing.LocalFileLogFormat.Equals(ConfigComparison._app2.Auditing.LocalFileLogFormat))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(eventGuid, ConfigComparerDescriptions.LocalFileLogFormat, ConfigComparison._app1.Auditing.LocalFileLogFormat, ConfigComparison._app2.Auditing.LocalFileLogFormat));
            }

            if (!ConfigComparison._app1.Auditing.MakeMachineAnonymous.Equals(ConfigComparison._app2.Auditing.MakeMachineAnonymous))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(eventGuid, ConfigComparerDescriptions.MakeMachineAnonymous, ConfigComparison._app1.Auditing.MakeMachineAnonymous, ConfigComparison._app2.Auditing.MakeMachineAnonymous));
            }

            if (!ConfigComparison._app1.Auditing.MakeUserAnonymous.Equals(ConfigComparison._app2.Auditing.MakeUserAnonymous))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(eventGuid, ConfigComparerDescriptions.MakeUserAnonymous, ConfigComparison._app1.Auditing.MakeUserAnonymous, ConfigComparison._app2.Auditing.MakeUserAnonymous));
            }

            // Clearing the Tag lets CompareConfigurationSettings remove the events node once its
            // Selection and Filtering children have been pruned as well.
            if (!ConfigComparison._modifiedItems.Any(A => A.Item1.Equals(eventGuid)))
            {
                eventsNode.Tag = null;
            }
        }

        /// <summary>
        /// Comparison of message logos
        /// </summary>
        /// <param name="messageSettingsNode"></param>
        private static void CompareMessageLogos(TreeListNode messageSettingsNode)
        {
            // Handles three mutually exclusive cases: a logo only in config 1, a logo only in
            // config 2, or logos on both sides whose contents differ. Contents are compared
            // element by element with SequenceEqual. When both logos are null or both are equal,
            // nothing is added.
            Guid messageGuid = System.Guid.NewGuid();
            Boolean logoChanges = false;

            if (ConfigComparison._logo1 != null && ConfigComparison._logo2 == null)
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(messageGuid, String.Empty, ConfigComparerDescriptions.LogoIn1Only, ConfigComparerDescriptions.NoLogo));
                logoChanges = true;
            }
            else if (ConfigComparison._logo1 == null && ConfigComparison._logo2 != null)
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(messageGuid, String.Empty, ConfigComparerDescriptions.NoLogo, ConfigComparerDescriptions.LogoIn2Only));
                logoChanges = true;
            }
            else if (ConfigComparison._logo1 != null && ConfigComparison._logo2 != null && !ConfigComparison._logo1.SequenceEqual(ConfigComparison._logo2))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(messageGuid, String.Empty, ConfigComparerDescriptions.MessagesLogo, ConfigComparerDescriptions.Changed));
                logoChanges = true;
            }

            // The logo row is tied to the message settings node itself through its Tag, which
            // keeps that node even if neither message child survives.
            if (logoChanges) { messageSettingsNode.Tag = messageGuid; }
        }

        /// <summary>
        /// method that adds top level nodes under the message settings node
        /// </summary>
        /// <param name="messageSettingsNode"></param>
        private static void CompareMessageSettings(TreeListNode messageSettingsNode)
        {
            // Logos run first and tag the node itself. The other two calls may append Executable
            // Control and Privilege Management children, in that order.
            CompareMessageLogos(messageSettingsNode);
            CompareExecutableControlMessages(messageSettingsNode);
            PrivilegeManagementMessage(messageSettingsNode);
        }

        private static void CompareOptions(TreeListNode executableControlNode)
        {
            // Compares seven DefaultRules flags under one Guid. Each difference is reported with
            // the config-1 value first and the config-2 value second.
            Guid optionsGuid = System.Guid.NewGuid();
            if (!ConfigComparison._config2.DefaultRules.LocalDrivesAccessible.Equals(ConfigComparison._config1.DefaultRules.LocalDrivesAccessible))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(optionsGuid, ConfigComparerDescriptions.LocalDrivesAllowed, ConfigComparison._config1.DefaultRules.LocalDrivesAccessible, ConfigComparison._config2.DefaultRules.LocalDrivesAccessible));
            }

            if (!ConfigComparison._config2.DefaultRules.IgnoreRestrictionsDuringLogon.Equals(ConfigComparison._config1.DefaultRules.IgnoreRestrictionsDuringLogon))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(optionsGuid, ConfigComparerDescriptions.IgnoreRestrictionsLogon, ConfigComparison._config1.DefaultRules.IgnoreRestrictionsDuringLogon, ConfigComparison._config2.DefaultRules.IgnoreRestrictionsDuringLogon));
            }

            if (!ConfigComparison._config2.DefaultRules.IgnoreRestrictionsDuringActiveSetup.Equals(ConfigComparison._config1.DefaultRules.IgnoreRestrictionsDuringActiveSetup))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(optionsGuid, ConfigComparerDescriptions.IgnoreRestrictionsSetup, ConfigComparison._config1.DefaultRules.IgnoreRestrictionsDuringActiveSetup, ConfigComparison._config2.DefaultRules.IgnoreRestrictionsDuringActiveSetup));
            }

            if (!ConfigComparison._config2.DefaultRules.AllowCMDForBatchFiles.Equals(ConfigComparison._config1.DefaultRules.AllowCMDForBatchFiles))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(optionsGuid, ConfigComparerDescriptions.AllowCMD, ConfigComparison._config1.DefaultRules.AllowCMDForBatchFiles, ConfigComparison._config2.DefaultRules.AllowCMDForBatchFiles));
            }

            if (!ConfigComparison._config2.DefaultRules.ExtractSelfExtractingZIPFiles.Equals(ConfigComparison._config1.DefaultRules.ExtractSelfExtractingZIPFiles))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(optionsGuid, ConfigComparerDescriptions.ExtractZIP, ConfigComparison._config1.DefaultRules.ExtractSelfExtractingZIPFiles, ConfigComparison._config2.DefaultRules.ExtractSelfExtractingZIPFiles));
            }

            if (!ConfigComparison._config2.DefaultRules.ProhibitFilesOnRemovableMedia.Equals(ConfigComparison._config1.DefaultRules.ProhibitFilesOnRemovableMedia))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(optionsGuid, ConfigComparerDescriptions.ProhibitFilesOnRemovableMedia, ConfigComparison._config1.DefaultRules.ProhibitFilesOnRemovableMedia, ConfigComparison._config2.DefaultRules.ProhibitFilesOnRemovableMedia));
            }

            if (!ConfigComparison._config2.DefaultRules.ProhibitFilesOnNetworkShares.Equals(ConfigComparison._config1.DefaultRules.ProhibitFilesOnNetworkShares))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(optionsGuid, ConfigComparerDescriptions.DenyOnNetworkShares, ConfigComparison._config1.DefaultRules.ProhibitFilesOnNetworkShares, ConfigComparison._config2.DefaultRules.ProhibitFilesOnNetworkShares));
            }

            // The Options node is appended only when some flag differs, so it never needs pruning.
            if (ConfigComparison._modifiedItems.Any(a => a.Item1.Equals(optionsGuid)))
            {
                TreeListNode node = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.OptionsNodeValue }, executableControlNode, optionsGuid);
            }
        }

        private static void ComparePrivilegeManagementSettings(TreeListNode privilegeManagementNode)
        {
            // Rows here never get child nodes of their own. They all hang off the Privilege
            // Management section node through its Tag.
            Guid pmGuid = System.Guid.NewGuid();

            Boolean mapValue = ConfigComparison._config2.MessageSettings.SelfElevationRequiresReason;
            if (!mapValue.Equals(ConfigComparison._config1.MessageSettings.SelfElevationRequiresReason))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(pmGuid, ConfigComparerDescriptions.SelfElevationReasonRequired, ConfigComparison._config1.MessageSettings.SelfElevationRequiresReason, ConfigComparison._config2.MessageSettings.SelfElevationRequiresReason));
            }

            // Self-elevation items are matched by FileExtension using ordinal comparison. A
            // config-2 extension missing from config 1 gives an added row. An extension present on
            // both sides with a different AssociatedApplication gives a row showing both mappings.
            foreach (SupportedSelfElevationItem item in ConfigComparison._config2.SupportedSelfElevationItems)
            {
                if (!ConfigComparison._config1.SupportedSelfElevationItems.Any(a => a.FileExtension.Equals(item.FileExtension, StringComparison.Ordinal)))
                {
                    // For an added extension, the old column holds the FileExtension caption
                    // followed by a colon, and the new column holds the extension itself.
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(pmGuid, ConfigComparerDescriptions.FileExtension, ConfigComparerDescriptions.FileExtension + ":", item.FileExtension));
                }
                else if (ConfigComparison._config1.SupportedSelfElevationItems.Any(a => !a.AssociatedApplication.Equals(item.AssociatedApplication, StringComparison.Ordinal) && a.FileExtension.Equals(item.FileExtension, StringComparison.Ordinal)))
                {
                    // First uses the same predicate as the Any above, so it finds the config-1
                    // entry that Any just matched. Example: config 1 maps .x to A and config 2
                    // maps .x to B, so the row shows '.x: A' against '.x: B'.
                    SupportedSelfElevationItem sei = ConfigComparison._config1.SupportedSelfElevationItems.First(a => !a.AssociatedApplication.Equals(item.AssociatedApplication, StringComparison.Ordinal) && a.FileExtension.Equals(item.FileExtension, StringComparison.Ordinal));
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(pmGuid, String.Empty, sei.FileExtension + ": " + sei.AssociatedApplication, item.FileExtension + ": " + item.AssociatedApplication));
                }
            }
            // This second pass finds extensions that exist only in config 1. Changed mappings are
            // not repeated here, because their extension exists on both sides.
            foreach (SupportedSelfElevationItem item in ConfigComparison._config1.SupportedSelfElevationItems)
            {
                if (!ConfigComparison._config2.SupportedSelfElevationItems.Any(a => a.FileExtension.Equals(item.FileExtension, StringComparison.Ordinal)))
                {
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(pmGuid, ConfigComparerDescriptions.FileExtension, item.FileExtension, ConfigComparerDescriptions.FileExtension + ":"));
                }
            }

            // The section node is tagged only when some row carries pmGuid; otherwise
            // CompareConfigurationSettings removes it.
            if (ConfigComparison._modifiedItems.Any(A => A.Item1.Equals(pmGuid)))
            {
                privilegeManagementNode.Tag = pmGuid;
            }
        }

        private static void CompareSelectionOptions(TreeListNode eventsNode)
        {
            // The Selection node is appended first, tagged with changeGuid, and removed at the end
            // when it holds no rows.
            Guid changeGuid = System.Guid.NewGuid();
            TreeListNode selectionNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.SelectionNodeValue }, eventsNode, changeGuid);

            // Event IDs are compared when the two lists differ in length or hold different IDs.
            if (!(ConfigComparison._app1.Auditing.EventsToRaise.Count == ConfigComparison._app2.Auditing.EventsToRaise.Count) ||
                ConfigComparison._app1.Auditing.EventsToRaise.Any(e => !ConfigComparison._app2.Auditing.EventsToRaise.Any(a => a.EventID.Equals(e.EventID))) ||
                ConfigComparison._app2.Auditing.EventsToRaise.Any(e => !ConfigComparison._app1.Auditing.EventsToRaise.Any(a => a.EventID.Equals(e.EventID))))
            {
                // IDs found only in app 1 are recorded as (true, false), and the next loop records
                // IDs found only in app 2 as (false, true). The label is the ID formatted with the
                // current culture. Example: IDs {1, 2} against {2, 3} give row 1 as true to false
                // and row 3 as false to true.
                foreach (Common.Auditing.EventIdentifier item in ConfigComparison._app1.Auditing.EventsToRaise)
                {
                    if (!ConfigComparison._app2.Auditing.EventsToRaise.Any(a => a.EventID.Equals(item.EventID)))
                    {
                        ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(changeGuid, String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", item.EventID), true, false));
                    }
                }
                foreach (Common.Auditing.EventIdentifier item in ConfigComparison._app2.Auditing.EventsToRaise)
                {
                    if (!ConfigComparison._app1.Auditing.EventsToRaise.Any(a => a.EventID.Equals(item.EventID)))
                    {
                        ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(changeGuid, String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", item.EventID), false, true));
                    }
                }

            }
            // If the lists differ only in count because an ID repeats, the gate above is passed
            // but both loops add nothing. This check then finds no rows and the node is removed.
            if (!ConfigComparison._modifiedItems.Any(A => A.Item1.Equals(changeGuid)))
            {
                selectionNode.Tag = null;
            }
            // The node never receives children here, so this removal depends only on whether rows
            // were recorded.
            if (selectionNode.Tag == null && selectionNode.Nodes.Count == 0)
            {
                selectionNode.Remove();
            }
        }

        /// <summary>
        /// Look at anything config settings level
        /// </summary>
        /// <param name="configSettingsNode"></param>
        private static void CompareTopLevelItems(TreeListNode configSettingsNode)
        {
            // Top-level rows are attached to the Config Settings group node itself through its
            // Tag, not to a child node.
            Guid settingsGuid = System.Guid.NewGuid();
            Boolean mapValue = ConfigComparison._config2.DefaultRules.ApplicationAccessEnabled;
            if (!mapValue.Equals(ConfigComparison._config1.DefaultRules.ApplicationAccessEnabled))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(settingsGuid, ConfigComparerDescriptions.EnableExecutableControl, ConfigComparison._config1.DefaultRules.ApplicationAccessEnabled, ConfigComparison._config2.DefaultRules.ApplicationAccessEnabled));
            }

            mapValue = ConfigComparison._config2.DefaultRules.URMEnabled;
            if (!mapValue.Equals(ConfigComparison._config1.DefaultRules.URMEnabled))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(settingsGuid, ConfigComparerDescriptions.EnablePrivilegeManagement, ConfigComparison._config1.DefaultRules.URMEnabled, ConfigComparison._config2.DefaultRules.URMEnabled));
            }

            mapValue = ConfigComparison._config2.DefaultRules.URLRedirectionEnabled;
            if (!mapValue.Equals(ConfigComparison._config1.DefaultRules.URLRedirectionEnabled))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(settingsGuid, ConfigComparerDescriptions.EnableBrowser, ConfigComparison._config1.DefaultRules.URLRedirectionEnabled, ConfigComparison._config2.DefaultRules.URLRedirectionEnabled));
            }

            // The default signature algorithm is stored in the row as the SignatureAlgorithm value
            // from each side, labelled HashAlgorithm.
            SignatureAlgorithm sa = ConfigComparison._config2.DefaultRules.SignatureAlgorithmDefault;
            if (!sa.Equals(ConfigComparison._config1.DefaultRules.SignatureAlgorithmDefault))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(settingsGuid, ConfigComparerDescriptions.HashAlgorithm, ConfigComparison._config1.DefaultRules.SignatureAlgorithmDefault, ConfigComparison._config2.DefaultRules.SignatureAlgorithmDefault));
            }

            // Engineering keys are matched by Name only. A key only in config 2 gives a row with
            // an empty old value and its name as the new value, and the loop below gives the
            // reverse for removed keys. The label column stays empty. A key present on both sides
            // is not compared further.
            foreach (EngineeringKey key in ConfigComparison._config2.EngineeringKeys)
            {
                if(!ConfigComparison._config1.EngineeringKeys.Any(a => a.Name.Equals(key.Name)))
                {
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(settingsGuid, String.Empty, String.Empty, key.Name));
                }
            }
            foreach (EngineeringKey key in ConfigComparison._config1.EngineeringKeys)
            {
                if (!ConfigComparison._config2.EngineeringKeys.Any(a => a.Name.Equals(key.Name)))
                {
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(settingsGuid, String.Empty, key.Name, String.Empty));
                }
            }
            if (ConfigComparison._modifiedItems.Any(a => a.Item1.Equals(settingsGuid)))
            {
                // Only this Tag keeps the group node alive when every section below it is pruned.
                configSettingsNode.Tag = settingsGuid;
            }
        }

        private static void CompareTrustedOwners(TreeListNode executableControlNode)
        {
            // The Trusted Owner node is appended first and tagged with trustedOwnersGuid for the
            // two checking flags. Each owner difference gets its own child node with its own Guid.
            Guid trustedOwnersGuid = System.Guid.NewGuid();
            TreeListNode trustedOwnerNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.TrustedOwnerNodeValue }, executableControlNode, trustedOwnersGuid);
            Boolean mapValue = ConfigComparison._config2.DefaultRules.TrustedOwnershipChecking;
            if (!mapValue.Equals(ConfigComparison._config1.DefaultRules.TrustedOwnershipChecking))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(trustedOwnersGuid, ConfigComparerDescriptions.EnableChecking, ConfigComparison._config1.DefaultRules.TrustedOwnershipChecking, ConfigComparison._config2.DefaultRules.TrustedOwnershipChecking));
            }

            mapValue = ConfigComparison._config2.DefaultRules.ChangeFileOwnershipOnOverwriteOrRename;
            if (!mapValue.Equals(ConfigComparison._config1.DefaultRules.ChangeFileOwnershipOnOverwriteOrRename))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(trustedOwnersGuid, ConfigComparerDescriptions.ChangeOwnership, ConfigComparison._config1.DefaultRules.ChangeFileOwnershipOnOverwriteOrRename, ConfigComparison._config2.DefaultRules.ChangeFileOwnershipOnOverwriteOrRename));
            }

            // A config-2 owner counts as unchanged only when config 1 has one with the same
            // DisplayName and the same SID, both compared ordinally.
            foreach (TrustedOwner item in ConfigComparison._config2.DefaultRules.TrustedOwners)
            {
                if (!ConfigComparison._config1.DefaultRules.TrustedOwners.Any(a => a.DisplayName.Equals(item.DisplayName, StringComparison.Ordinal) && a.SID.Equals(item.SID, StringComparison.Ordinal)))
                {
                    Guid trustedOwnerGuid = System.Guid.NewGuid();
                    // A non-empty SID found in config 1 is treated as a rename: the row shows
                    // config 1's first display name for that SID against the new name. Otherwise,
                    // including when the SID is empty, the owner is reported as added.
                    if (!String.IsNullOrEmpty(item.SID) && ConfigComparison._config1.DefaultRules.TrustedOwners.Any(a => a.SID.Equals(item.SID, StringComparison.Ordinal)))
                    {
                        ConfigComparison.TreelistCompare.AppendNode(new object[] { item.DisplayName }, trustedOwnerNode, trustedOwnerGuid);
                        ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(trustedOwnerGuid, String.Empty, ConfigComparison._config1.DefaultRules.TrustedOwners.First(a => a.SID.Equals(item.SID, StringComparison.Ordinal)).DisplayName, item.DisplayName));
                    }
                    else
                    {
                        ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(trustedOwnerGuid, String.Empty, String.Empty, ConfigComparerDescriptions.TrustedOwnerAdded));
                        ConfigComparison.TreelistCompare.AppendNode(new object[] { item.DisplayName }, trustedOwnerNode, trustedOwnerGuid);
                    }
                }
            }
            // Removal is checked by DisplayName alone. Example: config 1 has owner A with SID S
            // and config 2 has owner B with SID S. The loop above adds a child B showing A against
            // B, and this loop adds a child A marked removed, because no config-2 owner is named
            // A.
            foreach (TrustedOwner item in ConfigComparison._config1.DefaultRules.TrustedOwners)
            {
                Guid trustedOwnerGuid = System.Guid.NewGuid();
                if (!ConfigComparison._config2.DefaultRules.TrustedOwners.Any(a => a.DisplayName.Equals(item.DisplayName, StringComparison.Ordinal)))
                {
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(trustedOwnerGuid, String.Empty, ConfigComparerDescriptions.TrustedOwnerRemoved, String.Empty));
                    ConfigComparison.TreelistCompare.AppendNode(new object[] { item.DisplayName }, trustedOwnerNode, trustedOwnerGuid);
                }
            }
            // The Tag is kept only when one of the two flags differs. Owner rows carry their own
            // Guids and keep this node through its children instead.
            if (!ConfigComparison._modifiedItems.Any(a => a.Item1.Equals(trustedOwnersGuid)))
            {
                trustedOwnerNode.Tag = null;
            }
            // The node is removed only when no flag differs and no owner child was appended.
            if (trustedOwnerNode.Nodes.Count == 0 && trustedOwnerNode.Tag == null) { trustedOwnerNode.Remove(); }
        }

        private static void CompareValidation(TreeListNode executableControlNode)
        {
            // Compares six validation flags of DefaultRules under one Guid. The Validation node is
            // appended only if at least one flag differs.
            Guid validationGuid = System.Guid.NewGuid();

            if (!ConfigComparison._config2.DefaultRules.ValidateSystemProcesses.Equals(ConfigComparison._config1.DefaultRules.ValidateSystemProcesses))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(validationGuid, ConfigComparerDescriptions.ValidateSystemProcesses, ConfigComparison._config1.DefaultRules.ValidateSystemProcesses, ConfigComparison._config2.DefaultRules.ValidateSystemProcesses));
            }

            if (!ConfigComparison._config2.DefaultRules.ValidateMSI.Equals(ConfigComparison._config1.DefaultRules.ValidateMSI))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(validationGuid, ConfigComparerDescriptions.ValidateMSI, ConfigComparison._config1.DefaultRules.ValidateMSI, ConfigComparison._config2.DefaultRules.ValidateMSI));
            }

            if (!ConfigComparison._config2.DefaultRules.ValidatePSH.Equals(ConfigComparison._config1.DefaultRules.ValidatePSH))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(validationGuid, ConfigComparerDescriptions.ValidatePSH, ConfigComparison._config1.DefaultRules.ValidatePSH, ConfigComparison._config2.DefaultRules.ValidatePSH));
            }

            if (!ConfigComparison._config2.DefaultRules.ValidateWSH.Equals(ConfigComparison._config1.DefaultRules.ValidateWSH))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(validationGuid, ConfigComparerDescriptions.ValidateWSH, ConfigComparison._config1.DefaultRules.ValidateWSH, ConfigComparison._config2.DefaultRules.ValidateWSH));
            }

            if (!ConfigComparison._config2.DefaultRules.ValidateREG.Equals(ConfigComparison._config1.DefaultRules.ValidateREG))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(validationGuid, ConfigComparerDescriptions.ValidateREG, ConfigComparison._config1.DefaultRules.ValidateREG, ConfigComparison._config2.DefaultRules.ValidateREG));
            }

            if (!ConfigComparison._config2.DefaultRules.ValidateJAR.Equals(ConfigComparison._config1.DefaultRules.ValidateJAR))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(validationGuid, ConfigComparerDescriptions.ValidateJAR, ConfigComparison._config1.DefaultRules.ValidateJAR, ConfigComparison._config2.DefaultRules.ValidateJAR));
            }

            if (ConfigComparison._modifiedItems.Any(a => a.Item1.Equals(validationGuid)))
            {
                TreeListNode node = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.ValidationNodeValue }, executableControlNode, validationGuid);
            }
        }

        /// <summary>
        /// This method will create a privilege management node under the message settings node when any
        /// privilege management message setting differs between the two configurations
        /// </summary>
        /// <param name="messageSettingsNode"></param>
        private static void PrivilegeManagementMessage(TreeListNode messageSettingsNode)
        {
            // Unlike the Executable Control message node, this node is appended before comparing
            // and removed afterwards if no row carries pmGuid.
            Guid pmGuid = System.Guid.NewGuid();
            TreeListNode privilegeManagementNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.PrivilegeManagementNodeValue }, messageSettingsNode);
            privilegeManagementNode.Tag = pmGuid;

            // Each block reports a whole dialog as one row when any text field (compared
            // ordinally) or size field differs. The config-2 values are the receivers of Equals,
            // so their strings must be non-null.
            if (!ConfigComparison._config2.MessageSettings.AccessRestrictedMessageCaption.Equals(ConfigComparison._config1.MessageSettings.AccessRestrictedMessageCaption, StringComparison.Ordinal) ||
                !ConfigComparison._config2.MessageSettings.AccessRestrictedMessageBanner.Equals(ConfigComparison._config1.MessageSettings.AccessRestrictedMessageBanner, StringComparison.Ordinal) ||
                !ConfigComparison._config2.MessageSettings.AccessRestrictedMessageBody.Equals(ConfigComparison._config1.MessageSettings.AccessRestrictedMessageBody, StringComparison.Ordinal) ||
                !ConfigComparison._config2.MessageSettings.AccessRestrictedMessageHeight.Equals(ConfigComparison._config1.MessageSettings.AccessRestrictedMessageHeight) ||
                !ConfigComparison._config2.MessageSettings.AccessRestrictedMessageWidth.Equals(ConfigComparison._config1.MessageSettings.AccessRestrictedMessageWidth))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(pmGuid, String.Empty, ConfigComparerDescriptions.PrivilegesRestricted, ConfigComparerDescriptions.Changed));
            }

            // The self-elevation block also checks the context menu text, making six fields
            // instead of five.
            if (!ConfigComparison._config2.MessageSettings.SelfElevationCaption.Equals(ConfigComparison._config1.MessageSettings.SelfElevationCaption, StringComparison.Ordinal) ||
                !ConfigComparison._config2.MessageSettings.SelfElevationBanner.Equals(ConfigComparison._config1.MessageSettings.SelfElevationBanner, StringComparison.Ordinal) ||
                !ConfigComparison._config2.MessageSettings.SelfElevationMessage.Equals(ConfigComparison._config1.MessageSettings.SelfElevationMessage, StringComparison.Ordinal) ||
                !ConfigComparison._config2.MessageSettings.SelfElevationDialogHeight.Equals(ConfigComparison._config1.MessageSettings.SelfElevationDialogHeight) ||
                !ConfigComparison._config2.MessageSettings.SelfElevationDialogWidth.Equals(ConfigComparison._config1.MessageSettings.SelfElevationDialogWidth) ||
                !ConfigComparison._config2.MessageSettings.SelfElevationContextMenuText.Equals(ConfigComparison._config1.MessageSettings.SelfElevationContextMenuText, StringComparison.Ordinal))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(pmGuid, String.Empty, ConfigComparerDescriptions.SelfElevation, ConfigComparerDescriptions.Changed));
            }

            if (!ConfigComparison._config2.MessageSettings.UninstallControlMessage.Equals(ConfigComparison._config1.MessageSettings.UninstallControlMessage, StringComparison.Ordinal) ||
                !ConfigComparison._config2.MessageSettings.UninstallControlCaption.Equals(ConfigComparison._config1.MessageSettings.UninstallControlCaption, StringComparison.Ordinal) ||
                !ConfigComparison._config2.MessageSettings.UninstallControlBanner.Equals(ConfigComparison._config1.MessageSettings.UninstallControlBanner, StringComparison.Ordinal) ||
                !ConfigComparison._config2.MessageSettings.UninstallControlMessageHeight.Equals(ConfigComparison._config1.MessageSettings.UninstallControlMessageHeight) ||
                !ConfigComparison._config2.MessageSettings.UninstallControlMessageWidth.Equals(ConfigComparison._config1.MessageSettings.UninstallControlMessageWidth))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(pmGuid, String.Empty, ConfigComparerDescriptions.UninstallControls, ConfigComparerDescriptions.Changed));
            }

            // The event log control block reads the width before the height. Because the fields
            // are joined with ||, the order only decides which field is read first, not the
            // result.
            if (!ConfigComparison._config2.MessageSettings.EventlogControlMessage.Equals(ConfigComparison._config1.MessageSettings.EventlogControlMessage, StringComparison.Ordinal) ||
                !ConfigComparison._config2.MessageSettings.EventlogControlCaption.Equals(ConfigComparison._config1.MessageSettings.EventlogControlCaption, StringComparison.Ordinal) ||
                !ConfigComparison._config2.MessageSettings.EventlogControlBanner.Equals(ConfigComparison._config1.MessageSettings.EventlogControlBanner, StringComparison.Ordinal) ||
                !ConfigComparison._config2.MessageSettings.EventlogControlMessageWidth.Equals(ConfigComparison._config1.MessageSettings.EventlogControlMessageWidth) ||
                !ConfigComparison._config2.MessageSettings.EventlogControlMessageHeight.Equals(ConfigComparison._config1.MessageSettings.EventlogControlMessageHeight))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, String, Object, Object>(pmGuid, String.Empty, ConfigComparerDescriptions.EventLogControlMessage, ConfigComparerDescriptions.Changed));
            }

            // A node with no rows is removed here, so CompareConfigurationSettings sees it as a
            // child only when some privilege management dialog differs.
            if (!ConfigComparison._modifiedItems.Any(a => a.Item1.Equals(pmGuid)))
            {
                privilegeManagementNode.Remove();
            }
        }
    }
}
