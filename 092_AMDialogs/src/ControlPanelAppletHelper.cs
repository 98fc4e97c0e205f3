using System;

namespace AM.Dialogs
{
    /// <summary>
    /// Maps each built-in control panel or management entry to its display text, launch type and
    /// the list of Windows versions it applies to.
    /// </summary>
    public static class ControlPanelAppletHelper
    {
        /// <summary>
        /// Returns false only for a value with no case, and then Description holds a fixed fallback
        /// message rather than an empty string. AppletType and OSType are preset so each case only
        /// overrides what differs from the common entry.
        /// </summary>
        public static bool GetAppletData(URMControlPanelConstant enumApplet, out string Description, out string AppletType, out string OSType)
        {
            bool returnStatus = true;
            Description = string.Empty;
            AppletType = ControlPanelApplets.CPLType;
            // Default version list used by every case that does not assign its own. The override
            // strings elsewhere are written without commas, so code reading OSType must not rely
            // on a single separator format.
            OSType = "All2008,W7,W8,2012,W10,2016,2019";
            switch (enumApplet)
            {
                case URMControlPanelConstant.CP_COMPUTERMANAGEMENT:
                    Description = ControlPanelApplets.ComputerManagement;
                    // MMC-based entries override the CPL default; every case that omits this line
                    // is reported as CPL.
                    AppletType = ControlPanelApplets.MMCType;
                    break;
                case URMControlPanelConstant.CP_ADDHARDWARE:
                    Description = ControlPanelApplets.AddHardware;
                    break;
                case URMControlPanelConstant.CP_ADDREMOVE_PROGRAMS:
                    Description = ControlPanelApplets.AddRemovePrograms;
                    break;
                case URMControlPanelConstant.CP_AUTOMATICUPDATES:
                    Description = ControlPanelApplets.AutomaticUpdatesSettings;
                    // Narrower version list than the default; only the cases that assign OSType
                    // differ from it.
                    OSType = "2008W7W82012";
                    break;
                case URMControlPanelConstant.CP_CLOCK:
                    Description = ControlPanelApplets.Clock;
                    break;
                case URMControlPanelConstant.CP_DESKTOPDPI:
                    Description = ControlPanelApplets.DesktopDPI;
                    OSType = "20082012";
                    break;
                case URMControlPanelConstant.CP_DISPLAY:
                    Description = ControlPanelApplets.Display;
                    break;
                case URMControlPanelConstant.CP_INTERNETOPTIONS:
                    Description = ControlPanelApplets.InternetOptions;
                    break;
                case URMControlPanelConstant.CP_POWEROPTIONS:
                    Description = ControlPanelApplets.PowerOptions;
                    break;
                case URMControlPanelConstant.CP_REGIONAL:
                    Description = ControlPanelApplets.Regional;
                    break;
                case URMControlPanelConstant.CP_SYSTEM:
                    Description = ControlPanelApplets.System;
                    break;
                case URMControlPanelConstant.CP_FIREWALL_SETTINGS:
                    Description = ControlPanelApplets.FirewallSettings;
                    break;
                case URMControlPanelConstant.CP_FIREWALLADVANCED:
                    Description = ControlPanelApplets.FirewallAdvanced;
                    AppletType = ControlPanelApplets.MMCType;
                    break;
                case URMControlPanelConstant.CP_DEVICEMANAGEMENT:
                    Description = ControlPanelApplets.DeviceManager;
                    AppletType = ControlPanelApplets.MMCType;
                    break;
                case URMControlPanelConstant.CP_DISKMANAGEMENT:
                    Description = ControlPanelApplets.DiskManagement;
                    AppletType = ControlPanelApplets.MMCType;
                    break;
                case URMControlPanelConstant.CP_INDEXINGOPTIONS:
                    Description = ControlPanelApplets.IndexingOptions;
                    break;
                case URMControlPanelConstant.CP_WINDOWSFEATURES:
                    Description = ControlPanelApplets.WindowsFeatures;
                    OSType = "W7W8W10";
                    break;
                case URMControlPanelConstant.CP_LOCALSECURITYPOLICY:
                    Description = ControlPanelApplets.LocalSecurityPolicy;
                    AppletType = ControlPanelApplets.MMCType;
                    break;
                case URMControlPanelConstant.CP_PERFORMANCEMONITOR:
                    Description = ControlPanelApplets.PerformanceMonitor;
                    AppletType = ControlPanelApplets.MMCType;
                    break;
                case URMControlPanelConstant.CP_LANGUAGES:
                    Description = ControlPanelApplets.Languages;
                    AppletType = ControlPanelApplets.MMCType;
                    // This and the other ordered lists keep the versions as one concatenated
                    // string, so they have to be matched by substring rather than split.
                    OSType = "W72008W82012W102016";
                    break;
                case URMControlPanelConstant.CP_SERVICES:
                    Description = ControlPanelApplets.Services;
                    AppletType = ControlPanelApplets.MMCType;
                    break;
                case URMControlPanelConstant.CP_DEFRAG:
                    Description = ControlPanelApplets.Defrag;
                    AppletType = ControlPanelApplets.MMCType;
                    break;
                case URMControlPanelConstant.CP_BACKUPRESTORE:
                    Description = ControlPanelApplets.BackupRestore;
                    OSType = "W7W8W10";
                    break;
                case URMControlPanelConstant.CP_ISCSI_INITIATOR:
                    Description = ControlPanelApplets.iSCSIInitiator;
                    break;
                case URMControlPanelConstant.CP_OFFLINEFILES:
                    Description = ControlPanelApplets.OfflineFiles;
                    break;
                case URMControlPanelConstant.CP_NETWORKCONNECTIONS:
                    // The network connections entry reads its text from the Adaptors resource, so
                    // renaming that resource changes this entry.
                    Description = ControlPanelApplets.Adaptors;
                    break;
                case URMControlPanelConstant.CP_PRINTERS:
                    Description = ControlPanelApplets.Printers;
                    break;
                case URMControlPanelConstant.CP_SERVERMANAGER:
                    Description = ControlPanelApplets.ServerManager;
                    OSType = "200820122016";
                    AppletType = ControlPanelApplets.MMCType;
                    break;
                case URMControlPanelConstant.CP_SYSTEMCONFIG:
                    Description = ControlPanelApplets.SystemConfig;
                    break;
                case URMControlPanelConstant.CP_CLEARTYPETUNING:
                    Description = ControlPanelApplets.ClearTypeText;
                    break;
                case URMControlPanelConstant.CP_COLORCALIBRATION:
                    Description = ControlPanelApplets.CalibrateColor;
                    break;
                case URMControlPanelConstant.CP_COMPONENTSERVICES:
                    Description = ControlPanelApplets.CompServices;
                    AppletType = ControlPanelApplets.MMCType;
                    break;
                case URMControlPanelConstant.CP_CREATERESTOREPOINT:
                    // The restore point entry uses the RecoveryDisc resource text, not a restore
                    // point specific one.
                    Description = ControlPanelApplets.RecoveryDisc;
                    OSType = "W7W8W10";
                    break;
                case URMControlPanelConstant.CP_CERTIFICATEMANAGER:
                    Description = ControlPanelApplets.CertManager;
                    AppletType = ControlPanelApplets.MMCType;
                    break;
                case URMControlPanelConstant.CP_DATASOURCES:
                    Description = ControlPanelApplets.DataSources;
                    break;
                case URMControlPanelConstant.CP_RECOVERY_RESTORE:
                    Description = ControlPanelApplets.RecoveryRestore;
                    OSType = "W7W8W10";
                    break;
                case URMControlPanelConstant.CP_TASK_SCHEDULE:
                    Description = ControlPanelApplets.TasksSchedule;
                    AppletType = ControlPanelApplets.MMCType;
                    break;
                case URMControlPanelConstant.CP_TRUSTEDPLATFORM:
                    Description = ControlPanelApplets.TrustedPlatform;
                    AppletType = ControlPanelApplets.MMCType;
                    OSType = "W7W8W10";
                    break;
                case URMControlPanelConstant.CP_TROUBLESHOOTING:
                    Description = ControlPanelApplets.Troubleshoot;
                    break;
                case URMControlPanelConstant.CP_BITLOCKERDRIVEENCRYPTION:
                    Description = ControlPanelApplets.BitLockerEnable;
                    OSType = "W7W8W10";
                    break;
                case URMControlPanelConstant.CP_BITENCRYPTDISABLESUSPEND:
                    Description = ControlPanelApplets.BitLockerSuspendDisable;
                    OSType = "W7W8W10";
                    break;
                case URMControlPanelConstant.CP_EVENTVIEWER:
                    Description = ControlPanelApplets.EventViewer;
                    AppletType = ControlPanelApplets.MMCType;
                    break;
                case URMControlPanelConstant.CP_EASYTRANSFER:
                    Description = ControlPanelApplets.EasyTransfer;
                    OSType = "W7W8";
                    break;
                case URMControlPanelConstant.CP_ADAPTERS_ADVANCEDSHRING:
                    Description = ControlPanelApplets.AdaptorsAdvancedSharing;
                    break;
                case URMControlPanelConstant.CP_ADAPTERS_WIRELESSPROFILE:
                    Description = ControlPanelApplets.AdaptorsWirelessProfile;
                    OSType = "W72008W82012W102016";
                    break;
                case URMControlPanelConstant.CP_ADAPTERS_WIRELESSPROPCHARS:
                    Description = ControlPanelApplets.AdaptorsWirelessPropertiesChars;
                    OSType = "W72008W82012W102016";
                    break;
                case URMControlPanelConstant.CP_ADAPTSRS_WIRELESS_PROPCOPYTOUSB:
                    Description = ControlPanelApplets.AdaptorsWirelessPropertiesCopyUSB;
                    OSType = "W72008W82012W102016";
                    break;
                case URMControlPanelConstant.CP_NETADAPTERS_DISABLENETCONNECTION:
                    Description = ControlPanelApplets.AdaptersNetworkDisableConnection;
                    break;
                case URMControlPanelConstant.CP_NETADAPTERS_NETCONNECTIONPROPERTIES:
                    Description = ControlPanelApplets.AdaptorsNetworkConnectionProperties;
                    break;
                case URMControlPanelConstant.CP_FIREWALLSETTINGS_CONTROLPANEL:
                    Description = ControlPanelApplets.FirewallSettingsControlPanel;
                    break;
                case URMControlPanelConstant.CP_FIREWALLSETTINGS_ACTIONCENTER:
                    Description = ControlPanelApplets.FirewallSettingsActionCenter;
                    OSType = "W72008W82012W102016";
                    break;
                case URMControlPanelConstant.CP_PROBLEMREPORTING:
                    Description = ControlPanelApplets.ProblemReporting;
                    OSType = "W72008W82012W102016";
                    break;
                case URMControlPanelConstant.CP_ADDREMOVEPROGRAMS_CHANGE:
                    Description = ControlPanelApplets.AddRemoveProgramsChange;
                    break;
                case URMControlPanelConstant.CP_ADDREMOVEPRG_UNINSTALLUPDATES:
                    Description = ControlPanelApplets.AddRemoveProgramsUninstallUpdate;
                    break;
                case URMControlPanelConstant.CP_WINDOWSDEFENDER:
                    Description = ControlPanelApplets.WindowsDefender;
                    OSType = "W72008W82012W102016";
                    break;
                case URMControlPanelConstant.CP_RECYCLE_BIN_LOCATION:
                    Description = ControlPanelApplets.DefaultLocation;
                    OSType = "2008W7W82012";
                    break;
                case URMControlPanelConstant.CP_ACCESSCENTER:
                    Description = ControlPanelApplets.AccessCenter;
                    break;
                case URMControlPanelConstant.CP_EXPLORER_PROPERTIES:
                    Description = ControlPanelApplets.Explorer;
                    break;
                case URMControlPanelConstant.CP_EXPLORER_CHECKDISK:
                    Description = ControlPanelApplets.ExplorerCheckDisk;
                    break;
                case URMControlPanelConstant.CP_EXPLORER_EDITGROUPUSER:
                    Description = ControlPanelApplets.ExplorerEditGroupUser;
                    break;
                case URMControlPanelConstant.CP_EXPLORER_PERMISSION:
                    Description = ControlPanelApplets.ExplorerPermissions;
                    break;
                case URMControlPanelConstant.CP_EXPLORER_QUOTA:
                    Description = ControlPanelApplets.ExplorerQuota;
                    break;
                case URMControlPanelConstant.CP_EXPLORER_CHECKADVSHARING:
                    Description = ControlPanelApplets.ExplorerAdvancedSharing;
                    break;
                case URMControlPanelConstant.CP_INDEXINGOPTIONS_ADVANCED:
                    Description = ControlPanelApplets.IndexingOptionsAdvanced;
                    break;
                case URMControlPanelConstant.CP_INDEXINGOPTIONS_SHOWALLLOCATIONS:
                    Description = ControlPanelApplets.IndexingOptionsShowAllLocations;
                    break;
                case URMControlPanelConstant.CP_INDEXINGOPTIONS_PAUSE:
                    Description = ControlPanelApplets.IndexingOptionsPause;
                    break;
                case URMControlPanelConstant.CP_USERACCOUNTS:
                    Description = ControlPanelApplets.UserAccounts;
                    break;
                case URMControlPanelConstant.CP_USERACCOUNTSMAINPAGE:
                    Description = ControlPanelApplets.UserAccountsUserAccountControl;
                    break;
                case URMControlPanelConstant.CP_USERACCOUNTSCONTROL:
                    Description = ControlPanelApplets.UserAccountsManageUserAccounts;
                    break;
                // Any enum value added without a matching case ends up here and is reported as
                // unrecognised, with the CPL type and default version list left in place.
                default:
                    Description = "Unrecognized privilege constant";
                    returnStatus = false;
                    break;
            }
            return returnStatus;
        }

