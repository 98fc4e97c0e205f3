/*
 * Represents a PowerShell template operation whose script name and identifiers come from a run
 * state attached after construction through SetRunState.
 */
using MELRERO.Core;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Scans;
using MELRERO.UI.Controllers.Scheduling;

namespace MELRERO.UI.Controllers.CalmeRios
{
    public sealed class CalmeRioTemplateOperationStub : ISummary, IScannerInput
    {
        private readonly string _displayName;
        private CalmeRioRunState _state;

        public CalmeRioTemplateOperationStub(string displayName)
        {
            _displayName = displayName;
        }

        /// <summary>
        /// Reads _state with no null check, so set the run state before reading this, unlike Id,
        /// which has a fallback.
        /// </summary>
        public string ScriptName => _state.ScriptName;

        public CalmeRioRunState State => _state;

        public void SetRunState(CalmeRioRunState state)
        {
            Argument.NotNull(state, nameof(state));
            _state = state;
        }

        public int UniqueId => Id;

        public string Name => _displayName;

        /// <summary>
        /// With a state whose TemplateId is 42, Id and UniqueId are both 42; before SetRunState
        /// both are the object's hash code.
        /// </summary>
        public int Id => _state?.TemplateId ?? GetHashCode();

        public SummaryType SummaryType => SummaryType.PowerShellTemplate;

        public string Creator => string.Empty;
    }
}
