using System;

namespace MELRERO.AgentManagement.v30.Models
{
    /// <summary>
    /// Console details plus seat counts and a certificate chain, sent when a console registers.
    /// </summary>
    public sealed class CloudSynchronizationConsoleInfo
    {
        #region Fields

        private int _assetSeats;
        private byte[] _certificateChain;
        private ConsoleInfo _console;
        private int _patchSeats;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets the asset seats.
        /// </summary>
        /// <value>The asset seats.</value>
        public int AssetSeats
        {
            // Seat counts are plain ints with no range check, so negative values are accepted.
            get { return _assetSeats; }

            set { _assetSeats = value; }
        }

        /// <summary>
        /// Gets or sets the certificate chain.
        /// </summary>
        /// <value>The certificate chain.</value>
        public byte[] CertificateChain
        {
            // Raw bytes; the array reference is kept, not copied.
            get { return _certificateChain; }

            set { _certificateChain = value; }
        }

        /// <summary>
        /// Gets or sets the console.
        /// </summary>
        /// <value>The console.</value>
        public ConsoleInfo Console
        {
            get { return _console; }

            set { _console = value; }
        }

        /// <summary>
        /// Gets or sets the patch seats.
        /// </summary>
        /// <value>The patch seats.</value>
        public int PatchSeats
        {
            get { return _patchSeats; }

            set { _patchSeats = value; }
        }

        #endregion Properties
    }
}