        /// <summary>
        /// Convenience overload that returns only the description. It discards the status, so an
        /// unknown value yields the fallback message instead of a failure.
        /// </summary>
        public static string GetAppletData(URMControlPanelConstant enumApplet)
        {
            string description;
            string appletType;
            string ostype;
            GetAppletData(enumApplet, out description, out appletType, out ostype);
            return description;
        }

        /// <summary>
        /// Recognises a stored entry of the form "&lt;name:number&gt;" and turns the number after
        /// the first colon into the enum value. It returns false for null, empty or unbracketed
        /// input, or when there is no text on both sides of the colon.
        /// </summary>
        public static bool IsBuiltinComponent(string strDBfilepath, out URMControlPanelConstant enumApplet)
        {
            bool boolReturn = false;
            // The out value has to be assigned on every path; callers must check the return value
            // before trusting it.
            enumApplet = URMControlPanelConstant.CP_COMPUTERMANAGEMENT;
            if (string.IsNullOrEmpty(strDBfilepath))
            {
                return false;
            }
            try
            {
                string tmpPath = strDBfilepath.Trim();
                if (tmpPath.EndsWith(">", StringComparison.Ordinal) && tmpPath.StartsWith("<", StringComparison.Ordinal))
                {
                    // Trim strips every leading and trailing angle bracket, so "<<x:5>>" is
                    // handled the same as "<x:5>".
                    tmpPath = tmpPath.Trim(new char[] { '<', '>' });
                    // At most two parts, so any further colons stay in the number part and make
                    // the parse throw, which gives false. Because empty entries are removed,
                    // "<:5>" yields one part and is rejected.
                    string[] partitions = tmpPath.Split(new char[] { ':' }, 2, StringSplitOptions.RemoveEmptyEntries);
                    if (partitions.Length == 2)
                    {
                        // A non-numeric or overflowing value throws and is swallowed below, so the
                        // method returns false. Negative numbers parse and are accepted.
                        int port = int.Parse(partitions[1], System.Globalization.NumberFormatInfo.InvariantInfo);
                        // Values 22 through 26 are all folded onto 11 before the cast. For example
                        // "<x:24>" becomes 11 and "<x:27>" stays 27.
                        if (port > 21 && port < 27) port = 11;
                        // The cast does no range check, so a number with no named enum member is
                        // still reported as built-in.
                        enumApplet = (URMControlPanelConstant)port;
                        boolReturn = true;
                    }
                }
            }
            catch (Exception)
            {
                //Silently ignore the exception.
            }
            return boolReturn;
        }
    }
}
