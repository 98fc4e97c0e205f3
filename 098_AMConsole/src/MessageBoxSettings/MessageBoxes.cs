/*
 * Drives the message box settings pages. For a chosen feature, GetAvailableMessageBoxes lists the
 * display names of the message boxes the user can pick. GetMessageSettingsUserControl takes the
 * picked list position and turns it into a MessageBoxType. GetMessageFields then builds a
 * MessageSettingsFields record holding property names to bind, a title, default texts and default
 * sizes. A settings control is bound to the AM.MessageSettings object, or to its nested
 * termination messages. SetDefaults writes the same default texts and sizes straight into a
 * settings object, so its numbers and those in GetMessageFields move together. The list order and
 * the index arithmetic are what link a picker entry to a message box type.
 */
using AMConsole.MessageBoxSettings.Views;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.Windows.Forms;
using AM.Dialogs;
using AMConsole.MessageBoxSettings.Singleton;

namespace AMConsole.MessageBoxSettings
{
    /// <summary>
    /// A class to hold the fields available for each of the user control
    /// </summary>
    internal sealed class MessageSettingsFields
    {
        /// <summary>
        /// Default values handed to Bind along with the binding names. GetMessageFields always
        /// fills DefaultCaption; the other defaults stay null or 0 for a message box type it has no
        /// case for.
        /// </summary>
        public string DefaultBody { get; set; }
        public string DefaultCaption { get; set; }
        public string DefaultBanner { get; set; }
        /// <summary>
        /// Filled only for SelfElevation, together with FieldBindingContextMenuItem.
        /// </summary>
        public string DefaultContextMenuText { get; set; }
        /// <summary>
        /// Sizes in the same units as the width and height properties of AM.MessageSettings that
        /// they default, e.g. 510 by 400 for the access denied box.
        /// </summary>
        public int DefaultWidth { get; set; }
        public int DefaultHeight { get; set; }
        /// <summary>
        /// Property names, held as strings, on the object later passed to Bind, e.g.
        /// "AccessDeniedMessageBody". The compiler does not check them, so renaming a property on
        /// AM.MessageSettings or on its ApplicationTerminationMessages object needs the matching
        /// string changed here too.
        /// </summary>
        public string FieldBindingBody { get; set; }
        public string FieldBindingCaption { get; set; }
        public string FieldBindingBanner { get; set; }
        /// <summary>
        /// Set only in the SelfElevation case; every other type leaves it null.
        /// </summary>
        public string FieldBindingContextMenuItem { get; set; }
        public string FieldBindingHeight { get; set; }
        public string FieldBindingWidth { get; set; }
        /// <summary>
        /// Passed to the common control's GetInstance as its title. SelfElevation never sets it, so
        /// it stays null for that type, which uses its own control instead.
        /// </summary>
        public string MessageBoxControlTitle { get; set;}
    }

    /// <summary>
    /// Static class that implements all the methods required for the user controls of the message boxes
    /// </summary>
    internal static class MessageBoxes
    {
        /// <summary>
        /// Available message boxes to customise, depending on the feature that the user has selected to customise.
        /// </summary>
        public enum Feature
        {
            /// <summary>
            /// Explicit values. Both public methods compare only against these two members, so any
            /// other cast value yields an empty list from GetAvailableMessageBoxes and null from
            /// GetMessageSettingsUserControl.
            /// </summary>
            ExecutableControl = 0,
            PrivilegeManagement = 1
        }

        /// <summary>
        /// Returns display names in the order the picker shows them. Each entry's position is the
        /// messageBox index later passed to GetMessageSettingsUserControl, so this order is part of
        /// the mapping to MessageBoxType. Inserting or moving an entry shifts the type reached by
        /// every entry after it.
        /// </summary>
        public static List<string> GetAvailableMessageBoxes(Feature feature)
        {
            // A new list is built on every call, so callers may change it without affecting later
            // calls.
            List<string> listOfMessages = new List<string>();

            if (feature == Feature.ExecutableControl)
            {
                // Twelve entries, indexes 0 to 11. Each index i is later cast directly to
                // MessageBoxType, so the entry at position 4 becomes (MessageBoxType)4. The
                // trailing comments record which type each position is meant to reach.
                listOfMessages.AddRange(new string[]
                {
                    Properties.Resources.MessageTypeAccessDenied,           //MessageBoxType.AccessDenied
                    Properties.Resources.MessageTypeTimeLimitsWarning,      //MessageBoxType.TimeLimitsWarning
                    Properties.Resources.MessageTypeTimeLimitsDenied,       //MessageBoxType.TimeLimitsDenied
                    Properties.Resources.MessageTypeApplicationLimits,      //MessageBoxType.ApplicationLimits
                    Properties.Resources.MessageTypeAppTerminationWarningConfigApplied,  //MessageBoxType.ApplicationTerminationConfigAppliedWarning
                    Properties.Resources.MessageTypeAppTerminationConfigApplied,         //MessageBoxType.ApplicationTerminationConfigAppliedTermination
                    Properties.Resources.MessageTypeAppTerminationWarningIPAddressChanged,      //MessageBoxType.ApplicationTerminationIPAddressWarning
                    Properties.Resources.MessageTypeAppTerminationIPAddressChanged,             //MessageBoxType.ApplicationTerminationIPAddressTermination
                    Properties.Resources.MessageTypeAppTerminationWarningConnectingDeviceChanged,  //MessageBoxType.ApplicationTerminationConnectingDeviceWarning
                    Properties.Resources.MessageTypeAppTerminationConnectingDeviceChanged,         //MessageBoxType.ApplicationTerminationConnectingDeviceTermination
                    Properties.Resources.MessageTypeSelfAuthorizationMessage,  //Message Box Type 10
                    Properties.Resources.MessageTypeSelfAuthorizationResponse  //Message Box Type 11
                });
            }
            else if (feature == Feature.PrivilegeManagement)
            {
                // Four entries, indexes 0 to 3. GetMessageSettingsUserControl adds 12 to each, so
                // index 0 becomes (MessageBoxType)12 and index 3 becomes (MessageBoxType)15.
                listOfMessages.AddRange(new string[]{

                    Properties.Resources.MessageTypePrivilegesRestricted,   //MessageBoxType.PrivilegesRestricted
                    Properties.Resources.MessageTypeSelfElevation,          //MessageBoxType.SelfElevation
                    Properties.Resources.MessageTypeUninstallControls,      //MessageBoxType.UninstallControls
                    Properties.Resources.MessageTypeEventLogControls        //MessageBoxType.EventLogControls
                });
            }

            // Empty when feature is neither member of the enum.
            return listOfMessages;
        }

