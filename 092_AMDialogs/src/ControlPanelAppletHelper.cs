/*
 * Looks up display data for control panel and management console applets identified by
 * URMControlPanelConstant values, and parses bracketed strings that name such an applet by number.
 * GetAppletData starts each output at a default (empty description, CPL type, a shared OS string)
 * and lets the switch overwrite only what differs for the given value. The one-argument overload
 * wraps it and returns only the description. IsBuiltinComponent turns a string such as "<name:5>"
 * into a URMControlPanelConstant, which a caller can then pass to GetAppletData.
 */
using System;

namespace AM.Dialogs
{
    public static class ControlPanelAppletHelper
    {
        /// <summary>
        /// Fills the three outputs for one applet and returns true when the value matched a case.
        /// Every case sets Description; AppletType and OSType keep their defaults unless the case
        /// overwrites them. Example: mmcServices gives the Services text, MMCType and the default
        /// OS string; cplWindowsFeatures gives the WindowsFeatures text, CPLType and "W7W8W10".
        /// </summary>
        public static bool GetAppletData(URMControlPanelConstant enumApplet, out string Description, out string AppletType, out string OSType)
        {
            bool returnStatus = true;
            // The defaults are set before the switch so every out parameter is assigned on all
            // paths, the default branch included.
            Description = string.Empty;
            // CPL type is the default; every case whose name starts with mmc, and also
            // cplLanguages, overwrites it with MMCType.
            AppletType = ControlPanelApplets.CPLType;
            // Shared OS string for cases that don't set their own; a case that needs another value
            // replaces the whole string rather than editing it.
            OSType = "All2008,W7,W8,2012,W10,2016,2019";
            switch (enumApplet)
            {
                // Each Description comes from a property of ControlPanelApplets; only the default
                // branch uses a literal string.
                case URMControlPanelConstant.mmcComputerManagement:
                    Description = ControlPanelApplets.ComputerManagement;
                    AppletType = ControlPanelApplets.MMCType;
                    break;
                case URMControlPanelConstant.cplAddHardware:
                    Description = ControlPanelApplets.AddHardware;
                    break;
                case URMControlPanelConstant.cplAddRemovePrograms:
                    Description = ControlPanelApplets.AddRemovePrograms;
                    break;
                case URMControlPanelConstant.cplAutomaticUpdatesSettings:
                    Description = ControlPanelApplets.AutomaticUpdatesSettings;
                    // This case overwrites only OSType, so AppletType stays CPLType as in most cpl
                    // cases.
                    OSType = "2008W7W82012";
                    break;
                case URMControlPanelConstant.cplClock:
                    Description = ControlPanelApplets.Clock;
                    break;
                case URMControlPanelConstant.cplDesktopDPI:
                    Description = ControlPanelApplets.DesktopDPI;
                    OSType = "20082012";
                    break;
                case URMControlPanelConstant.cplDisplay:
                    Description = ControlPanelApplets.Display;
                    break;
                case URMControlPanelConstant.cplInternetOptions:
                    Description = ControlPanelApplets.InternetOptions;
                    break;
                case URMControlPanelConstant.cplPowerOptions:
                    Description = ControlPanelApplets.PowerOptions;
                    break;
                case URMControlPanelConstant.cplRegional:
                    Description = ControlPanelApplets.Regional;
                    break;
                case URMControlPanelConstant.cplSystem:
                    Description = ControlPanelApplets.System;
                    break;
                case URMControlPanelConstant.cplFirewallSettings:
                    Description = ControlPanelApplets.FirewallSettings;
                    break;
                case URMControlPanelConstant.mmcFirewallAdvanced:
                    Description = ControlPanelApplets.FirewallAdvanced;
                    AppletType = ControlPanelApplets.MMCType;
                    break;
                case URMControlPanelConstant.mmcDeviceManager:
                    Description = ControlPanelApplets.DeviceManager;
                    AppletType = ControlPanelApplets.MMCType;
                    break;
                case URMControlPanelConstant.mmcDiskManagement:
                    Description = ControlPanelApplets.DiskManagement;
                    AppletType = ControlPanelApplets.MMCType;
                    break;
                case URMControlPanelConstant.cplIndexingOptions:
                    Description = ControlPanelApplets.IndexingOptions;
                    break;
                case URMControlPanelConstant.cplWindowsFeatures:
                    Description = ControlPanelApplets.WindowsFeatures;
                    OSType = "W7W8W10";
                    break;
                case URMControlPanelConstant.mmcLocalSecurityPolicy:
                    Description = ControlPanelApplets.LocalSecurityPolicy;
                    AppletType = ControlPanelApplets.MMCType;
                    break;
                case URMControlPanelConstant.mmcPerformanceMonitor:
                    Description = ControlPanelApplets.PerformanceMonitor;
                    AppletType = ControlPanelApplets.MMCType;
                    break;
                // Besides its own OS string, this entry is given MMCType.
                case URMControlPanelConstant.cplLanguages:
                    Description = ControlPanelApplets.Languages;
                    AppletType = ControlPanelApplets.MMCType;
                    OSType = "W72008W82012W102016";
                    break;
                case URMControlPanelConstant.mmcServices:
                    Description = ControlPanelApplets.Services;
                    AppletType = ControlPanelApplets.MMCType;
                    break;
                case URMControlPanelConstant.mmcDefrag:
                    Description = ControlPanelApplets.Defrag;
                    AppletType = ControlPanelApplets.MMCType;
                    break;
                case URMControlPanelConstant.cplBackupRestore:
                    Description = ControlPanelApplets.BackupRestore;
                    OSType = "W7W8W10";
                    break;
                case URMControlPanelConstant.cpliScsiInitiator:
                    Description = ControlPanelApplets.iSCSIInitiator;
                    break;
                case URMControlPanelConstant.cplOfflineFiles:
                    Description = ControlPanelApplets.OfflineFiles;
                    break;
                case URMControlPanelConstant.cpladaptors:
                    Description = ControlPanelApplets.Adaptors;
                    break;
                case URMControlPanelConstant.cplprinters:
                    Description = ControlPanelApplets.Printers;
                    break;
                // This case overwrites both OSType and AppletType; the two assignments are
                // independent, so their order doesn't matter.
                case URMControlPanelConstant.mmcServerManager:
                    Description = ControlPanelApplets.ServerManager;
                    OSType = "200820122016";
                    AppletType = ControlPanelApplets.MMCType;
                    break;
                case URMControlPanelConstant.cplSystemConfig:
                    Description = ControlPanelApplets.SystemConfig;
                    break;
                case URMControlPanelConstant.cplClearTypeText:
                    Description = ControlPanelApplets.ClearTypeText;
                    break;
                case URMControlPanelConstant.cplCalibrateColor:
                    Description = ControlPanelApplets.CalibrateColor;
                    break;
                case URMControlPanelConstant.mmcCompServices:
                    Description = ControlPanelApplets.CompServices;
                    AppletType = ControlPanelApplets.MMCType;
                    break;
                case URMControlPanelConstant.cplRecoveryDisc:
                    Description = ControlPanelApplets.RecoveryDisc;
                    OSType = "W7W8W10";
                    break;
                case URMControlPanelConstant.mmcCertManager:
                    Description = ControlPanelApplets.CertManager;
                    AppletType = ControlPanelApplets.MMCType;
                    break;
                case URMControlPanelConstant.cplDataSources:
                    Description = ControlPanelApplets.DataSources;
                    break;
                case URMControlPanelConstant.cplRecoveryRestore:
                    Description = ControlPanelApplets.RecoveryRestore;
                    OSType = "W7W8W10";
                    break;
                case URMControlPanelConstant.mmcTasksSchedule:
                    Description = ControlPanelApplets.TasksSchedule;
                    AppletType = ControlPanelApplets.MMCType;
                    break;
                case URMControlPanelConstant.mmcTrustedPlatform:
                    Description = ControlPanelApplets.TrustedPlatform;
                    AppletType = ControlPanelApplets.MMCType;
                    OSType = "W7W8W10";
                    break;
                case URMControlPanelConstant.cplTroubleShoot:
                    Description = ControlPanelApplets.Troubleshoot;
                    break;
                case URMControlPanelConstant.cplBitLockerEnable:
                    Description = ControlPanelApplets.BitLockerEnable;
                    OSType = "W7W8W10";
                    break;
                case URMControlPanelConstant.cplBitLockerSuspendDisable:
                    Description = ControlPanelApplets.BitLockerSuspendDisable;
                    OSType = "W7W8W10";
                    break;
                case URMControlPanelConstant.mmcEventViewer:
                    Description = ControlPanelApplets.EventViewer;
                    AppletType = ControlPanelApplets.MMCType;
                    break;
                case URMControlPanelConstant.cplEasyTransfer:
                    Description = ControlPanelApplets.EasyTransfer;
                    OSType = "W7W8";
                    break;
                case URMControlPanelConstant.cpladaptorsAdvancedSharing:
                    Description = ControlPanelApplets.AdaptorsAdvancedSharing;
                    break;
                case URMControlPanelConstant.cpladaptorsWirelessProfile:
                    Description = ControlPanelApplets.AdaptorsWirelessProfile;
                    OSType = "W72008W82012W102016";
                    break;
                case URMControlPanelConstant.cpladaptorsWirelessPropertiesChars:
                    Description = ControlPanelApplets.AdaptorsWirelessPropertiesChars;
                    OSType = "W72008W82012W102016";
                    break;
                case URMControlPanelConstant.cpladaptorsWirelessPropertiesCopyUSB:
                    Description = ControlPanelApplets.AdaptorsWirelessPropertiesCopyUSB;
                    OSType = "W72008W82012W102016";
                    break;
                case URMControlPanelConstant.cpladaptorsNetworkDisableConnection:
                    Description = ControlPanelApplets.AdaptersNetworkDisableConnection;
                    break;
                case URMControlPanelConstant.cpladaptorsNetworkConnectionProperties:
                    Description = ControlPanelApplets.AdaptorsNetworkConnectionProperties;
                    break;
                case URMControlPanelConstant.cplFirewallSettingsControlPanel:
                    Description = ControlPanelApplets.FirewallSettingsControlPanel;
                    break;
                case URMControlPanelConstant.cplFirewallSettingsActionCenter:
                    Description = ControlPanelApplets.FirewallSettingsActionCenter;
                    OSType = "W72008W82012W102016";
                    break;
                case URMControlPanelConstant.cplProblemReporting:
                    Description = ControlPanelApplets.ProblemReporting;
                    OSType = "W72008W82012W102016";
                    break;
                case URMControlPanelConstant.cplAddRemoveProgramsChange:
                    Description = ControlPanelApplets.AddRemoveProgramsChange;
                    break;
                case URMControlPanelConstant.cplAddRemoveProgramsUninstallUpdate:
                    Description = ControlPanelApplets.AddRemoveProgramsUninstallUpdate;
                    break;
                case URMControlPanelConstant.cplWindowsDefender:
                    Description = ControlPanelApplets.WindowsDefender;
                    OSType = "W72008W82012W102016";
                    break;
                case URMControlPanelConstant.cplDefaultLocation:
                    Description = ControlPanelApplets.DefaultLocation;
                    OSType = "2008W7W82012";
                    break;
                case URMControlPanelConstant.cplAccessCenter:
                    Description = ControlPanelApplets.AccessCenter;
                    break;
                case URMControlPanelConstant.cplExplorer:
                    Description = ControlPanelApplets.Explorer;
                    break;
                case URMControlPanelConstant.cplExplorerCheckDisk:
                    Description = ControlPanelApplets.ExplorerCheckDisk;
                    break;
                case URMControlPanelConstant.cplExplorerEditGroupUser:
                    Description = ControlPanelApplets.ExplorerEditGroupUser;
                    break;
                case URMControlPanelConstant.cplExplorerPermissions:
                    Description = ControlPanelApplets.ExplorerPermissions;
                    break;
                case URMControlPanelConstant.cplExplorerQuota:
                    Description = ControlPanelApplets.ExplorerQuota;
                    break;
                case URMControlPanelConstant.cplExplorerAdvancedSharing:
                    Description = ControlPanelApplets.ExplorerAdvancedSharing;
                    break;
                case URMControlPanelConstant.cplIndexingOptionsAdvanced:
                    Description = ControlPanelApplets.IndexingOptionsAdvanced;
                    break;
                case URMControlPanelConstant.cplIndexingOptionsShowAllLocations:
                    Description = ControlPanelApplets.IndexingOptionsShowAllLocations;
                    break;
                case URMControlPanelConstant.cplIndexingOptionsPause:
                    Description = ControlPanelApplets.IndexingOptionsPause;
                    break;
                case URMControlPanelConstant.cplUserAccounts:
                    Description = ControlPanelApplets.UserAccounts;
                    break;
                case URMControlPanelConstant.cplUserAccountsManageUserAccounts:
                    Description = ControlPanelApplets.UserAccountsUserAccountControl;
                    break;
                case URMControlPanelConstant.cplUserAccountsUserAccountControl:
                    Description = ControlPanelApplets.UserAccountsManageUserAccounts;
                    break;
                // A value with no case, including a number cast by IsBuiltinComponent that matches
                // no member, gets a fixed English message and false, while AppletType and OSType
                // keep their defaults.
                default:
                    Description = "Unrecognized privilege constant";
                    returnStatus = false;
                    break;
            }
            return returnStatus;
        }

