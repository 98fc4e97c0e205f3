/*
 * Links one import audit to one scan machine and marks whether that pairing is a duplicate.
 * Building one also writes the machine into the audit, so the latest AssociatedResult built for an
 * audit decides which machine that audit is saved against. Equality and hashing combine the
 * audit's document id with the machine's own equality, so a set holds one entry per document and
 * machine pair.
 */
using System;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Protect.Properties;
using MELRERO.Data.Services;
using MELRERO.Data.Services.Machines.DbAccess;

namespace MELRERO.Data.Protect.Results
{
    public sealed class AssociatedResult : IEquatable<AssociatedResult>
    {
        private readonly ImportAudit _importAudit;
        private readonly bool _isDuplicate;
        private readonly ScanMachine _scanMachine;

        internal AssociatedResult(ImportAudit importAudit, ScanMachine scanMachine, bool isDuplicate)
        {
            _importAudit = importAudit;
            _scanMachine = scanMachine;
            _isDuplicate = isDuplicate;
            // This side effect is how duplicate copies and re-parented results move an audit onto
            // a different machine.
            _importAudit.AssociateScanMachine(scanMachine);
        }

        public ImportAudit ImportAudit => _importAudit;

        internal bool IsDuplicate => _isDuplicate;

        public ScanMachine ScanMachine => _scanMachine;

        public override bool Equals(object obj)
        {
            return Equals(obj as AssociatedResult);
        }

        public override int GetHashCode()
        {
            return _importAudit.DocumentId.GetHashCode() ^ _scanMachine.GetHashCode();
        }

        public bool Equals(AssociatedResult other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            return _importAudit.DocumentId == other._importAudit.DocumentId &&
                   _scanMachine.Equals(other._scanMachine);
        }

        internal AssociatedResult CreateDuplicateAssociatedResult()
        {
            // The copy is a fresh machine instance, and the same audit is re-associated with it
            // and flagged as a duplicate.
            ScanMachine scanMachine = _scanMachine.Copy();
            return new AssociatedResult(_importAudit, scanMachine, true);
        }
    }
}