        /// <summary>
        /// Returns the user control to display on the page based on the Message Box selected
        /// </summary>
        /// <param name="messageBox"></param>
        /// <returns></returns>
        public static XtraUserControl GetMessageSettingsUserControl(int messageBox, Feature feature, AM.MessageSettings messageSettings)
        {
            // messageBox must be a position in the list that GetAvailableMessageBoxes returned for
            // the same feature. Pairing an index with the other feature's list reaches a different
            // message box type.
            if (feature == Feature.ExecutableControl)
            {
                // The index is used as the MessageBoxType value unchanged: index 0 becomes
                // (MessageBoxType)0 and index 11 becomes (MessageBoxType)11. An index with no
                // matching case reaches the default branch there, and the control comes back
                // without a Bind call.
                return GetExecutableControlMessageSettingsUserControl((MessageBoxType)messageBox, messageSettings);
            }
            else if (feature == Feature.PrivilegeManagement)
            {
                // The offset 11 + 1 equals the current length of the twelve-entry executable list,
                // so the privilege numbers continue where the executable ones end. For example,
                // index 2 gives 2 + 11 + 1 = 14. Adding an entry to the executable list does not
                // move this offset.
                return GetPrivilegeManagementMessageSettingsUserControl((MessageBoxType)(messageBox + 11 + 1), messageSettings);
            }
            else
            {
                // Never gets here
                return null;
            }

        }

