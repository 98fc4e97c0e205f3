/*
 * Defines a fixed set of numbered control-panel and console entries, plus a helper that checks
 * membership and returns a member's name. Validation works on a pipe-delimited string of allowed
 * numbers rather than on the enum type itself, so a cast integer that no listed member carries is
 * rejected. The numbers 22 through 26 are not in that list.
 */
namespace Brisafen.AM
{
    using System;

    public enum URMControlPanelConstant
    {
        
        mmcComputerManagement = 0,
        
        cplAddHardware = 1,
        
        cplAddRemovePrograms = 2,
        
        cplAddPlugPlay = 3,
        
        cplAutomaticUpdatesSettings = 4,
        
        cplClock = 5,
        
        cplDesktopDPI = 6,
        
        cplDisplay = 7,
        
        cplInternetOptions = 8,
        
        cplPowerOptions = 9,
        
        cplRegional = 10,
        
        cplSystem = 11,
        
        cplFirewallSettings = 12,
        
        mmcFirewallAdvanced = 13,
        
        mmcDeviceManager = 14,
        
        mmcDiskManagement = 15,
        
        cplIndexingOptions = 16,
        
        cplWindowsFeatures = 17,
        
        mmcLocalSecurityPolicy = 18,
        
        mmcPerformanceMonitor = 19,
        
        cplLanguages = 20,
        
        mmcServices = 21,
        
        mmcDefrag = 27,
        
        cplBackupRestore = 28,
        
        cpliScsiInitiator = 29,
        
        cplOfflineFiles = 30,
        
        cpladaptors = 31,
        
        cplprinters = 32,
        
        mmcServerManager = 33,
        
        cplSystemConfig = 34,
        
        cplClearTypeText = 35,
        
        cplCalibrateColor = 36,
        
        mmcCompServices = 37,
        
        cplRecoveryDisc = 38,
        
        mmcCertManager = 39,
        
        cplDataSources = 40,
        
        cplRecoveryRestore = 41,
        
        mmcTasksSchedule = 42,
        
        mmcTrustedPlatform = 43,
        
        cplTroubleShoot = 44,
        
        cplBitLockerEnable = 45,
        
        mmcEventViewer = 46,
        
        cplEasyTransfer = 47,
    }

    public class URMControlPanelConstantHelpers
    {

        /// <summary>
        /// Each allowed number sits between two pipes, including a leading and a trailing pipe, so
        /// a lookup for one number cannot match part of a longer one. IsValid relies on this list
        /// staying in step with the enum members above.
        /// </summary>
        public static string AllowedValues = "|0|1|2|3|4|5|6|7|8|9|10|11|12|13|14|15|16|17|18|19|20|21|27|28|29|30|31|32|33|34|35|36|37|38|39|40|41|42|43|44|45|46|47|";

        /// <summary>
        /// Pairs each allowed number with its member name, in the same pipe-delimited layout as
        /// AllowedValues.
        /// </summary>
        public static string AllowedValuesDescription = "|0 (mmcComputerManagement)|1 (cplAddHardware)|2 (cplAddRemovePrograms)|3 (cplAddPlugPlay)|4 (cplAutomaticUpdatesSettings)|5 (cplClock)|6 (cplDesktopDPI)|7 (cplDisplay)|8 (cplInternetOptions)|9 (cplPowerOptions)|10 (cplRegional)|11 (cplSystem)|12 (cplFirewallSettings)|13 (mmcFirewallAdvanced)|14 (mmcDeviceManager)|15 (mmcDiskManagement)|16 (cplIndexingOptions)|17 (cplWindowsFeatures)|18 (mmcLocalSecurityPolicy)|19 (mmcPerformanceMonitor)|20 (cplLanguages)|21 (mmcServices)|27 (mmcDefrag)|28 (cplBackupRestore)|29 (cpliScsiInitiator)|30 (cplOfflineFiles)|31 (cpladaptors)|32 (cplprinters)|33 (mmcServerManager)|34 (cplSystemConfig)|35 (cplClearTypeText)|36 (cplCalibrateColor)|37 (mmcCompServices)|38 (cplRecoveryDisc)|39 (mmcCertManager)|40 (cplDataSources)|41 (cplRecoveryRestore)|42 (mmcTasksSchedule)|43 (mmcTrustedPlatform)|44 (cplTroubleShoot)|45 (cplBitLockerEnable)|46 (mmcEventViewer)|47 (cplEasyTransfer)|";

        /// <summary>
        /// Returns true only when the value's decimal number, wrapped in pipes, appears in
        /// AllowedValues. For example, 27 gives "|27|", which is found, while 22 gives "|22|",
        /// which is not. "|2|" does not match inside "|21|" because both pipes must line up.
        /// </summary>
        public static bool IsValid(URMControlPanelConstant theValue)
        {
            string token = "|" + Convert.ToString(((long)(theValue))) + "|";
            if ((URMControlPanelConstantHelpers.AllowedValues.IndexOf(token) == -1))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException for any value that IsValid rejects. Otherwise
        /// Convert.ToString on the enum returns the member name, so 5 yields "cplClock".
        /// </summary>
        public static string GetDescriptionOf(URMControlPanelConstant theValue)
        {
            if ((URMControlPanelConstantHelpers.IsValid(theValue) == false))
            {
                throw new System.ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no" +
                        " description. ");
            }
            return Convert.ToString(theValue);
        }
    }
}
