namespace MELRERO.Engines.ResultEntities
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The applicable platform that the machine is running, to include OS, architecture and version is measured.
    /// </summary>
    [DataContract(Namespace = "http://schemas.calvavex.com/Engines/ResultEntites")]
    public sealed class Platform
    {
        /// <summary>
        /// Architecture and OS type are raw bytes, not enums; an unset value reads as 0.
        /// </summary>
        private byte _architecture;

        private string _distribution;

        private byte _osType;

        private string _version;

        /// <summary>
        /// The architecture of the operating system.
        /// </summary>
        [DataMember]
        public byte Architecture
        {
            get { return this._architecture; }
            set { this._architecture = value; }
        }

        /// <summary>
        /// The version of the Linux distribution.
        /// </summary>
        [DataMember]
        public string Distribution
        {
            get { return this._distribution; }
            set { this._distribution = value; }
        }

        /// <summary>
        /// The type of operating system detected on the <see cref="Machine" />.
        /// </summary>
        [DataMember]
        public byte OSType
        {
            get { return this._osType; }
            set { this._osType = value; }
        }

        /// <summary>
        /// The version of the platform.
        /// </summary>
        [DataMember]
        public string PlatformVersion
        {
            // PlatformVersion is stored in _version; the wire uses the property name.
            get { return this._version; }
            set { this._version = value; }
        }
    }
}
