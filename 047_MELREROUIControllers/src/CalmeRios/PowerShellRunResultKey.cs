/*
 * Identifies a PowerShell result row by its pair of run id and result id. Equality compares both
 * values, so the key works in sets and dictionaries.
 */
using System;
using System.Diagnostics;
namespace MELRERO.UI.Controllers.CalmeRios
{
    [DebuggerDisplay("RunId = {_runId}, ResultId = {_resultId}")]
    public sealed class PowerShellRunResultKey : IEquatable<PowerShellRunResultKey>
    {
        private readonly int _resultId;
        private readonly int _runId;

        internal PowerShellRunResultKey(int runId, int resultId)
        {
            _runId = runId;
            _resultId = resultId;
        }

        public override bool Equals(object obj) => Equals(obj as PowerShellRunResultKey);

        /// <summary>
        /// XOR of both ids: (3, 5) and (5, 3) both hash to 6, yet Equals still tells them apart.
        /// </summary>
        public override int GetHashCode() =>
            _runId.GetHashCode() ^ _resultId.GetHashCode();

        public bool Equals(PowerShellRunResultKey other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other is null)
            {
                return false;
            }

            return _runId == other._runId && _resultId == other._resultId;
        }
    }
}
