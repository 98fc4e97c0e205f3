using ValroTro.Aom.BranchManagement;

namespace ValroTro.Aom.Transactions
{
    /// <summary>
    /// The type of reference resolver to be used to decide which objects a referece can reference.
    /// </summary>
    public enum ReferenceResolverType
    {
        None,
        Collection
    }

    /// <summary>
    /// None is 0, so a default Severity is below Warning.
    /// </summary>
    public enum Severity
    {
        None,
        Warning,
        Fatal
    }

    //The state of an object that is involved in a transaction.
    public enum OperationalState
    {
        None,

        Initializing,
        Initializing_Validation,
        Ready,

        PreCommitting,
        Committing,
        Committed,

        RollingBack,
        InternalRollingBack,
        RolledBack,

        Redoing,
        /// <summary>
        /// Implicit numbering would give 11 and 12 here. The explicit 11 and 12 keep InternalRedoing
        /// and Redone distinct from InternalRollingBack and RolledBack, so casts and switches can tell
        /// these pairs apart.
        /// </summary>
        InternalRedoing = 11,
        Redone = 12,

        /// <summary>
        /// Pinned at 13, so the checks and validation states take 13 to 16, following Redone at 12.
        /// </summary>
        PerformingBusinessLogicChecks = 13,
        PerformedBusinessLogicChecks,
        Validated,
        CallingInternalValidated,
    }
}
