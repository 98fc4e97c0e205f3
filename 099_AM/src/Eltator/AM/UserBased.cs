/*
 * Checks integer values of two enumerations against pipe-delimited lists of allowed codes, and
 * turns valid values into text. Each helper class keeps its own AllowedValues string. IsValid
 * searches that string for the delimited code, and GetDescriptionOf calls IsValid first, so both
 * methods follow whatever the public static string holds at call time.
 */
namespace Eltator.AM
{
	using System;
	using System.Xml.Serialization;
	using ValroTro.Aom;

	public class URMControlPanelConstantHelpers
	{
		public static bool IsValid(URMControlPanelConstant theValue)
		{
			string delimiter = "|";
			// Wrapping the number in delimiters on both sides makes the search match whole codes
			// only. Value 1 becomes "|1|", which is not found inside "|11|". Value 48 becomes
			// "|48|", which is absent, so IsValid returns false.
			string theString = delimiter + Convert.ToString((int)theValue) + delimiter;
			if (AllowedValues.IndexOf(theString) == -1)
				return false;
			return true;
		}
		public static string GetDescriptionOf(URMControlPanelConstant theValue)
		{
			if (!IsValid(theValue))
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			// The result is the enum's own ToString text, not the matching entry in
			// AllowedValuesDescription.
			return Convert.ToString(theValue);
		}

		/// <summary>
		/// The field is public, static and writable, so changing it at run time changes what
		/// IsValid accepts.
		/// </summary>
		public static string AllowedValues = "|0|1|2|3|4|5|6|7|8|9|10|11|12|13|14|15|16|17|18|19|20|21|22|23|24|25|26|27|28|29|30|31|32|33|34|35|36|37|38|39|40|41|42|43|44|45|46|47|";
		public static string AllowedValuesDescription = "|0 (mmcComputerManagement)|1 (cplAddHardware)|2 (cplAddRemovePrograms)|3 (cplAddPlugPlay)|4 (cplAutomaticUpdatesSettings)|5 (cplClock)|6 (cplDesktopDPI)|7 (cplDisplay)|8 (cplInternetOptions)|9 (cplPowerOptions)|10 (cplRegional)|11 (cplSystemPreVista)|12 (cplFirewallSettings)|13 (mmcFirewallAdvanced)|14 (mmcDeviceManager)|15 (mmcDiskManagement)|16 (cplIndexingOptions)|17 (cplWindowsFeatures)|18 (mmcLocalSecurityPolicy)|19 (mmcPerformanceMonitor)|20 (cplLanguages)|21 (mmcServices)|22 (cplSysPropAdvanced)|23 (cplSysPropCompName)|24 (cplSysPropPerf)|25 (cplSysPropRemote)|26 (cplSysPropProtection)|27 (mmcDefrag)|28 (cplBackupRestore)|29 (cpliScsiInitiator)|30 (cplOfflineFiles)|31 (cpladaptors)|32 (cplprinters)|33 (mmcServerManager)|34 (cplSystemConfig)|35 (cplClearTypeText)|36 (cplCalibrateColor)|37 (mmcCompServices)|38 (cplRecoveryDisc)|39 (mmcCertManager)|40 (cplDataSources)|41 (cplRecoveryRestore)|42 (mmcTasksSchedule)|43 (mmcTrustedPlatform)|44 (cplTroubleShoot)|45 (cplBitLockerEnable)|46 (mmcEventViewer)|47 (cplEasyTransfer)|";
	}
	public class URMGroupActionHelpers
	{
		public static bool IsValid(URMGroupAction theValue)
		{
			string delimiter = "|";
			// This uses the same whole-code match as the other helper, so only 0 and 1 pass.
			string theString = delimiter + Convert.ToString((int)theValue) + delimiter;
			if (AllowedValues.IndexOf(theString) == -1)
				return false;
			return true;
		}
		public static string GetDescriptionOf(URMGroupAction theValue)
		{
			if (!IsValid(theValue))
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			return Convert.ToString(theValue);
		}

		public static string AllowedValues = "|0|1|";
		public static string AllowedValuesDescription = "|0 (Add)|1 (Drop)|";
	}
}