        /// <summary>
        /// Set the defaults for the messageSettings object
        /// </summary>
        /// <param name="messageSettings"></param>
        public static void SetDefaults(AM.MessageSettings messageSettings)
        {
            // Overwrites every caption, body, banner, width and height with the built-in defaults,
            // whatever the object held before. The object is changed in place and nothing is
            // returned. Both messageSettings and its ApplicationTerminationMessages object must be
            // non-null, since both are dereferenced and neither is created here. Each caption uses
            // the shared DefaultMessageCaption except the two self authorization captions, which
            // have their own resources.
            messageSettings.AccessDeniedMessageCaption = Properties.Resources.DefaultMessageCaption;
            messageSettings.AccessRestrictedMessageCaption = Properties.Resources.DefaultMessageCaption;
            messageSettings.ApplicationLimitsExceededMessageCaption = Properties.Resources.DefaultMessageCaption;
            messageSettings.TimeLimitsWarningMessageCaption = Properties.Resources.DefaultMessageCaption;
            messageSettings.TimeLimitsDeniedMessageCaption = Properties.Resources.DefaultMessageCaption;
            messageSettings.SelfAuthorizationMessageCaption = Properties.Resources.SelfAuthorizationMessageCaption;
            messageSettings.SelfAuthorizationResponseCaption = Properties.Resources.SelfAuthorizationResponseCaption;
            messageSettings.SelfElevationCaption = Properties.Resources.DefaultMessageCaption;
            messageSettings.UninstallControlCaption = Properties.Resources.DefaultMessageCaption;
            messageSettings.EventlogControlCaption = Properties.Resources.DefaultMessageCaption;

            // Some body properties are named ...Message instead of ...Body, such as
            // SelfElevationMessage and UninstallControlMessage. The binding strings in
            // GetMessageFields use these exact names.
            messageSettings.AccessDeniedMessageBody = Properties.Resources.AccessDeniedMessageBody;
            messageSettings.AccessRestrictedMessageBody = Properties.Resources.AccessRestrictedMessageBody;
            messageSettings.ApplicationLimitsExceededMessageBody = Properties.Resources.ApplicationLimitsExceededMessageBody;
            messageSettings.TimeLimitsWarningMessageBody = Properties.Resources.TimeLimitsWarningMessageBody;
            messageSettings.TimeLimitsDeniedMessageBody = Properties.Resources.TimeLimitsDeniedMessageBody;
            messageSettings.SelfAuthorizationMessageBody = Properties.Resources.SelfAuthorizationMessageBody;
            messageSettings.SelfAuthorizationResponseBody = Properties.Resources.SelfAuthorizationResponseBody;
            messageSettings.SelfElevationMessage = Properties.Resources.SelfElevationMessage;
            // SelfElevation's context menu text is the one default outside the caption, body,
            // banner and size pattern. GetMessageFields pairs it with FieldBindingContextMenuItem.
            messageSettings.SelfElevationContextMenuText = Properties.Resources.SelfElevationContextMenuText;
            messageSettings.UninstallControlMessage = Properties.Resources.UninstallControlMessage;
            messageSettings.EventlogControlMessage = Properties.Resources.EventlogControlMessage;

            messageSettings.AccessDeniedMessageBanner = Properties.Resources.AccessDeniedMessageBanner;
            messageSettings.AccessRestrictedMessageBanner = Properties.Resources.AccessRestrictedMessageBanner;
            messageSettings.ApplicationLimitsExceededMessageBanner = Properties.Resources.ApplicationLimitsExceededMessageBanner;
            messageSettings.TimeLimitsWarningMessageBanner = Properties.Resources.TimeLimitsWarningMessageBanner;
            messageSettings.TimeLimitsDeniedMessageBanner = Properties.Resources.TimeLimitsDeniedMessageBanner;
            messageSettings.SelfAuthorizationMessageBanner = Properties.Resources.SelfAuthorizationMessageBanner;
            messageSettings.SelfAuthorizationResponseBanner = Properties.Resources.SelfAuthorizationResponseBanner;
            messageSettings.SelfElevationBanner = Properties.Resources.SelfElevationBanner;
            messageSettings.UninstallControlBanner = Properties.Resources.UninstallControlBanner;
            messageSettings.EventlogControlBanner = Properties.Resources.EventlogControlBanner;

            // Every width is 510 except the self authorization message at 530. These widths and
            // the heights below are the same DefaultWidth and DefaultHeight that GetMessageFields
            // gives each type, so change a size in both places together.
            messageSettings.AccessDeniedMessageWidth = 510;
            messageSettings.AccessRestrictedMessageWidth = 510;
            messageSettings.ApplicationLimitsExceededMessageWidth = 510;
            messageSettings.TimeLimitsWarningMessageWidth = 510;
            messageSettings.TimeLimitsDeniedMessageWidth = 510;
            messageSettings.SelfAuthorizationMessageWidth = 530;
            messageSettings.SelfAuthorizationResponseWidth = 510;
            messageSettings.SelfElevationDialogWidth = 510;
            messageSettings.UninstallControlMessageWidth = 510;
            messageSettings.EventlogControlMessageWidth = 510;

            // Heights differ per type, e.g. AccessDenied 400, AccessRestricted 275,
            // TimeLimitsWarning 365 and SelfAuthorizationMessage 500.
            messageSettings.AccessDeniedMessageHeight = 400;
            messageSettings.AccessRestrictedMessageHeight = 275;
            messageSettings.ApplicationLimitsExceededMessageHeight = 327;
            messageSettings.TimeLimitsWarningMessageHeight = 365;
            messageSettings.TimeLimitsDeniedMessageHeight = 327;
            messageSettings.SelfAuthorizationMessageHeight = 500;
            messageSettings.SelfAuthorizationResponseHeight = 295;
            messageSettings.SelfElevationDialogHeight = 420;
            messageSettings.UninstallControlMessageHeight = 295;
            messageSettings.EventlogControlMessageHeight = 310;

            // Application Termination Message Settings

            // Captions
            messageSettings.ApplicationTerminationMessages.ConfigAppliedWarningMessageCaption = Properties.Resources.DefaultMessageCaption;                //"Term Warning - Config Applied"
            // All six termination captions share DefaultMessageCaption. GetMessageFields likewise
            // keeps its fallback DefaultCaption for these types.
            messageSettings.ApplicationTerminationMessages.ConfigAppliedTerminateMessageCaption = Properties.Resources.DefaultMessageCaption;             //"App Term - Config Applied"
            messageSettings.ApplicationTerminationMessages.IPAddressChangedWarningMessageCaption = Properties.Resources.DefaultMessageCaption;             //"Term Warning - Connection IP Changed"
            messageSettings.ApplicationTerminationMessages.IPAddressChangedTerminateMessageCaption = Properties.Resources.DefaultMessageCaption;           //"App Term - Connection IP Changed"
            messageSettings.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageCaption = Properties.Resources.DefaultMessageCaption;      //"Term Warning - Connection Device Changed"
            messageSettings.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageCaption = Properties.Resources.DefaultMessageCaption;    //"App Term - Connection Device Changed"

            // Body
            messageSettings.ApplicationTerminationMessages.ConfigAppliedWarningMessageBody = Properties.Resources.AppTerminationWarningMessageBody;       //"Term Warning - Config Applied"
            // The bodies alternate by kind. The three Warning entries share
            // AppTerminationWarningMessageBody, and the three Terminate entries share
            // DefaultTerminateMessageBody.
            messageSettings.ApplicationTerminationMessages.ConfigAppliedTerminateMessageBody = Properties.Resources.DefaultTerminateMessageBody;         //"App Term - Config Applied"
            messageSettings.ApplicationTerminationMessages.IPAddressChangedWarningMessageBody = Properties.Resources.AppTerminationWarningMessageBody;         //"Term Warning - Connection IP Changed"
            messageSettings.ApplicationTerminationMessages.IPAddressChangedTerminateMessageBody = Properties.Resources.DefaultTerminateMessageBody;       //"App Term - Connection IP Changed"
            messageSettings.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageBody = Properties.Resources.AppTerminationWarningMessageBody;  //"Term Warning - Connection Device Changed"
            messageSettings.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageBody = Properties.Resources.DefaultTerminateMessageBody;//"App Term - Connection Device Changed"

            // Banner
            messageSettings.ApplicationTerminationMessages.ConfigAppliedWarningMessageBanner = Properties.Resources.ApplicationTerminationWarningMessageBanner;               //"Term Warning - Config Applied"
            // The banners follow the same split: ApplicationTerminationWarningMessageBanner for
            // the warnings, ApplicationTerminationTerminatedMessageBanner for the terminations.
            messageSettings.ApplicationTerminationMessages.ConfigAppliedTerminateMessageBanner = Properties.Resources.ApplicationTerminationTerminatedMessageBanner;           //"App Term - Config Applied"
            messageSettings.ApplicationTerminationMessages.IPAddressChangedWarningMessageBanner = Properties.Resources.ApplicationTerminationWarningMessageBanner;               //"Term Warning - Connection IP Changed"
            messageSettings.ApplicationTerminationMessages.IPAddressChangedTerminateMessageBanner = Properties.Resources.ApplicationTerminationTerminatedMessageBanner;       //"App Term - Connection IP Changed"
            messageSettings.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageBanner = Properties.Resources.ApplicationTerminationWarningMessageBanner;      //"Term Warning - Connection Device Changed"
            messageSettings.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageBanner = Properties.Resources.ApplicationTerminationTerminatedMessageBanner;  //"App Term - Connection Device Changed"

            // Width
            messageSettings.ApplicationTerminationMessages.ConfigAppliedWarningMessageWidth = 510;                  //"Term Warning - Config Applied"
            // All six termination dialogs default to 510 wide.
            messageSettings.ApplicationTerminationMessages.ConfigAppliedTerminateMessageWidth = 510;                //"App Term - Config Applied"
            messageSettings.ApplicationTerminationMessages.IPAddressChangedWarningMessageWidth = 510;               //"Term Warning - Connection IP Changed"
            messageSettings.ApplicationTerminationMessages.IPAddressChangedTerminateMessageWidth = 510;             //"App Term - Connection IP Changed"
            messageSettings.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageWidth = 510;        //"Term Warning - Connection Device Changed"
            messageSettings.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageWidth = 510;      //"App Term - Connection Device Changed"

            // Height
            messageSettings.ApplicationTerminationMessages.ConfigAppliedWarningMessageHeight = 330;                  //"Term Warning - Config Applied"
            // Warning dialogs default to 330 high and terminate dialogs to 295. These match the
            // heights GetMessageFields gives the same six types.
            messageSettings.ApplicationTerminationMessages.ConfigAppliedTerminateMessageHeight = 295;                //"App Term - Config Applied"
            messageSettings.ApplicationTerminationMessages.IPAddressChangedWarningMessageHeight = 330;               //"Term Warning - Connection IP Changed"
            messageSettings.ApplicationTerminationMessages.IPAddressChangedTerminateMessageHeight = 295;             //"App Term - Connection IP Changed"
            messageSettings.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageHeight = 330;        //"Term Warning - Connection Device Changed"
            messageSettings.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageHeight = 295;      //"App Term - Connection Device Changed"
        }

