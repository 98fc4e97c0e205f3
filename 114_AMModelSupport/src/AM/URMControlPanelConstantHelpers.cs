/*
 * Checks whether a URMControlPanelConstant value is one of a fixed set of numbers, and gives that
 * value's name. IsValid turns the value into its Int64 number wrapped in pipes and searches the
 * pipe-separated AllowedValues list for it. GetDescriptionOf calls IsValid first and returns the
 * enum's own text form only for a listed value. Both lists are public static strings, so changing
 * either one changes what the methods accept.
 */
using System;
using System.Xml.Serialization;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom;
using ValroTro.Aom.Events;


namespace AM
	{
// ====================================================================================================
#region Helpers for URMControlPanelConstant
	public class URMControlPanelConstantHelpers
	{
		/// <summary>
		/// Each number sits between pipes, with a pipe at both ends, so a search for "|1|" cannot
		/// match inside "|10|". The numbers 3, 22 to 26 and 71 are missing, so those values fail
		/// IsValid.
		/// </summary>
		public static string AllowedValues = "|0|1|2|4|5|6|7|8|9|10|11|12|13|14|15|16|17|18|19|20|21|27|28|29|30|31|32|33|34|35|36|37|38|39|40|41|42|43|44|45|46|47|48|49|50|51|52|53|54|55|56|57|58|59|60|61|62|63|64|65|66|67|68|69|70|72|73|74|";
		public static string AllowedValuesDescription = "|0 (mmcComputerManagement)|1 (cplAddHardware)|2 (cplAddRemovePrograms)|4 (cplAutomaticUpdatesSettings)|5 (cplClock)|6 (cplDesktopDPI)|7 (cplDisplay)|8 (cplInternetOptions)|9 (cplPowerOptions)|10 (cplRegional)|11 (cplSystem)|12 (cplFirewallSettings)|13 (mmcFirewallAdvanced)|14 (mmcDeviceManager)|15 (mmcDiskManagement)|16 (cplIndexingOptions)|17 (cplWindowsFeatures)|18 (mmcLocalSecurityPolicy)|19 (mmcPerformanceMonitor)|20 (cplLanguages)|21 (mmcServices)|27 (mmcDefrag)|28 (cplBackupRestore)|29 (cpliScsiInitiator)|30 (cplOfflineFiles)|31 (cpladaptors)|32 (cplprinters)|33 (mmcServerManager)|34 (cplSystemConfig)|35 (cplClearTypeText)|36 (cplCalibrateColor)|37 (mmcCompServices)|38 (cplRecoveryDisc)|39 (mmcCertManager)|40 (cplDataSources)|41 (cplRecoveryRestore)|42 (mmcTasksSchedule)|43 (mmcTrustedPlatform)|44 (cplTroubleShoot)|45 (cplBitLockerEnable)|46 (mmcEventViewer)|47 (cplEasyTransfer)|48 (cpladaptorsAdvancedSharing)|49 (cpladaptorsWirelessProfile)|50 (cpladaptorsWirelessPropertiesChars)|51 (cpladaptorsWirelessPropertiesCopyUSB)|52 (cpladaptorsNetworkConnectionProperties)|53 (cpladaptorsNetworkDisableConnection)|54 (cplFirewallSettingsControlPanel)|55 (cplFirewallSettingsActionCenter)|56 (cplProblemReporting)|57 (cplAddRemoveProgramsChange)|58 (cplAddRemoveProgramsUninstallUpdate)|59 (cplWindowsDefender)|60 (cplDefaultLocation)|61 (cplAccessCenter)|62 (cplExplorer)|63 (cplExplorerCheckDisk)|64 (cplExplorerEditGroupUser)|65 (cplExplorerPermissions)|66 (cplExplorerQuota)|67 (cplExplorerAdvancedSharing)|68 (cplIndexingOptionsAdvanced)|69 (cplIndexingOptionsShowAllLocations)|70 (cplIndexingOptionsPause)|72 (cplUserAccounts)|73 (cplUserAccountsUserAccountControl)|74 (cplUserAccountsManageUserAccounts)|";
		public static bool IsValid(URMControlPanelConstant theValue)
		{
			// For a value of 5 this builds "|5|"; the Int64 cast makes the text the number rather
			// than the member name.
			String s = "|" + Convert.ToString((Int64)theValue) + "|";
			if (URMControlPanelConstantHelpers.AllowedValues.IndexOf(s) == -1)
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// The result comes from Convert.ToString on the boxed enum, which gives the member name,
		/// not the text held in AllowedValuesDescription.
		/// </summary>
		public static String GetDescriptionOf(URMControlPanelConstant theValue)
		{
			if (!URMControlPanelConstantHelpers.IsValid(theValue))
			{
				// An unlisted value, such as 3, throws here instead of returning a name.
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			}
			return Convert.ToString((object)theValue);
		}
	}
#endregion
	}
