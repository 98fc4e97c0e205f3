using System;
using System.Transactions;

namespace MELRERO.Data
{
    /// <summary>
    /// Makes the transactions repositories run in. Unless told otherwise they are read committed
    /// (System.Transactions defaults to serializable, which deadlocks under the product's
    /// concurrent writers) with the default transaction timeout; scopes flow across awaits.
    /// </summary>
    public static class TransactionFactory
    {
        public static CommittableTransaction CreateCommittableTransaction()
        {
            return CreateCommittableTransaction(IsolationLevel.ReadCommitted);
        }

        public static CommittableTransaction CreateCommittableTransaction(IsolationLevel isolationLevel)
        {
            return CreateCommittableTransaction(isolationLevel, TransactionManager.DefaultTimeout);
        }

        public static CommittableTransaction CreateCommittableTransaction(IsolationLevel isolationLevel, TimeSpan timeout)
        {
            return new CommittableTransaction(new TransactionOptions { IsolationLevel = isolationLevel, Timeout = timeout });
        }

        public static TransactionScope CreateTransactionScope()
        {
            return CreateTransactionScope(IsolationLevel.ReadCommitted);
        }

        public static TransactionScope CreateTransactionScope(IsolationLevel isolationLevel)
        {
            return new TransactionScope(
                TransactionScopeOption.Required,
                new TransactionOptions { IsolationLevel = isolationLevel, Timeout = TransactionManager.DefaultTimeout },
                TransactionScopeAsyncFlowOption.Enabled);
        }
    }
}
