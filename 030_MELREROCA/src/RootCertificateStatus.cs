using System;

namespace MELRERO.CA
{
    /// <summary>
    /// Represents the status of a Root Authority certificate.
    /// </summary>
    public sealed class RootCertificateStatus
    {
        /// <summary>
        /// Both values are fixed at construction; only this assembly can create a status.
        /// </summary>
        private readonly TimeSpan _expiresIn;
        private readonly RootCertificateStates _states;

        internal RootCertificateStatus(TimeSpan expiresIn, RootCertificateStates states)
        {
            _expiresIn = expiresIn;
            // States is a flags value and may combine several root certificate conditions.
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
        public RootCertificateStates States
        {
            get { return _states; }
        }
    }
}
