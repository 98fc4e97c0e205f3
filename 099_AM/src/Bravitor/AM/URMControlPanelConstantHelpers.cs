/*
 * Checks whether a URMControlPanelConstant value is in a fixed list of allowed integers and
 * returns its text form. IsValid searches AllowedValues for the value wrapped in pipes.
 * GetDescriptionOf calls IsValid first and throws ArgumentOutOfRangeException for values outside
 * the list.
 */
using System;

namespace Bravitor.AM
{
	public class URMControlPanelConstantHelpers
	{
		
		public static bool IsValid(URMControlPanelConstant theValue)
		{
			String tempchk;
			// The pipes on both sides make the match exact. For example, 5 becomes "|5|", which is
			// found, whereas the bare text "5" would also match inside "|15|". The list skips 22
			// through 26, so 24 gives "|24|", which is absent, and IsValid returns false.
			tempchk = "|" + Convert.ToString((int)theValue) + "|";
			if(URMControlPanelConstantHelpers.AllowedValues.IndexOf(tempchk) == -1)
			{
				return false;
			}
			return true;
		}
    
		
		public static String GetDescriptionOf(URMControlPanelConstant theValue)
		{
			if(!(URMControlPanelConstantHelpers.IsValid(theValue)))
			{
				throw new System.ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			}

			// The returned text is the value's own string form, not the entry in
			// AllowedValuesDescription.
			return Convert.ToString(theValue);
		}

		/// <summary>
		/// Every number here is enclosed by pipes, and IsValid depends on that delimiter on both
		/// sides of each entry.
		/// </summary>
		public static String AllowedValues= "|0|1|2|3|4|5|6|7|8|9|10|11|12|13|14|15|16|17|18|19|20|21|27|28|29|30|31|32|33|34|35|36|37|38|39|40|41|42|43|44|45|46|47|48|49|50|51|52|53|54|55|56|57|58|59|60|61|62|63|64|65|66|67|68|69|70|71|72|73|74|";
		public static String AllowedValuesDescription= "|0 (mmcComputerManagement)|1 (cplAddHardware)|2 (cplAddRemovePrograms)|3 (cplAddPlugPlay)|4 (cplAutomaticUpdatesSettings)|5 (cplClock)|6 (cplDesktopDPI)|7 (cplDisplay)|8 (cplInternetOptions)|9 (cplPowerOptions)|10 (cplRegional)|11 (cplSystem)|12 (cplFirewallSettings)|13 (mmcFirewallAdvanced)|14 (mmcDeviceManager)|15 (mmcDiskManagement)|16 (cplIndexingOptions)|17 (cplWindowsFeatures)|18 (mmcLocalSecurityPolicy)|19 (mmcPerformanceMonitor)|20 (cplLanguages)|21 (mmcServices)|27 (mmcDefrag)|28 (cplBackupRestore)|29 (cpliScsiInitiator)|30 (cplOfflineFiles)|31 (cpladaptors)|32 (cplprinters)|33 (mmcServerManager)|34 (cplSystemConfig)|35 (cplClearTypeText)|36 (cplCalibrateColor)|37 (mmcCompServices)|38 (cplRecoveryDisc)|39 (mmcCertManager)|40 (cplDataSources)|41 (cplRecoveryRestore)|42 (mmcTasksSchedule)|43 (mmcTrustedPlatform)|44 (cplTroubleShoot)|45 (cplBitLockerEnable)|46 (mmcEventViewer)|47 (cplEasyTransfer)|48 (cpladaptorsAdvancedSharing)|49 (cpladaptorsWirelessProfile)|50 (cpladaptorsWirelessPropertiesChars)|51 (cpladaptorsWirelessPropertiesCopyUSB)|52 (cpladaptorsNetworkConnectionProperties)|53 (cpladaptorsNetworkDisableConnection)|54 (cplFirewallSettingsControlPanel)|55 (cplFirewallSettingsActionCenter)|56 (cplProblemReporting)|57 (cplAddRemoveProgramsChange)|58 (cplAddRemoveProgramsUninstallUpdate)|59 (cplWindowsDefender)|60 (cplDefaultLocation)|61 (cplAccessCenter)|62 (cplExplorer)|63 (cplExplorerCheckDisk)|64 (cplExplorerEditGroupUser)|65 (cplExplorerPermissions)|66 (cplExplorerQuota)|67 (cplExplorerAdvancedSharing)|68 (cplIndexingOptionsAdvanced)|69 (cplIndexingOptionsShowAllLocations)|70 (cplIndexingOptionsPause)|71 (cplMediaSharing)|72 (cplUserAccounts)|73 (cplUserAccountsUserAccountControl)|74 (cplUserAccountsManageUserAccounts)|";
	}
}
