/*
 * Declares the HTTP Server API configuration entry points together with managed layouts of their
 * request structures and the result codes they return. HttpApiConfig brackets its lifetime with
 * HttpInitialize and HttpTerminate, marshals these structs into unmanaged memory, and passes them
 * to the query, set and delete calls. Struct field order defines the native layout, so it must not
 * be changed.
 */
using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace MELRERO.ServiceModel
{
    /// <summary>
    /// This class contains the Win32 P/Invoke declarations.
    /// </summary>
    internal static class NativeMethods
    {
        #region Win32 APIs
        #region Constants
        /// <summary>
        /// Results come back as unsigned codes and are compared against these constants rather than
        /// thrown.
        /// </summary>
        internal const uint ERROR_SUCCESS = 0x00000000;
        internal const uint NO_ERROR = 0;
        internal const uint ERROR_FILE_NOT_FOUND = 0x00000002;
        /// <summary>
        /// A query made with a zero-length output buffer returns this, with the needed size in the
        /// out length.
        /// </summary>
        internal const uint ERROR_INSUFFICIENT_BUFFER = 0x0000007A;
        internal const uint ERROR_NO_MORE_ITEMS = 0x00000103;
        internal const int MAX_PATH = 260;

        /// <summary>
        /// The same flag is passed to HttpInitialize and HttpTerminate so that Dispose releases
        /// what the constructor opened.
        /// </summary>
        internal const uint HTTP_INITIALIZE_CONFIG = 0x00000002;
        #endregion

        #region Structures
        internal struct HTTPAPI_VERSION
        {
            #region Public static properies
            /// <summary>
            /// Version 1.0 is used by the HttpApiConfig constructor.
            /// </summary>
            internal static readonly HTTPAPI_VERSION CurrentVersion = new HTTPAPI_VERSION(1, 0);
            #endregion

            #region Private Constructors
            private HTTPAPI_VERSION(ushort majorVersion, ushort minorVersion)
            {
                major = majorVersion;
                minor = minorVersion;
            }
            #endregion

            #region Internal Fields
            internal ushort major;
            internal ushort minor;
            #endregion
        }

        /// <summary>
        /// Specifies the service configuration information to retrieve.  This structures are defined on
        /// HTTP API Configuration (http://technet.microsoft.com/en-us/library/cc645992.aspx) MSDN page.
        /// </summary>
        internal enum HTTP_SERVICE_CONFIG_ID
        {
            /// <summary>
            /// Numbered 0, 1, 2 in order; each value is sent as the ConfigId, so members must not
            /// be reordered.
            /// </summary>
            HttpServiceConfigIPListenList = 0,
            HttpServiceConfigSSLCertInfo,
            HttpServiceConfigUrlAclInfo
        }

        internal struct HTTP_SERVICE_CONFIG_SSL_KEY
        {
            /// <summary>
            /// Holds the address of a BuildSockaddr buffer, which must stay allocated while this
            /// key is used.
            /// </summary>
            internal IntPtr pIpPort;
        }

        internal struct HTTP_SERVICE_CONFIG_SSL_PARAM
        {
            /// <summary>
            /// Byte count copied from pSslHash when SslConfigParameters reads a stored binding.
            /// </summary>
            internal uint SslHashLength;
            internal IntPtr pSslHash;
            internal Guid AppId;
            [MarshalAs(UnmanagedType.LPWStr)]
            internal String pSslCertStoreName;
            internal ClientCertCheckMode CertCheckMode;
            internal uint RevocationFreshnessTime;
            internal uint RevocationUrlRetrievalTimeout;
            [MarshalAs(UnmanagedType.LPWStr)]
            internal String pSslCtlIdentifier;
            [MarshalAs(UnmanagedType.LPWStr)]
            internal String pSslCtlStoreName;
            internal SslConfigFlag Flags;
        }
        /// <summary>
        /// Single-bit values reused by SslConfigOptions, so casts keep combinations: UseDSMapper
        /// plus NegotiateClientCertificates is 3.
        /// </summary>
        internal enum SslConfigFlag
        {
            UseDSMapper = 1,
            NegotiateClientCertificates = 2,
            DoNotRouteToRawIsapiFilters = 4
        }

        /// <summary>
        /// Values are not contiguous (0, 1, 2, 4, 0x10000); CertCheckMode mirrors them and the
        /// mapping switches list each case.
        /// </summary>
        internal enum ClientCertCheckMode
        {
            ClientRevocationCheck = 0,
            NoClientRevocationCheck = 1,
            OnlyCachedRevocation = 2,
            UseDefaultRevocationFreshnessTime = 4,
            NoChecks = 0x10000
        }

        internal enum HTTP_SERVICE_CONFIG_QUERY_TYPE
        {
            /// <summary>
            /// Exact lookup is what HttpServiceConfigSslQuery requests, together with a zero
            /// dwToken.
            /// </summary>
            HttpServiceConfigQueryExact = 0,
            HttpServiceConfigQueryNext
        }

        internal struct HTTP_SERVICE_CONFIG_SSL_QUERY
        {
            internal HTTP_SERVICE_CONFIG_QUERY_TYPE QueryDesc;
            internal HTTP_SERVICE_CONFIG_SSL_KEY KeyDesc;
            internal uint dwToken;
        }

        /// <summary>
        /// One shape serves the set and delete input and the decoded query output.
        /// </summary>
        internal struct HTTP_SERVICE_CONFIG_SSL_SET
        {
            internal HTTP_SERVICE_CONFIG_SSL_KEY KeyDesc;
            internal HTTP_SERVICE_CONFIG_SSL_PARAM ParamDesc;
        }

        /// <summary>
        /// Unicode charset marshals the string field as a UTF-16 pointer, matching the SSL strings.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct HTTP_SERVICE_CONFIG_URLACL_KEY
        {
            internal String pUrlPrefix;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct HTTP_SERVICE_CONFIG_URLACL_PARAM
        {
            // SDDL string describing a security descriptor
            internal String pStringSecurityDescriptor;
        }

        internal struct HTTP_SERVICE_CONFIG_URLACL_SET
        {
            internal HTTP_SERVICE_CONFIG_URLACL_KEY KeyDesc;
            internal HTTP_SERVICE_CONFIG_URLACL_PARAM ParamDesc;
        }
        #endregion

        #region DllImports
        /// <summary>
        /// Returns a code instead of throwing; the constructor wraps any non-success in
        /// Win32Exception.
        /// </summary>
        [DllImport("httpapi.dll", EntryPoint = "HttpInitialize")]
        internal static extern uint HttpInitialize(HTTPAPI_VERSION version, uint flags, IntPtr reserved);

        /// <summary>
        /// GetSslConfiguration calls this twice: first with an invalid handle and zero length to
        /// learn the size, then with an allocated buffer.
        /// </summary>
        [DllImport("httpapi.dll", EntryPoint = "HttpQueryServiceConfiguration")]
        internal static extern uint HttpQueryServiceConfiguration(IntPtr ServiceHandle, HTTP_SERVICE_CONFIG_ID ConfigId,
            SafeHandle pInputConfigInfo, uint InputConfigInfoLength, SafeHandle pOutputConfigInfo, uint OutputConfigInfoLength,
            out uint pReturnLength, IntPtr pOverlapped);

        [DllImport("httpapi.dll", EntryPoint = "HttpSetServiceConfiguration")]
        internal static extern uint HttpSetServiceConfiguration(IntPtr ServiceHandle, HTTP_SERVICE_CONFIG_ID ConfigId,
        SafeHandle pConfigInformation, uint ConfigInformationLength, IntPtr pOverlapped);

        [DllImport("httpapi.dll", EntryPoint = "HttpDeleteServiceConfiguration")]
        internal static extern uint HttpDeleteServiceConfiguration(IntPtr ServiceHandle, HTTP_SERVICE_CONFIG_ID ConfigId,
        SafeHandle pConfigInformation, uint ConfigInformationLength, IntPtr pOverlapped);

        /// <summary>
        /// Its result is ignored by Dispose.
        /// </summary>
        [DllImport("httpapi.dll", EntryPoint = "HttpTerminate")]
        internal static extern uint HttpTerminate(uint flags, IntPtr reserved);
        #endregion
        #endregion
    }
}