        /// <summary>
        /// Builds the description of one message box type for a settings control: the property
        /// names to bind, the title shown on the control, and the defaults. Each case fills the
        /// FieldBinding strings with the exact property names of the object the caller later passes
        /// to Bind. The six termination cases use names without a message-type prefix because those
        /// properties live on ApplicationTerminationMessages. A type with no case gets back an
        /// object with only DefaultCaption set.
        /// </summary>
        private static MessageSettingsFields GetMessageFields(MessageBoxType messageBoxType)
        {
            MessageSettingsFields messageSettingsFields = new MessageSettingsFields();
            // Set before the switch as the fallback caption. Only the two self authorization cases
            // replace it.
            messageSettingsFields.DefaultCaption = Properties.Resources.DefaultMessageCaption;

            switch (messageBoxType)
            {
                // Default size 510 by 400, the same pair SetDefaults writes to
                // AccessDeniedMessageWidth and AccessDeniedMessageHeight.
                case (MessageBoxType.AccessDenied):

                    messageSettingsFields.MessageBoxControlTitle = Properties.Resources.MessageSettingsTitleAccessDenied;

                    messageSettingsFields.FieldBindingCaption = "AccessDeniedMessageCaption";
                    messageSettingsFields.FieldBindingBanner = "AccessDeniedMessageBanner";
                    messageSettingsFields.FieldBindingBody = "AccessDeniedMessageBody";
                    messageSettingsFields.FieldBindingHeight = "AccessDeniedMessageHeight";
                    messageSettingsFields.FieldBindingWidth = "AccessDeniedMessageWidth";

                    messageSettingsFields.DefaultBanner = Properties.Resources.AccessDeniedMessageBanner;
                    messageSettingsFields.DefaultBody = Properties.Resources.AccessDeniedMessageBody;
                    messageSettingsFields.DefaultWidth = 510;
                    messageSettingsFields.DefaultHeight = 400;

                    break;
                // The type is named ApplicationLimits, but its binding names use the
                // ApplicationLimitsExceeded prefix of the properties.
                case (MessageBoxType.ApplicationLimits):

                    messageSettingsFields.MessageBoxControlTitle = Properties.Resources.MessageSettingsTitleApplicationLimits;

                    messageSettingsFields.FieldBindingCaption = "ApplicationLimitsExceededMessageCaption";
                    messageSettingsFields.FieldBindingBanner = "ApplicationLimitsExceededMessageBanner";
                    messageSettingsFields.FieldBindingBody = "ApplicationLimitsExceededMessageBody";
                    messageSettingsFields.FieldBindingHeight = "ApplicationLimitsExceededMessageHeight";
                    messageSettingsFields.FieldBindingWidth = "ApplicationLimitsExceededMessageWidth";

                    messageSettingsFields.DefaultBanner = Properties.Resources.ApplicationLimitsExceededMessageBanner;
                    messageSettingsFields.DefaultBody = Properties.Resources.ApplicationLimitsExceededMessageBody;
                    messageSettingsFields.DefaultWidth = 510;
                    messageSettingsFields.DefaultHeight = 327;

                    break;
                // First of the six termination cases. Their binding names exist on
                // messageSettings.ApplicationTerminationMessages, which is the object
                // GetExecutableControlMessageSettingsUserControl binds for these types, and not on
                // messageSettings itself.
                case (MessageBoxType.ApplicationTerminationConfigAppliedWarning):

                    messageSettingsFields.MessageBoxControlTitle = Properties.Resources.MessageSettingsTitleAppTermWarningConfigApplied;
                    messageSettingsFields.FieldBindingCaption = "ConfigAppliedWarningMessageCaption";
                    messageSettingsFields.FieldBindingBanner = "ConfigAppliedWarningMessageBanner";
                    messageSettingsFields.FieldBindingBody = "ConfigAppliedWarningMessageBody";
                    messageSettingsFields.FieldBindingHeight = "ConfigAppliedWarningMessageHeight";
                    messageSettingsFields.FieldBindingWidth = "ConfigAppliedWarningMessageWidth";

                    messageSettingsFields.DefaultBanner = Properties.Resources.ApplicationTerminationWarningMessageBanner;
                    messageSettingsFields.DefaultBody = Properties.Resources.AppTerminationWarningMessageBody;
                    messageSettingsFields.DefaultWidth = 510;
                    messageSettingsFields.DefaultHeight = 330;
                    break;
                // Terminate variants use DefaultTerminateMessageBody, the terminated banner and a
                // height of 295. Warning variants use the warning body and banner and a height of
                // 330.
                case (MessageBoxType.ApplicationTerminationConfigAppliedTermination):

                    messageSettingsFields.MessageBoxControlTitle = Properties.Resources.MessageSettingsTitleAppTermConfigApplied;
                    messageSettingsFields.FieldBindingCaption = "ConfigAppliedTerminateMessageCaption";
                    messageSettingsFields.FieldBindingBanner = "ConfigAppliedTerminateMessageBanner";
                    messageSettingsFields.FieldBindingBody = "ConfigAppliedTerminateMessageBody";
                    messageSettingsFields.FieldBindingHeight = "ConfigAppliedTerminateMessageHeight";
                    messageSettingsFields.FieldBindingWidth = "ConfigAppliedTerminateMessageWidth";

                    messageSettingsFields.DefaultBanner = Properties.Resources.ApplicationTerminationTerminatedMessageBanner;
                    messageSettingsFields.DefaultBody = Properties.Resources.DefaultTerminateMessageBody;
                    messageSettingsFields.DefaultWidth = 510;
                    messageSettingsFields.DefaultHeight = 295;
                    break;
                // Same layout as the config applied pair, with the IPAddressChanged property
                // names.
                case (MessageBoxType.ApplicationTerminationIPAddressWarning):

                    messageSettingsFields.MessageBoxControlTitle = Properties.Resources.MessageSettingsTitleAppTermWarningIPChanges;
                    messageSettingsFields.FieldBindingCaption = "IPAddressChangedWarningMessageCaption";
                    messageSettingsFields.FieldBindingBanner = "IPAddressChangedWarningMessageBanner";
                    messageSettingsFields.FieldBindingBody = "IPAddressChangedWarningMessageBody";
                    messageSettingsFields.FieldBindingHeight = "IPAddressChangedWarningMessageHeight";
                    messageSettingsFields.FieldBindingWidth = "IPAddressChangedWarningMessageWidth";

                    messageSettingsFields.DefaultBanner = Properties.Resources.ApplicationTerminationWarningMessageBanner;
                    messageSettingsFields.DefaultBody = Properties.Resources.AppTerminationWarningMessageBody;
                    messageSettingsFields.DefaultWidth = 510;
                    messageSettingsFields.DefaultHeight = 330;
                    break;
                case (MessageBoxType.ApplicationTerminationIPAddressTermination):

                    messageSettingsFields.MessageBoxControlTitle = Properties.Resources.MessageSettingsTitleAppTermIPChanges;
                    messageSettingsFields.FieldBindingCaption = "IPAddressChangedTerminateMessageCaption";
                    messageSettingsFields.FieldBindingBanner = "IPAddressChangedTerminateMessageBanner";
                    messageSettingsFields.FieldBindingBody = "IPAddressChangedTerminateMessageBody";
                    messageSettingsFields.FieldBindingHeight = "IPAddressChangedTerminateMessageHeight";
                    messageSettingsFields.FieldBindingWidth = "IPAddressChangedTerminateMessageWidth";

                    messageSettingsFields.DefaultBanner = Properties.Resources.ApplicationTerminationTerminatedMessageBanner;
                    messageSettingsFields.DefaultBody = Properties.Resources.DefaultTerminateMessageBody;
                    messageSettingsFields.DefaultWidth = 510;
                    messageSettingsFields.DefaultHeight = 295;
                    break;
                // Same layout again, with the ConnectingDeviceChanged property names.
                case (MessageBoxType.ApplicationTerminationConnectingDeviceWarning):

                    messageSettingsFields.MessageBoxControlTitle = Properties.Resources.MessageSettingsTitleAppTermWarningDeviceChanges;
                    messageSettingsFields.FieldBindingCaption = "ConnectingDeviceChangedWarningMessageCaption";
                    messageSettingsFields.FieldBindingBanner = "ConnectingDeviceChangedWarningMessageBanner";
                    messageSettingsFields.FieldBindingBody = "ConnectingDeviceChangedWarningMessageBody";
                    messageSettingsFields.FieldBindingHeight = "ConnectingDeviceChangedWarningMessageHeight";
                    messageSettingsFields.FieldBindingWidth = "ConnectingDeviceChangedWarningMessageWidth";

                    messageSettingsFields.DefaultBanner = Properties.Resources.ApplicationTerminationWarningMessageBanner;
                    messageSettingsFields.DefaultBody = Properties.Resources.AppTerminationWarningMessageBody;
                    messageSettingsFields.DefaultWidth = 510;
                    messageSettingsFields.DefaultHeight = 330;
                    break;
                case (MessageBoxType.ApplicationTerminationConnectingDeviceTermination):

                    messageSettingsFields.MessageBoxControlTitle = Properties.Resources.MessageSettingsTitleAppTermDeviceChanges;
                    messageSettingsFields.FieldBindingCaption = "ConnectingDeviceChangedTerminateMessageCaption";
                    messageSettingsFields.FieldBindingBanner = "ConnectingDeviceChangedTerminateMessageBanner";
                    messageSettingsFields.FieldBindingBody = "ConnectingDeviceChangedTerminateMessageBody";
                    messageSettingsFields.FieldBindingHeight = "ConnectingDeviceChangedTerminateMessageHeight";
                    messageSettingsFields.FieldBindingWidth = "ConnectingDeviceChangedTerminateMessageWidth";

                    messageSettingsFields.DefaultBanner = Properties.Resources.ApplicationTerminationTerminatedMessageBanner;
                    messageSettingsFields.DefaultBody = Properties.Resources.DefaultTerminateMessageBody;
                    messageSettingsFields.DefaultWidth = 510;
                    messageSettingsFields.DefaultHeight = 295;
                    break;
                // Replaces the fallback caption with its own resource. It is also the only type
                // whose default width is 530 rather than 510.
                case (MessageBoxType.SelfAuthorizationMessage):
                    messageSettingsFields.MessageBoxControlTitle = Properties.Resources.MessageSettingsTitleSelfAuthorizationMessage;

                    messageSettingsFields.FieldBindingCaption = "SelfAuthorizationMessageCaption";
                    messageSettingsFields.FieldBindingBanner = "SelfAuthorizationMessageBanner";
                    messageSettingsFields.FieldBindingBody = "SelfAuthorizationMessageBody";
                    messageSettingsFields.FieldBindingHeight = "SelfAuthorizationMessageHeight";
                    messageSettingsFields.FieldBindingWidth = "SelfAuthorizationMessageWidth";

                    messageSettingsFields.DefaultCaption = Properties.Resources.SelfAuthorizationMessageCaption;
                    messageSettingsFields.DefaultBanner = Properties.Resources.SelfAuthorizationMessageBanner;
                    messageSettingsFields.DefaultBody = Properties.Resources.SelfAuthorizationMessageBody;
                    messageSettingsFields.DefaultWidth = 530;
                    messageSettingsFields.DefaultHeight = 500;

                    break;
                // Also replaces the fallback caption with its own resource, matching the caption
                // SetDefaults writes for it.
                case (MessageBoxType.SelfAuthorizationResponse):
                    messageSettingsFields.MessageBoxControlTitle = Properties.Resources.MessageSettingsTitleSelfAuthorizationResponse;

                    messageSettingsFields.FieldBindingCaption = "SelfAuthorizationResponseCaption";
                    messageSettingsFields.FieldBindingBanner = "SelfAuthorizationResponseBanner";
                    messageSettingsFields.FieldBindingBody = "SelfAuthorizationResponseBody";
                    messageSettingsFields.FieldBindingHeight = "SelfAuthorizationResponseHeight";
                    messageSettingsFields.FieldBindingWidth = "SelfAuthorizationResponseWidth";

                    messageSettingsFields.DefaultCaption = Properties.Resources.SelfAuthorizationResponseCaption;
                    messageSettingsFields.DefaultBanner = Properties.Resources.SelfAuthorizationResponseBanner;
                    messageSettingsFields.DefaultBody = Properties.Resources.SelfAuthorizationResponseBody;
                    messageSettingsFields.DefaultWidth = 510;
                    messageSettingsFields.DefaultHeight = 295;

                    break;
                case (MessageBoxType.TimeLimitsWarning):

                    messageSettingsFields.MessageBoxControlTitle = Properties.Resources.MessageSettingsTitleTimeLimitsWarning;

                    messageSettingsFields.FieldBindingCaption = "TimeLimitsWarningMessageCaption";
                    messageSettingsFields.FieldBindingBanner = "TimeLimitsWarningMessageBanner";
                    messageSettingsFields.FieldBindingBody = "TimeLimitsWarningMessageBody";
                    messageSettingsFields.FieldBindingHeight = "TimeLimitsWarningMessageHeight";
                    messageSettingsFields.FieldBindingWidth = "TimeLimitsWarningMessageWidth";

                    messageSettingsFields.DefaultBanner = Properties.Resources.TimeLimitsWarningMessageBanner;
                    messageSettingsFields.DefaultBody = Properties.Resources.TimeLimitsWarningMessageBody;
                    messageSettingsFields.DefaultWidth = 510;
                    messageSettingsFields.DefaultHeight = 365;

                    break;
                case (MessageBoxType.TimeLimitsDenied):

                    messageSettingsFields.MessageBoxControlTitle = Properties.Resources.MessageSettingsTitleTimeLimitsDenied;

                    messageSettingsFields.FieldBindingCaption = "TimeLimitsDeniedMessageCaption";
                    messageSettingsFields.FieldBindingBanner = "TimeLimitsDeniedMessageBanner";
                    messageSettingsFields.FieldBindingBody = "TimeLimitsDeniedMessageBody";
                    messageSettingsFields.FieldBindingHeight = "TimeLimitsDeniedMessageHeight";
                    messageSettingsFields.FieldBindingWidth = "TimeLimitsDeniedMessageWidth";

                    messageSettingsFields.DefaultBanner = Properties.Resources.TimeLimitsDeniedMessageBanner;
                    messageSettingsFields.DefaultBody = Properties.Resources.TimeLimitsDeniedMessageBody;
                    messageSettingsFields.DefaultWidth = 510;
                    messageSettingsFields.DefaultHeight = 327;

                    break;
                // PrivilegesRestricted binds to the AccessRestricted properties. The property
                // names differ from the type name, so this case is where the link between them is
                // kept.
                case (MessageBoxType.PrivilegesRestricted):

                    messageSettingsFields.MessageBoxControlTitle = Properties.Resources.MessageSettingsTitlePrivilegesRestricted;
                    messageSettingsFields.FieldBindingCaption = "AccessRestrictedMessageCaption";
                    messageSettingsFields.FieldBindingBanner = "AccessRestrictedMessageBanner";
                    messageSettingsFields.FieldBindingBody = "AccessRestrictedMessageBody";
                    messageSettingsFields.FieldBindingHeight = "AccessRestrictedMessageHeight";
                    messageSettingsFields.FieldBindingWidth = "AccessRestrictedMessageWidth";

                    messageSettingsFields.DefaultBanner = Properties.Resources.AccessRestrictedMessageBanner;
                    messageSettingsFields.DefaultBody = Properties.Resources.AccessRestrictedMessageBody;
                    messageSettingsFields.DefaultWidth = 510;
                    messageSettingsFields.DefaultHeight = 275;

                    break;
                // The only case that fills the context menu pair. It is also the only case that
                // sets no MessageBoxControlTitle, so the title stays null. Its body binds to
                // SelfElevationMessage and its size to the Dialog-named properties.
                // GetPrivilegeManagementMessageSettingsUserControl sends this type to its own
                // control and not to the titled common one.
                case (MessageBoxType.SelfElevation):

                    messageSettingsFields.FieldBindingContextMenuItem = "SelfElevationContextMenuText";
                    messageSettingsFields.FieldBindingCaption = "SelfElevationCaption";
                    messageSettingsFields.FieldBindingBanner = "SelfElevationBanner";
                    messageSettingsFields.FieldBindingBody = "SelfElevationMessage";
                    messageSettingsFields.FieldBindingHeight = "SelfElevationDialogHeight";
                    messageSettingsFields.FieldBindingWidth = "SelfElevationDialogWidth";

                    messageSettingsFields.DefaultBanner = Properties.Resources.SelfElevationBanner;
                    messageSettingsFields.DefaultBody = Properties.Resources.SelfElevationMessage;
                    messageSettingsFields.DefaultContextMenuText = Properties.Resources.SelfElevationContextMenuText;
                    messageSettingsFields.DefaultWidth = 510;
                    messageSettingsFields.DefaultHeight = 420;

                    break;
                // The body binds to UninstallControlMessage, following the property names
                // SetDefaults assigns.
                case (MessageBoxType.UninstallControls):

                    messageSettingsFields.MessageBoxControlTitle = Properties.Resources.MessageSettingsTitleUninstallControl;
                    messageSettingsFields.FieldBindingCaption = "UninstallControlCaption";
                    messageSettingsFields.FieldBindingBanner = "UninstallControlBanner";
                    messageSettingsFields.FieldBindingBody = "UninstallControlMessage";
                    messageSettingsFields.FieldBindingHeight = "UninstallControlMessageHeight";
                    messageSettingsFields.FieldBindingWidth = "UninstallControlMessageWidth";

                    messageSettingsFields.DefaultBanner = Properties.Resources.UninstallControlBanner;
                    messageSettingsFields.DefaultBody = Properties.Resources.UninstallControlMessage;
                    messageSettingsFields.DefaultWidth = 510;
                    messageSettingsFields.DefaultHeight = 295;

                    break;
                // The binding strings use the same "Eventlog" spelling as the properties
                // SetDefaults assigns, although the type is spelled EventLogControls.
                case (MessageBoxType.EventLogControls):

                    messageSettingsFields.MessageBoxControlTitle = Properties.Resources.MessageSettingsTitleEventLogControl;
                    messageSettingsFields.FieldBindingCaption = "EventlogControlCaption";
                    messageSettingsFields.FieldBindingBanner = "EventlogControlBanner";
                    messageSettingsFields.FieldBindingBody = "EventlogControlMessage";
                    messageSettingsFields.FieldBindingHeight = "EventlogControlMessageHeight";
                    messageSettingsFields.FieldBindingWidth = "EventlogControlMessageWidth";

                    messageSettingsFields.DefaultBanner = Properties.Resources.EventlogControlBanner;
                    messageSettingsFields.DefaultBody = Properties.Resources.EventlogControlMessage;
                    messageSettingsFields.DefaultWidth = 510;
                    messageSettingsFields.DefaultHeight = 310;
                    break;
            }

            // A new object is returned on every call, so changing it does not affect later
            // results.
            return messageSettingsFields;
        }

