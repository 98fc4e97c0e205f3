using System;

namespace ValroTro.Aom.Transactions
{
    /// <summary>
    /// Wraps a record until it is committed or rolled back. After that every member throws, and
    /// Disposed reports true.
    /// </summary>
    public class Transaction : IDisposable
    {
        protected Record TransactionRecord;

        /// <summary>
        /// Creates a transaction for the specified transaction record
        /// </summary>
        /// <param name="record"></param>
        /// <exception cref="System.ArgumentNullException">
        /// record is null.
        /// </exception>
        internal Transaction(Record record)
            : base()
        {
            if (record == null)
                throw new ArgumentNullException("record");
            TransactionRecord = record;
        }

        ~Transaction()
        {
        }

        /// <summary>
        /// Description containing details of the transaction
        /// </summary>
        /// <exception cref="System.InvalidOperationException">
        /// Transaction has already been completed.
        /// </exception>
        public String Description
        {
            get
            {
                if (TransactionRecord == null)
                    throw new InvalidOperationException("The Transaction has already been subject to a Commit or Rollback. ");
                return TransactionRecord.Description;
            }
            set
            {
                if (TransactionRecord == null)
                    throw new InvalidOperationException("The Transaction has already been subject to a Commit or Rollback. ");
                TransactionRecord.Description = value;
            }
        }

        /// <summary>
        /// Commit verifies the transaction (see Manager.) and ends the
        /// transaction.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">
        /// Transaction has already been completed.
        /// </exception>
        public void Commit()
        {
            if (TransactionRecord == null)
                throw new InvalidOperationException("The Transaction has already been subject to a Commit or Rollback. ");

            // Commit and rollback act on the manager, not on this record. The reference is cleared
            // only after the manager call returns, so a throw leaves the transaction still open.
            TransactionRecord.TransactionManager.Commit();
            TransactionRecord = null;
        }

        /// <summary>
        /// Rollback rolls back all changes and removes all entries in the transaction.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">
        /// Transaction has already been completed.
        /// </exception>
        public void Rollback()
        {
            if (TransactionRecord == null)
                throw new InvalidOperationException("The Transaction has already been subject to a Commit or Rollback. ");
            TransactionRecord.TransactionManager.Rollback();
            TransactionRecord = null;
        }

        public bool Disposed
        {
            get
            {
                return (TransactionRecord == null);
            }
        }

        /// <summary>
        /// Disposing an open transaction rolls it back. Disposing after Commit or Rollback does
        /// nothing, so a using block undoes unfinished work.
        /// </summary>
        private void Dispose()
        {
            if (TransactionRecord != null)
            {
                TransactionRecord.TransactionManager.Rollback();
                TransactionRecord = null;
            }
        }

        #region IDisposable Members

        void IDisposable.Dispose()
        {
            Dispose();
        }

        #endregion
    }
}
