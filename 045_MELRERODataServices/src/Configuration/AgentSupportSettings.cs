namespace MELRERO.Data.Services.Configuration
{
    using System;
    using MELRERO.Core;

    /// <summary>
    /// Represents the configuration settings for Agent Support.
    /// </summary>
    public sealed class AgentSupportSettings
    {
        /// <summary>
        /// The default is read once when the type initialises, so every new instance starts at that
        /// moment, not at its own construction time.
        /// </summary>
        private DateTime _checkInServiceExpiration = DefaultCheckInServiceExpiration;
        
        private bool _passphraseEnabled;
        /// <summary>
        /// Never null: the setter swaps null for an empty array, so readers can check Length
        /// without a null test.
        /// </summary>
        private byte[] _passphraseHash = Array.Empty<byte>();

        /// <summary>
        /// Gets or sets a value specifying when users can check-in their Agents.
        /// </summary>
        public DateTime CheckInServiceExpiration
        {
            get { return _checkInServiceExpiration; }
            set { _checkInServiceExpiration = value; }
        }

        /// <summary>
        /// Determines if the Passphrase is being used, meaning the Agent Users will be prompted for it when starting.
        /// </summary>
        public bool PassphraseEnabled
        {
            get { return _passphraseEnabled; }
            set { _passphraseEnabled = value; }
        }

        /// <summary>
        /// The Passphrase that is used to encode the Agent Download.
        /// </summary>
        public byte[] PassphraseHash
        {
            get { return _passphraseHash; }
            // Passing null clears the hash to an empty array instead of storing null.
            set { _passphraseHash = value ?? Array.Empty<byte>(); }
        }

        /// <summary>
        /// Represents the default check-in service expiration.
        /// </summary>
        public static readonly DateTime DefaultCheckInServiceExpiration = DateTime.UtcNow;
    }
}
