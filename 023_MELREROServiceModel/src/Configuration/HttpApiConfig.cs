using System;
using System.ComponentModel;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using MELRERO.Core;
using MELRERO.Core.Win32;

namespace MELRERO.ServiceModel.Configuration
{
    /// <summary>
    /// Provides a factory class to manage HTTP API configurations.
    /// </summary>
    public sealed class HttpApiConfig : IDisposable
    {
        #region Private Nested Class
        /// <summary>
        /// Provides a factory class for <see cref="NativeMethods.HTTP_SERVICE_CONFIG_SSL_SET"/> structures using
        /// this <see cref="HttpApiConfig"/>.
        /// </summary>
        private sealed class HttpServiceConfigSslSet : IDisposable
        {
            #region Private Fields
            /// <summary>
            /// Native memory that _value points into. _value stays valid only while these buffers
            /// are alive, so this object must outlive every use of Value.
            /// </summary>
            private readonly SafeHGlobalBuffer _sockaddrBuffer;
            private readonly SafeHGlobalBuffer _sslHashBuffer;
            private readonly NativeMethods.HTTP_SERVICE_CONFIG_SSL_SET _value;
            private bool _disposed;
            #endregion

            #region Internal Constructors
            /// <summary>
            /// Copies the parameters into an SSL set structure, pinning the address and hash in
            /// native buffers that this instance owns.
            /// </summary>
            internal HttpServiceConfigSslSet(IPEndPoint endpoint, SslConfigParameters parameters)
            {
                _disposed = false;
                _value = new NativeMethods.HTTP_SERVICE_CONFIG_SSL_SET();
                
                // If any step fails, the buffers allocated so far are released before rethrowing,
                // because the caller never receives an instance to dispose.
                try
                {
                    _sockaddrBuffer = NativeImplementation.BuildSockaddr(endpoint);
                    _value.KeyDesc.pIpPort = _sockaddrBuffer.DangerousGetHandle();

                    var hash = parameters.GetSslHash();

                    // A null hash leaves pSslHash as zero and SslHashLength as 0 in the structure.
                    if (hash != null)
                    {
                        _sslHashBuffer = SafeHGlobalBuffer.Allocate(hash.Length);
                        _sslHashBuffer.WriteArray(0, hash, 0, hash.Length);

                        _value.ParamDesc.pSslHash = _sslHashBuffer.DangerousGetHandle();
                        _value.ParamDesc.SslHashLength = (uint)hash.Length;
                    }

                    _value.ParamDesc.AppId = parameters.AppId;
                    _value.ParamDesc.pSslCertStoreName = parameters.CertificateStoreName;
                    // Negative int values wrap around to large unsigned values when cast.
                    _value.ParamDesc.RevocationFreshnessTime = (uint)parameters.DefaultRevocationFreshnessTime;
                    _value.ParamDesc.RevocationUrlRetrievalTimeout = (uint)parameters.DefaultRevocationUrlRetrievalTimeout;
                    _value.ParamDesc.pSslCtlIdentifier = parameters.DefaultSslCtlIdentifier;
                    _value.ParamDesc.pSslCtlStoreName = parameters.DefaultSslCtlStoreName;
                    // The flags are cast across because each SslConfigOptions member is defined
                    // from the matching native flag value.
                    _value.ParamDesc.Flags = (NativeMethods.SslConfigFlag)parameters.Flags;

                    // If the check mode matches none of these cases, the field keeps its default
                    // of zero, which is ClientRevocationCheck.
                    switch (parameters.DefaultCheckMode)
                    {
                        case CertCheckMode.ClientRevocationCheck:
                            _value.ParamDesc.CertCheckMode = NativeMethods.ClientCertCheckMode.ClientRevocationCheck;
                            break;

                        case CertCheckMode.NoChecks:
                            _value.ParamDesc.CertCheckMode = NativeMethods.ClientCertCheckMode.NoChecks;
                            break;

                        case CertCheckMode.NoClientRevocationCheck:
                            _value.ParamDesc.CertCheckMode = NativeMethods.ClientCertCheckMode.NoClientRevocationCheck;
                            break;

                        case CertCheckMode.OnlyCachedRevocation:
                            _value.ParamDesc.CertCheckMode = NativeMethods.ClientCertCheckMode.OnlyCachedRevocation;
                            break;

                        case CertCheckMode.UseDefaultRevocationFreshnessTime:
                            _value.ParamDesc.CertCheckMode = NativeMethods.ClientCertCheckMode.UseDefaultRevocationFreshnessTime;
                            break;
                    }
                }
                catch (Exception)
                {
                    if (_sockaddrBuffer != null)
                        _sockaddrBuffer.Dispose();

                    if (_sslHashBuffer != null)
                        _sslHashBuffer.Dispose();

                    throw;
                }
            }
            #endregion