        /// <summary>
        /// Return the user control to be displayed if a message box type is selected
        /// </summary>
        /// <param name="messageBoxType"></param>
        /// <param name="messageSettings"></param>
        /// <returns></returns>
        private static XtraUserControl GetExecutableControlMessageSettingsUserControl(MessageBoxType messageBoxType,  AM.MessageSettings messageSettings)
        {
            // The fields are computed first because the control's title comes from them.
            MessageSettingsFields messageSettingsFields = GetMessageFields(messageBoxType);
            // The control is obtained from SingletonCommonMessageBoxSettingsControl.GetInstance
            // with the type's title, not constructed here.
            CommonMessageBoxSettingsControl messagetSettingsUserControl = SingletonCommonMessageBoxSettingsControl.GetInstance(messageSettingsFields.MessageBoxControlTitle);
            // Set for every type, including one that matches no case below, and before any Bind
            // call.
            messagetSettingsUserControl.PreviewMessageType = messageBoxType;

            // Every bound case passes the same fields to Bind; what differs is the object bound.
            // Six types bind to messageSettings itself and six bind to its termination messages.
            switch (messageBoxType)
            {
                case (MessageBoxType.AccessDenied):
                    messagetSettingsUserControl.Bind(messageSettings, messageSettingsFields);
                    break;
                case (MessageBoxType.TimeLimitsWarning):
                case (MessageBoxType.TimeLimitsDenied):
                case (MessageBoxType.ApplicationLimits):
                    messagetSettingsUserControl.Bind(messageSettings, messageSettingsFields);
                    break;
                case (MessageBoxType.SelfAuthorizationMessage):
                    messagetSettingsUserControl.Bind(messageSettings, messageSettingsFields);
                    break;
                case (MessageBoxType.SelfAuthorizationResponse):
                    messagetSettingsUserControl.Bind(messageSettings, messageSettingsFields);
                    break;
                case (MessageBoxType.ApplicationTerminationConfigAppliedWarning):
                case (MessageBoxType.ApplicationTerminationConfigAppliedTermination):
                case (MessageBoxType.ApplicationTerminationIPAddressWarning):
                case (MessageBoxType.ApplicationTerminationIPAddressTermination):
                case (MessageBoxType.ApplicationTerminationConnectingDeviceWarning):
                case (MessageBoxType.ApplicationTerminationConnectingDeviceTermination):
                    // The termination binding names exist only on the nested object, so these six
                    // types pass messageSettings.ApplicationTerminationMessages to Bind.
                    messagetSettingsUserControl.Bind(messageSettings.ApplicationTerminationMessages, messageSettingsFields);
                    break;
                // A type with no case, such as an out-of-range index cast by the caller, gets back
                // the control with its title and preview type set but without a Bind call.
                default:
                    break;
            }

            // Returns the same control that was bound or left unbound above; this method never
            // returns null.
            return messagetSettingsUserControl;
        }

