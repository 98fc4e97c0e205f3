using System;

namespace MELRERO.Licensing.Protect
{
    /// <summary>
    ///     Represents an activation key with relevant metadata.
    /// </summary>
    public sealed class ActivationKeyInfo
    {
        private readonly string _activationKey;
        private readonly Common.ErrorNumber _error;
        private readonly DateTime _expiresOn;
        private readonly int _seatCount;

        /// <summary>
        /// A key state with no properties maps to DateTime.MinValue and zero seats, the same values
        /// Deserialize uses for a record with blank seat or expiry fields, so IsExpired treats it
        /// as never expiring.
        /// </summary>
        internal ActivationKeyInfo(Common.ActivationKeyState activationKey)
            : this(activationKey.ActivationKey, activationKey.Properties?.ExpiresOn ?? DateTime.MinValue, activationKey.Properties?.SeatCount ?? 0,
                   activationKey.ErrorState)
        {
        }

        /// <summary>
        /// No argument is validated, so a null key string is stored as given.
        /// </summary>
        internal ActivationKeyInfo(string activationKey, DateTime expiresOn, int seatCount, Common.ErrorNumber error)
        {
            _activationKey = activationKey;
            _error = error;
            _expiresOn = expiresOn;
            _seatCount = seatCount;
        }

        /// <summary>
        ///     Gets the activation key.
        /// </summary>
        public string ActivationKey => _activationKey;

        /// <summary>
        ///     Gets an error that occurred when the key was activated or reactivated.
        /// </summary>
        public Common.ErrorNumber Error => _error;

        /// <summary>
        ///     Gets the date and time this key expires.
        /// </summary>
        /// <value>
        ///     If the activation key has no expiration, <see cref="DateTime.MinValue" />.
        /// </value>
        public DateTime ExpiresOn => _expiresOn;

        /// <summary>
        ///     Gets a value indicating whether the key has expired.
        /// </summary>
        public bool IsExpired => _expiresOn != DateTime.MinValue && _expiresOn <= DateTime.UtcNow;

        /// <summary>
        ///     Gets the number of seats activated by this key.
        /// </summary>
        public int SeatCount => _seatCount;
    }
}
