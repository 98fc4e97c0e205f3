using System;

using MELRERO.Core;
using MELRERO.Core.Security.Cryptography;

namespace MELRERO.CA
{
    /// <summary>
    /// Represents the status of a Security Controls Console Certificate.
    /// </summary>
    public sealed class ConsoleCertificateStatus
    {
        /// <summary>
        /// Both values are fixed at construction; the internal constructor means only this assembly
        /// can produce a status.
        /// </summary>
        private readonly TimeSpan _expiresIn;
        private readonly ConsoleCertificateStates _states;

        internal ConsoleCertificateStatus(TimeSpan expiresIn, ConsoleCertificateStates states)
        {
            _expiresIn = expiresIn;
            // States is a flags value, so one status can carry several conditions at once, such as
            // ExpirationImminent with InvalidHashAlgorithm.
            _states = states;
        }

        /// <summary>
        /// Gets the time frame within which the certificate will remain valid.
        /// </summary>
        public TimeSpan ExpiresIn
        {
            get { return _expiresIn; }
        }

        /// <summary>
        /// Gets the state of the certificate.
        /// </summary>
        public ConsoleCertificateStates States
        {
            get { return _states; }
        }
    }
}
