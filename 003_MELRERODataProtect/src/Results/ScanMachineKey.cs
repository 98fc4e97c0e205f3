/*
 * Identifies one reported machine within one scan by scan id, machine name and domain, with names
 * compared ordinally and ignoring case. ScanMachine.BulkMergeAsync keys its dictionary by this,
 * then rebuilds the key from each returned database row to find the matching ScanMachine.
 */
namespace MELRERO.Data.Protect.Results {
    using System;

    internal sealed class ScanMachineKey : IEquatable<ScanMachineKey> {
        private readonly string _domain;
        private readonly string _machineName;
        private readonly int _scanId;
        
        internal ScanMachineKey(int scanId, string machineName, string domain) {
            this._scanId = scanId;
            this._machineName = machineName;
            this._domain = domain;
        }
        
        public override bool Equals(object obj) {
            return Equals(obj as ScanMachineKey);
        }

        public override int GetHashCode() {
            unchecked {
                // The names are hashed with the same case-insensitive comparer that Equals uses,
                // so "HOST" and "host" give equal hashes.
                var result = this._scanId.GetHashCode() ^ StringComparer.OrdinalIgnoreCase.GetHashCode(this._machineName);
                
                // A null domain leaves the hash unchanged, which stays consistent with Equals
                // treating two null domains as equal.
                if (this._domain != null)
                    result ^= StringComparer.OrdinalIgnoreCase.GetHashCode(this._domain);

                return result;
            }
        }

        public bool Equals(ScanMachineKey other) {
            if ((object)other == null)
                return false;

            if (this._scanId != other._scanId)
                return false;

            if (!string.Equals(this._machineName, other._machineName, StringComparison.OrdinalIgnoreCase))
                return false;

            return string.Equals(this._domain, other._domain, StringComparison.OrdinalIgnoreCase);
        }
    }
}
