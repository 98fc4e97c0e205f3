namespace MELRERO.Data.DbAccessLayer.Exceptions
{
    /// <summary>
    /// The SQL Server error numbers the data access layer turns into its own exceptions.
    /// </summary>
    public static class SqlErrorNumbers
    {
        /// <summary>The command timed out (raised by the client).</summary>
        public const int Timeout = -2;

        /// <summary>A statement conflicted with a foreign key, check or reference constraint.</summary>
        public const int ConstraintConflict = 547;

        /// <summary>The transaction was chosen as a deadlock victim.</summary>
        public const int Deadlock = 1205;

        /// <summary>A row would duplicate a key of a unique index.</summary>
        public const int UniqueIndexViolation = 2601;

        /// <summary>A row would violate a unique or primary key constraint.</summary>
        public const int UniqueConstraintViolation = 2627;

        /// <summary>"The statement has been terminated": follows the error that ended it.</summary>
        public const int StatementTerminated = 3621;
    }
}
