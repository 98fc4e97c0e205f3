using System;
using System.Security.Cryptography.X509Certificates;
using MELRERO.Core;
using MELRERO.Engines.Policy.Properties;

namespace MELRERO.Engines.Policy.Agent {
    /// <summary>
    /// Server parameters required for Mqtt client to connect to and communicate to server.
    /// </summary>
    public sealed class MqttServer {
        /// <summary>
        /// May be null. The X509Certificate2 constructor stores the certificate's RawData, while
        /// the byte[] constructor stores the array as given.
        /// </summary>
        private readonly byte[] _optionalEncodedServerCertificate;
        private readonly string _rpUri;
        private readonly string _stsUri;

        /// <summary>
        /// Initializes a new instance of the MqttServer.
        /// </summary>
        /// <param name="stsUriFormat">STS address of the agent</param>
        /// <param name="rpUriFormat">Relying Party address of the agent</param>
        /// <param name="serverCertificate">Base64 Server certificate (null allowed)</param>
        public MqttServer(string stsUriFormat, string rpUriFormat, byte[] serverCertificate) {
            // The addresses must be non-empty; no URI validation is done here.
            Argument.NotNullOrEmpty(stsUriFormat, nameof(stsUriFormat));
            Argument.NotNullOrEmpty(rpUriFormat, nameof(rpUriFormat));
            this._stsUri = stsUriFormat;
            this._rpUri = rpUriFormat;
            this._optionalEncodedServerCertificate = serverCertificate;
        }

        /// <summary>
        /// Initializes a new instance of the MqttServer.
        /// </summary>
        /// <param name="stsUriFormat">STS address of the agent</param>
        /// <param name="rpUriFormat">Relying Party address of the agent</param>
        /// <param name="serverCertificateOverride">Server certificate (can be null)</param>
        public MqttServer(string stsUriFormat, string rpUriFormat, X509Certificate2 serverCertificateOverride) :
            this(stsUriFormat, rpUriFormat, serverCertificateOverride?.RawData) { }

        /// <summary>
        /// Initializes a new instance of the MqttServer without the optional Base64 server certificate
        /// </summary>
        /// <param name="stsUriFormat">STS address of the agent</param>
        /// <param name="rpUriFormat">Relying Party address of the agent</param>
        public MqttServer(string stsUriFormat, string rpUriFormat) : this(stsUriFormat, rpUriFormat, (byte[])null) { }

        /// <summary>
        /// Gets the Relying Party Uri of the agent
        /// </summary>
        public string RpUri => this._rpUri;

        /// <summary>
        /// Gets the Security Token Service Uri of the agent
        /// </summary>
        public string StsUri => this._stsUri;

        /// <summary>
        /// Retrieves optional server certificate 
        /// </summary>
        /// <returns>certificate, can be null</returns>
        public byte[] GetServerCertificate() {
            // Returns the stored array as-is, which may be null or empty; callers must handle
            // both.
            return this._optionalEncodedServerCertificate;
        }
    }
}