        /// <summary>
        /// Return the user control to be displayed if a message box type is selected
        /// </summary>
        /// <param name="messageBoxType"></param>
        /// <param name="messageSettings"></param>
        /// <returns></returns>
        private static XtraUserControl GetPrivilegeManagementMessageSettingsUserControl(MessageBoxType messageBoxType, AM.MessageSettings messageSettings)
        {
            // The fields are computed first, as in the executable path; here the type also decides
            // which control class is used.
            MessageSettingsFields messageSettingsFields = GetMessageFields(messageBoxType);

            switch (messageBoxType)
            {
                // These three types share the common titled control and bind to messageSettings
                // directly. Here PreviewMessageType is set after Bind, the reverse of the order in
                // the executable path.
                case (MessageBoxType.PrivilegesRestricted):
                case (MessageBoxType.UninstallControls):
                case (MessageBoxType.EventLogControls):
                    CommonMessageBoxSettingsControl messagetSettingsUserControl = SingletonCommonMessageBoxSettingsControl.GetInstance(messageSettingsFields.MessageBoxControlTitle);
                    messagetSettingsUserControl.Bind(messageSettings, messageSettingsFields);
                    messagetSettingsUserControl.PreviewMessageType = messageBoxType;
                    return messagetSettingsUserControl;
                // SelfElevation has a context menu field, so it uses
                // SingletonSelfElevationMessageBoxSettingsControl, read as a property and not
                // called with a title. No PreviewMessageType is set on this control.
                case (MessageBoxType.SelfElevation):
                    SelfElevationMessageBoxSettingsControl selfElevationMessagetSettingsUserControl = SingletonSelfElevationMessageBoxSettingsControl.GetInstance;
                    selfElevationMessagetSettingsUserControl.Bind(messageSettings, messageSettingsFields);
                    
                    return selfElevationMessagetSettingsUserControl;
                // Any other type returns null. For example, privilege index 4 becomes
                // (MessageBoxType)16 through the caller's offset and lands here, so callers must
                // handle a null control.
                default:
                    return null;
            }

        }
    }
}