        /// <summary>
        /// Returns only the description and ignores the success flag, so an unmatched value yields
        /// the "Unrecognized privilege constant" text rather than an empty string or null.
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
        /// Recognizes strings of the form "&lt;name:number&gt;" and returns the number as an applet
        /// value. Returns false for null, empty or unbracketed input, input with no colon, or a
        /// number that fails to parse; in those cases enumApplet stays mmcComputerManagement, so
        /// callers must check the result before using it.
        /// </summary>
        public static bool IsBuiltinComponent(string strDBfilepath, out URMControlPanelConstant enumApplet)
        {
            bool boolReturn = false;
            // The out parameter must be assigned before any return; this value is only a
            // placeholder for the false paths.
            enumApplet = URMControlPanelConstant.mmcComputerManagement;
            if (string.IsNullOrEmpty(strDBfilepath))
            {
                return false;
            }
            // Parse errors, such as a non-numeric or out-of-range number, are swallowed by the
            // catch below, leaving the false result and the placeholder value.
            try
            {
                // Surrounding whitespace is dropped first, so " <x:3> " is still accepted.
                string tmpPath = strDBfilepath.Trim();
                if (tmpPath.EndsWith(">", StringComparison.Ordinal) && tmpPath.StartsWith("<", StringComparison.Ordinal))
                {
                    // Trim removes every leading and trailing angle bracket, so "<<x:3>>" becomes
                    // "x:3".
                    tmpPath = tmpPath.Trim(new char[] { '<', '>' });
                    // At most two parts come back, the text before the first colon and everything
                    // after it, so "x:3:4" yields "3:4", which then fails to parse and ends in the
                    // catch.
                    string[] partitions = tmpPath.Split(new char[] { ':' }, 2, StringSplitOptions.RemoveEmptyEntries);
                    if (partitions.Length == 2)
                    {
                        // Invariant number parsing keeps the result the same under any current
                        // culture; the default integer style also allows surrounding spaces and a
                        // leading sign, so "<x: 7 >" gives 7.
                        int port = int.Parse(partitions[1], System.Globalization.NumberFormatInfo.InvariantInfo);
                        // Numbers 22 through 26 all collapse to 11, so "<x:23>" yields value 11,
                        // while 21 and 27 pass through unchanged.
                        if (port > 21 && port < 27) port = 11;
                        // The cast does not check that the number is a defined member; an
                        // undefined number is still returned with true and reaches GetAppletData's
                        // default branch only later.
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