            #region Public instance methods
            public void Dispose()
            {
                // The address buffer is always allocated once construction succeeds; the hash
                // buffer exists only when a hash was given.
                _sockaddrBuffer.Dispose();

                if (_sslHashBuffer != null)
                    _sslHashBuffer.Dispose();

                _disposed = true;
            }
            #endregion

            #region Internal Properties
            /// <summary>
            /// Returns a copy of the struct, but its pointers still refer to this instance's
            /// buffers, so the copy must not be used after Dispose.
            /// </summary>
            internal NativeMethods.HTTP_SERVICE_CONFIG_SSL_SET Value
            {
                get
                {
                    if (_disposed)
                        throw new ObjectDisposedException("HttpServiceConfigSslSet");

                    return _value;
                }
            }
            #endregion
        }
        #endregion

        #region Private Nested Class
        /// <summary>
        /// Provides a factory class for <see cref="NativeMethods.HTTP_SERVICE_CONFIG_SSL_QUERY"/> structures using
        /// this <see cref="HttpApiConfig"/>.
        /// </summary>
        private sealed class HttpServiceConfigSslQuery : IDisposable
        {
            #region Private Fields
            private readonly SafeHGlobalBuffer _sockaddrBuffer;
            private readonly NativeMethods.HTTP_SERVICE_CONFIG_SSL_QUERY _value;
            private bool _disposed;
            #endregion

            #region Internal Constructors
            internal HttpServiceConfigSslQuery(IPEndPoint endpoint)
            {
                _disposed = false;
                _value = new NativeMethods.HTTP_SERVICE_CONFIG_SSL_QUERY();
                // This is an exact-match query for a single endpoint; dwToken is used only when
                // enumerating with the Next query type.
                _value.QueryDesc = NativeMethods.HTTP_SERVICE_CONFIG_QUERY_TYPE.HttpServiceConfigQueryExact;
                _value.dwToken = 0;

                // The address buffer is allocated last, so a failure inside BuildSockaddr leaves
                // nothing owned by this instance to release.
                _sockaddrBuffer = NativeImplementation.BuildSockaddr(endpoint);
                _value.KeyDesc.pIpPort = _sockaddrBuffer.DangerousGetHandle();
            }
            #endregion

            #region Internal Properties
            internal NativeMethods.HTTP_SERVICE_CONFIG_SSL_QUERY Value
            {
                get
                {
                    if (_disposed)
                        throw new ObjectDisposedException("HttpServiceConfigSslQuery");

                    return _value;
                }
            }
            #endregion

            #region Public Instance Methods
            public void Dispose()
            {
                _sockaddrBuffer.Dispose();

                _disposed = true;
            }
            #endregion
        }
        #endregion

        #region Private Fields
        private bool _disposed;
        #endregion

