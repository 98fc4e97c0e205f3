namespace MELRERO.Backup.Protect
{
    using MELRERO.Core;

    /// <summary>
    /// Represents the backup operation settings.
    /// </summary>
    public sealed class BackupSettings
    {
        /// <summary>
        /// Immutable once built; filePath and password must be non-null and non-empty.
        /// </summary>
        private readonly BackupEntities _backupEntities;
        private readonly string _filePath;
        /// <summary>
        /// The password is kept as a plain string for the life of this object and is used to derive
        /// the package key.
        /// </summary>
        private readonly string _password;

        /// <summary>
        /// Initializes a new instance of the <see cref="BackupSettings" /> class.
        /// </summary>
        /// <param name="backupEntities">A value indicating every backup settings to be exported.</param>
        /// <param name="filePath">The backup file path.</param>
        /// <param name="password">The backup password.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="filePath"/> is <see langword="null"/>.
        /// <para>-Or-</para>
        /// <paramref name="password"/> is <see langword="null"/>.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="filePath"/> is <see cref="string.Empty"/>.
        /// <para>-Or-</para>
        /// <paramref name="password"/> is <see cref="string.Empty"/>.
        /// </exception>
        public BackupSettings(
            BackupEntities backupEntities,
            string filePath,
            string password)
        {
            Argument.NotNullOrEmpty(filePath, nameof(filePath));
            // An empty password is rejected, so key derivation always gets at least one character.
            Argument.NotNullOrEmpty(password, nameof(password));

            _backupEntities = backupEntities;
            _filePath = filePath;
            _password = password;
        }

        /// <summary>
        /// Gets a value indicating every backup settings to be exported.
        /// </summary>
        public BackupEntities BackupEntities => _backupEntities;

        /// <summary>
        /// Gets the backup file path.
        /// </summary>
        public string FilePath => _filePath;

        /// <summary>
        /// Gets the backup file password.
        /// </summary>
        public string Password => _password;
    }
}
