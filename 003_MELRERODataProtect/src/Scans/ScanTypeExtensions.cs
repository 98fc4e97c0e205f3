/*
 * Tells whether a scan type is NixPatch or WindowsPatch.
 */
namespace MELRERO.Data.Protect.Scans
{
	public static class ScanTypeExtensions
	{
		public static bool IsPatchScan( this ScanType scanType )
		{
			return scanType == ScanType.NixPatch || scanType == ScanType.WindowsPatch;
		}
	}
}