        #region Public Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="HttpApiConfig"/> class.
        /// </summary>
        /// <exception cref="Win32Exception">Thrown when the API could not be initialized as indicated by the underlying native exception.</exception>
        public HttpApiConfig()
        {
            // Every instance initializes the HTTP API in configuration mode; Dispose must call
            // HttpTerminate with the same flag to balance this call.
            var result = NativeMethods.HttpInitialize(NativeMethods.HTTPAPI_VERSION.CurrentVersion, NativeMethods.HTTP_INITIALIZE_CONFIG, IntPtr.Zero);

            if (result != NativeMethods.ERROR_SUCCESS)
                throw new Win32Exception((int)result);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Adds a reservation for the supplied URL to the HTTP.sys URL reservation list.
        /// </summary>
        /// <param name="reservationKey">A reservation key identifies an HTTP.sys URL reservation.</param>
        /// <param name="sddl">The Security Descriptor Definition Language (SDDL) string, which describes the ACL on the HTTP.sys URL
        /// reservation. For more information, see SDDL reference on the MSDN web site.</param>
        /// <exception cref="Win32Exception">Thrown when the HTTP API failed to add the new URL reservation to the HTTP.sys URL ACL
        /// as indicated by the underlying native exception.</exception>
        public void AddUrlAcl(string reservationKey, string sddl)
        {
            Argument.NotNullOrEmpty(reservationKey, nameof(reservationKey));
            Argument.NotNullOrEmpty(sddl, nameof(sddl));

            if (_disposed)
                throw new ObjectDisposedException("HttpApiConfig");

            // The strings are marshaled as native wide-string pointers when the structure is
            // copied into unmanaged memory.
            var configSet = new NativeMethods.HTTP_SERVICE_CONFIG_URLACL_SET()
            {
                KeyDesc = new NativeMethods.HTTP_SERVICE_CONFIG_URLACL_KEY()
                {
                    pUrlPrefix = reservationKey
                },

                ParamDesc = new NativeMethods.HTTP_SERVICE_CONFIG_URLACL_PARAM()
                {
                    pStringSecurityDescriptor = sddl
                }
            };

            // The request memory must stay alive until the native call returns, which is why the
            // call sits inside this using block.
            using (var request = SafeHGlobalHandle.FromStructure(configSet))
            {
                var result = NativeMethods.HttpSetServiceConfiguration(
                    IntPtr.Zero,
                    NativeMethods.HTTP_SERVICE_CONFIG_ID.HttpServiceConfigUrlAclInfo,
                    request,
                    (uint)Marshal.SizeOf(configSet),
                    IntPtr.Zero);

                if (result != NativeMethods.ERROR_SUCCESS)
                    throw new Win32Exception((int)result, String.Format(CultureInfo.CurrentCulture, Properties.Resources.CannotSetUrlReservation_1, reservationKey));
            }
        }

        /// <summary>
        /// Deletes the SSL configurations on the specified <see cref="IPEndPoint"/>.
        /// </summary>
        /// <param name="endpoint">The <see cref="IPEndPoint"/> to be unbound from the SSL certificate.</param>
        /// <exception cref="ArgumentException">The <see cref="IPEndPoint"/> does not exist in the HTTP.sys IP endpoint table.</exception>
        /// <exception cref="Win32Exception">Thrown when the HTTP API failed to delete the SSL configurations
        /// as indicated by the underlying native exception.</exception>
        public void DeleteSslConfiguration(IPEndPoint endpoint)
        {
            Argument.NotNull(endpoint, nameof(endpoint));

            if (_disposed)
                throw new ObjectDisposedException("HttpApiConfig");

            // The existing binding is read first because the delete call receives a full SSL set
            // structure built from the stored parameters.
            var existing_set = GetSslConfiguration(endpoint);

            // A missing binding is reported as an argument error, while GetSslConfiguration itself
            // returns null in that case.
            if (existing_set == null)
                throw new ArgumentException(String.Format(CultureInfo.CurrentCulture, Properties.Resources.EndpointNotFound_1, endpoint), nameof(endpoint));

            using (var set = new HttpServiceConfigSslSet(endpoint, existing_set))
            using (var request = SafeHGlobalHandle.FromStructure(set.Value))
            {
                var result = NativeMethods.HttpDeleteServiceConfiguration(
                    IntPtr.Zero,
                    NativeMethods.HTTP_SERVICE_CONFIG_ID.HttpServiceConfigSSLCertInfo,
                    request,
                    (uint)Marshal.SizeOf(typeof(NativeMethods.HTTP_SERVICE_CONFIG_SSL_SET)),
                    IntPtr.Zero);

                if (result != NativeMethods.ERROR_SUCCESS)
                    throw new Win32Exception((int)result, String.Format(CultureInfo.CurrentCulture, Properties.Resources.CannotDeleteSslReservation_1, endpoint));
            }
        }

        /// <summary>
        /// Removes a reservation for the supplied URL from the HTTP.sys URL reservation list.
        /// </summary>
        /// <param name="reservationKey">A reservation key identifies an HTTP.sys URL reservation.</param>
        /// <exception cref="Win32Exception">Thrown when the HTTP API failed to delete the URL reservation from the HTTP.sys URL ACL
        /// as indicated by the underlying native exception.</exception>
        public void DeleteUrlAcl(string reservationKey)
        {
            Argument.NotNullOrEmpty(reservationKey, nameof(reservationKey));

            if (_disposed)
                throw new ObjectDisposedException("HttpApiConfig");

            var configSet = new NativeMethods.HTTP_SERVICE_CONFIG_URLACL_SET()
            {
                KeyDesc = new NativeMethods.HTTP_SERVICE_CONFIG_URLACL_KEY()
                {
                    pUrlPrefix = reservationKey
                },

                ParamDesc = new NativeMethods.HTTP_SERVICE_CONFIG_URLACL_PARAM()
                {
                    pStringSecurityDescriptor = String.Empty
                }
            };

            using (var request = SafeHGlobalHandle.FromStructure(configSet))
            {
                var result = NativeMethods.HttpDeleteServiceConfiguration(
                    IntPtr.Zero,
                    NativeMethods.HTTP_SERVICE_CONFIG_ID.HttpServiceConfigUrlAclInfo,
                    request,
                    (uint)Marshal.SizeOf(configSet),
                    IntPtr.Zero);

                switch (result)
                {
                    case NativeMethods.ERROR_SUCCESS:
                    // A reservation that does not exist counts as already deleted, so repeating
                    // the delete is not an error.
                    case NativeMethods.ERROR_FILE_NOT_FOUND:
                        return;

                    default:
                        throw new Win32Exception((int)result, String.Format(CultureInfo.CurrentCulture, Properties.Resources.CannotDeleteUrlReservation_1, reservationKey));
                }
            }
        }

        /// <summary>
        /// Retrieves the SSL configurations for the specified <see cref="IPEndPoint"/>.
        /// </summary>
        /// <param name="endpoint">The <see cref="IPEndPoint"/> whose SSL configurations are retrieved.</param>
        /// <returns>The retrieved <see cref="SslConfigParameters"/>, or <c>null</c> when the <see cref="IPEndPoint"/> does not exist
        /// in the HTTP.sys IP endpoint table.</returns>
        /// <exception cref="Win32Exception">Thrown when the HTTP API failed to query the SSL configurations
        /// as indicated by the underlying native exception.</exception>
        public SslConfigParameters GetSslConfiguration(IPEndPoint endpoint)
        {
            Argument.NotNull(endpoint, nameof(endpoint));

            if (_disposed)
                throw new ObjectDisposedException("HttpApiConfig");

            using (var set = new HttpServiceConfigSslQuery(endpoint))
            using (var request = SafeHGlobalHandle.FromStructure(set.Value))
            {
                var returnLength = 0U;
                // The first call passes no output buffer so that the API reports the size it needs
                // in returnLength.
                var result = NativeMethods.HttpQueryServiceConfiguration(
                    IntPtr.Zero,
                    NativeMethods.HTTP_SERVICE_CONFIG_ID.HttpServiceConfigSSLCertInfo,
                    request,
                    (uint)Marshal.SizeOf(typeof(NativeMethods.HTTP_SERVICE_CONFIG_SSL_QUERY)),
                    SafeHGlobalHandle.InvalidHandle,
                    0,
                    out returnLength,
                    IntPtr.Zero);

                switch (result)
                {
                    // Both "not found" and "no more items" mean the endpoint has no binding, which
                    // is reported as a null result.
                    case NativeMethods.ERROR_FILE_NOT_FOUND:
                    case NativeMethods.ERROR_NO_MORE_ITEMS:
                        return null;

                    // Insufficient buffer is the expected result of the sizing call; processing
                    // continues with a buffer of the reported size.
                    case NativeMethods.ERROR_INSUFFICIENT_BUFFER:
                        break;

                    default:
                        throw new Win32Exception((int)result, String.Format(CultureInfo.CurrentCulture, Properties.Resources.CannotQuerySslReservation_1, endpoint));
                }

                using (var buffer = SafeHGlobalHandle.Allocate(returnLength))
                {
                    result = NativeMethods.HttpQueryServiceConfiguration(
                        IntPtr.Zero,
                        NativeMethods.HTTP_SERVICE_CONFIG_ID.HttpServiceConfigSSLCertInfo,
                        request,
                        (uint)Marshal.SizeOf(typeof(NativeMethods.HTTP_SERVICE_CONFIG_SSL_QUERY)),
                        buffer,
                        returnLength,
                        out returnLength,
                        IntPtr.Zero);

                    if (result != NativeMethods.ERROR_SUCCESS)
                        throw new Win32Exception((int)result, String.Format(CultureInfo.CurrentCulture, Properties.Resources.CannotQuerySslReservation_1, endpoint));

                    // The native result is laid out as an SSL set structure. Its pointers refer
                    // into this buffer, so the parameters are copied out before the buffer is
                    // freed.
                    var config = buffer.ToStructure<NativeMethods.HTTP_SERVICE_CONFIG_SSL_SET>();

                    return new SslConfigParameters(config.ParamDesc);
                }
            }
        }

        /// <summary>
        /// Assigns an SSL certificate to a specified IP:Port, and sets the options associated with the
        /// SSL certificate.
        /// </summary>
        /// <param name="endpoint">The <see cref="IPEndPoint"/> to bind to the SSL certificate.</param>
        /// <param name="parameters">The additional SSL configuration parameters to be set for the specified <see cref="IPEndPoint"/>.</param>
        /// <exception cref="Win32Exception">Thrown when the HTTP API failed to set the SSL configurations as indicated by the underlying native exception.</exception>
        public void SetSslConfiguration(IPEndPoint endpoint, SslConfigParameters parameters)
        {
            Argument.NotNull(endpoint, nameof(endpoint));
            Argument.NotNull(parameters, nameof(parameters));

            if (_disposed)
                throw new ObjectDisposedException("HttpApiConfig");

            // An existing binding on the endpoint produces whatever error code the native set call
            // returns, and that code is raised as a Win32Exception.
            using (var set = new HttpServiceConfigSslSet(endpoint, parameters))
            using (var request = SafeHGlobalHandle.FromStructure(set.Value))
            {
                var result = NativeMethods.HttpSetServiceConfiguration(
                    IntPtr.Zero,
                    NativeMethods.HTTP_SERVICE_CONFIG_ID.HttpServiceConfigSSLCertInfo,
                    request,
                    (uint)Marshal.SizeOf(typeof(NativeMethods.HTTP_SERVICE_CONFIG_SSL_SET)),
                    IntPtr.Zero);

                if (result != NativeMethods.ERROR_SUCCESS)
                    throw new Win32Exception((int)result, String.Format(CultureInfo.CurrentCulture, Properties.Resources.CannotSetSslReservation_1, endpoint));
            }
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // The _disposed flag makes Dispose idempotent, so HttpTerminate runs at most once for
            // each successful initialize. The result of HttpTerminate is ignored.
            if (!_disposed)
            {
                NativeMethods.HttpTerminate(NativeMethods.HTTP_INITIALIZE_CONFIG, IntPtr.Zero);

                _disposed = true;
            }
        }
        #endregion
    }
}
