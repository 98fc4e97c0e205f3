/*
 * Presents an ad hoc PowerShell script as a summary and scanner input, holding only a display name
 * and a flag for whether the script runs on the console only.
 */
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Scans;
namespace MELRERO.UI.Controllers.CalmeRios
{
    public sealed class AdHocScriptSummary : ISummary, IScannerInput
    {
        private readonly string _displayName;
        private readonly bool _isConsoleOnlyScript;

        public AdHocScriptSummary(string displayName, bool isConsoleOnlyScript)
        {
            _displayName = displayName;
            _isConsoleOnlyScript = isConsoleOnlyScript;
        }

        public bool IsConsoleOnlyScript => _isConsoleOnlyScript;

        /// <summary>
        /// UniqueId and Id both use the default per-instance hash code, so identity follows the
        /// object and not its name.
        /// </summary>
        public int UniqueId => GetHashCode();

        public string Name => _displayName;

        public int Id => GetHashCode();

        public SummaryType SummaryType => SummaryType.PowerShellScript;

        public string Creator => string.Empty;
    }
}
