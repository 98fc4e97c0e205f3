/*
 * Represents a CalmeRio operation as a script-type summary and scanner input, holding a display
 * name plus a run state that callers attach after construction through SetRunState.
 */
using MELRERO.Core;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Scans;
using MELRERO.UI.Controllers.Scheduling;

namespace MELRERO.UI.Controllers.CalmeRios
{
    public sealed class CalmeRioOperationStub : ISummary, IScannerInput
    {
        private readonly string _displayName;
        /// <summary>
        /// Stays null until SetRunState is called, so State returns null before then.
        /// </summary>
        private CalmeRioRunState _state;

        public CalmeRioOperationStub(string displayName)
        {
            _displayName = displayName;
        }

        internal CalmeRioRunState State => _state;

        public void SetRunState(CalmeRioRunState state)
        {
            Argument.NotNull(state, nameof(state));
            _state = state;
        }

        public int UniqueId => GetHashCode();

        public string Name => _displayName;

        public int Id => GetHashCode();

        public SummaryType SummaryType => SummaryType.PowerShellScript;

        public string Creator => string.Empty;
    }
}
