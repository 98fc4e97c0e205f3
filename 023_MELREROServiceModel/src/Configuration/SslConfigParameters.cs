using System;
using System.Runtime.InteropServices;

namespace MELRERO.ServiceModel.Configuration
{
    /// <summary>
    /// Specifies constants that define a set of flags used to configure an SSL binding.
    /// </summary>
    [Flags()]
    public enum SslConfigOptions
    {
        /// <summary>
        /// No options set.
        /// </summary>
        None = 0,

        /// <summary>
        /// The HTTP API performs SNI parsing.
        /// </summary>
        HttpServiceConfigSslUseDSMapper = (int)NativeMethods.SslConfigFlag.UseDSMapper,

        /// <summary>
        /// Negotiate a client certificate.
        /// </summary>
        HttpServiceConfigSslNegotiateClientCert = (int)NativeMethods.SslConfigFlag.NegotiateClientCertificates,

        /// <summary>
        /// Do not route TLS connections to raw IIS ISAPI filters.
        /// </summary>
        HttpServiceConfigSslNoRawFilter = (int)NativeMethods.SslConfigFlag.DoNotRouteToRawIsapiFilters
    }

    /// <summary>
    /// Specifies certificate check options for an SSL configuration.
    /// </summary>
    public enum CertCheckMode
    {
        /// <summary>
        /// Perform a revocation check when the certificate for this IP:port is used.
        /// </summary>
        ClientRevocationCheck = (int)NativeMethods.ClientCertCheckMode.ClientRevocationCheck,
        
        /// <summary>
        /// Do not perform a revocation check.
        /// </summary>
        NoClientRevocationCheck = (int)NativeMethods.ClientCertCheckMode.NoClientRevocationCheck,

        /// <summary>
        /// Perform only cached certificate revocation checks.
        /// </summary>
        OnlyCachedRevocation = (int)NativeMethods.ClientCertCheckMode.OnlyCachedRevocation,

        /// <summary>
        /// The revocation check is valid for the duration of the lifetime of the server request after the client certificate is validated.
        /// </summary>
        UseDefaultRevocationFreshnessTime = (int)NativeMethods.ClientCertCheckMode.UseDefaultRevocationFreshnessTime,
        
        /// <summary>
        /// No certificate checks are performed.
        /// </summary>
        NoChecks = (int)NativeMethods.ClientCertCheckMode.NoChecks
    }

    /// <summary>
    /// Represents SSL parameters for a native SSL configuration.
    /// </summary>
    public sealed class SslConfigParameters
    {
        #region Private Fields
        /// <summary>
        /// A default-constructed instance leaves every field at its default: the strings and the
        /// hash are null, and the numbers are zero.
        /// </summary>
        private System.Guid _appId;
        private System.String _certificateStoreName;
        private CertCheckMode _defaultCheckMode;
        private int _defaultRevocationFreshnessTime;
        private int _defaultRevocationUrlRetrievalTimeout;
        private System.String _defaultSslCtlIdentifier;
        private System.String _defaultSslCtlStoreName;
        private SslConfigOptions _flags;
        private byte[] _sslHash;

        #endregion

        #region Public Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SslConfigParameters"/> class.
        /// </summary>
        public SslConfigParameters()
        {
        }
        #endregion

        #region Internal Constructors
        /// <summary>
        /// Copies a native parameter block into managed fields. The hash bytes are copied, so this
        /// object does not depend on the native buffer once construction returns.
        /// </summary>
        internal SslConfigParameters(NativeMethods.HTTP_SERVICE_CONFIG_SSL_PARAM parameterStruct)
        {
            this._appId = parameterStruct.AppId;
            this._certificateStoreName = parameterStruct.pSslCertStoreName;
            // A native check mode that matches none of these cases leaves _defaultCheckMode at its
            // default of zero, which is ClientRevocationCheck.
            switch (parameterStruct.CertCheckMode)
            {
                case NativeMethods.ClientCertCheckMode.ClientRevocationCheck:
                    this._defaultCheckMode = CertCheckMode.ClientRevocationCheck;
                    break;
                case NativeMethods.ClientCertCheckMode.NoChecks:
                    this._defaultCheckMode = CertCheckMode.NoChecks;
                    break;
                case NativeMethods.ClientCertCheckMode.NoClientRevocationCheck:
                    this._defaultCheckMode = CertCheckMode.NoClientRevocationCheck;
                    break;
                case NativeMethods.ClientCertCheckMode.OnlyCachedRevocation:
                    this._defaultCheckMode = CertCheckMode.OnlyCachedRevocation;
                    break;
                case NativeMethods.ClientCertCheckMode.UseDefaultRevocationFreshnessTime:
                    this._defaultCheckMode = CertCheckMode.UseDefaultRevocationFreshnessTime;
                    break;
            }
            // Values at or above 2^31 become negative after this cast.
            this._defaultRevocationFreshnessTime = (int)parameterStruct.RevocationFreshnessTime;
            this._defaultRevocationUrlRetrievalTimeout = (int)parameterStruct.RevocationUrlRetrievalTimeout;
            this._defaultSslCtlIdentifier = parameterStruct.pSslCtlIdentifier;
            this._defaultSslCtlStoreName = parameterStruct.pSslCtlStoreName;
            this._flags = (SslConfigOptions)parameterStruct.Flags;
            // A zero length gives an empty array rather than null, so a binding read back and set
            // again always has a hash buffer allocated for it.
            this._sslHash = new byte[(int)parameterStruct.SslHashLength];
            Marshal.Copy(parameterStruct.pSslHash, this._sslHash, 0, this._sslHash.Length);

        }
        #endregion
        #region Public Properties

        public System.Guid AppId
        {
            get { return _appId; }
            set { _appId = value; }
        }
        public String CertificateStoreName
        {
            get { return _certificateStoreName; }
            set { _certificateStoreName = value; }
        }
        public CertCheckMode DefaultCheckMode
        {
            get { return _defaultCheckMode; }
            set { _defaultCheckMode = value; }
        }
        public int DefaultRevocationFreshnessTime
        {
            get { return _defaultRevocationFreshnessTime; }
            set { _defaultRevocationFreshnessTime = value; }
        }
        public int DefaultRevocationUrlRetrievalTimeout
        {
            get { return _defaultRevocationUrlRetrievalTimeout; }
            set { _defaultRevocationUrlRetrievalTimeout = value; }
        }
        public String DefaultSslCtlIdentifier
        {
            get { return _defaultSslCtlIdentifier; }
            set { _defaultSslCtlIdentifier = value; }
        }
        public String DefaultSslCtlStoreName
        {
            get { return _defaultSslCtlStoreName; }
            set { _defaultSslCtlStoreName = value; }
        }
        public SslConfigOptions Flags
        {
            get { return _flags; }
            set { _flags = value; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Gets the SSL hash used by this <see cref="SslConfigParameters"/>.
        /// </summary>
        /// <returns>The SSL hash as a <see cref="Byte"/> array.</returns>
        public byte[] GetSslHash()
        {
            // The internal array itself is returned, not a copy, so changes the caller makes to it
            // change this object.
            return _sslHash;
        }

        /// <summary>
        /// Sets the SSL hash used by this <see cref="SslConfigParameters"/>.
        /// </summary>
        /// <param name="hash">The SSL hash as a <see cref="Byte"/> array.</param>
        public void SetSslHash(byte[] hash)
        {
            // The caller's array is stored without copying. Null is allowed, and it means the
            // native structure is sent without a hash.
            _sslHash = hash;
        }
        #endregion
    }
}
