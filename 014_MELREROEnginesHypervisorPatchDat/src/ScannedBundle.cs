namespace MELRERO.Engines.HypervisorPatch.Data
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Xml;
    using System.Xml.Serialization;
    using MELRERO.Core;
    using MELRERO.Engines.HypervisorPatch.Data.Properties;

    /// <summary>
    /// Represents a scanned bundle
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Not necessary")]
    public sealed class ScannedBundle : IXmlSerializable
    {
        /// <summary>
        /// Decides whether the id element must be split into name, platform and version.
        /// </summary>
        private readonly Version _resultVersion;
        private string _bundleType;

        private bool _hostDaemonRestart;
        private string _id;
        private string _instanceId;

        private bool _isNewestVersion;
        private bool _maintenanceMode;

        private bool _meetsSystemRequirements;
        private string _name;

        private bool _packageDependenciesMetByHost;

        private string _packageState;

        private Version _packageVersion;
        private string _platform;
        private bool _rebootRequired;
        private string _vendor;

        private BundleVersion _version;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScannedBundle" /> class.
        /// </summary>
        /// <param name="resultVersion">The result version.</param>
        /// <param name="reader">The reader.</param>
        public ScannedBundle(Version resultVersion, XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            if (resultVersion == null)
            {
                throw new ArgumentNullException(nameof(resultVersion));
            }

            _resultVersion = resultVersion;

            // These default to true so that a missing or unparsable element leaves the more
            // cautious answer; the internal constructor leaves them false.
            MaintenanceMode = true;
            RebootRequired = true;
            HostDaemonRestart = true;
            // Steps onto the bundle's own start element so ReadXml only sees its children.
            reader.Read();
            ReadXml(reader);
        }

        /// <summary>
        /// Used when the fields are filled one by one through the internal setters, as
        /// InstallationBundle does.
        /// </summary>
        internal ScannedBundle()
        {
        }

        #region Properties

        /// <summary>
        /// Gets the type of the bundle.
        /// </summary>
        /// <value>The type of the bundle.</value>
        public string BundleType
        {
            get { return _bundleType; }
            internal set { _bundleType = value; }
        }

        /// <summary>
        /// Gets a value indicating whether [host daemon restart].
        /// </summary>
        /// <value><c>true</c> if [host daemon restart]; otherwise, <c>false</c>.</value>
        public bool HostDaemonRestart
        {
            get { return _hostDaemonRestart; }
            internal set { _hostDaemonRestart = value; }
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>The id.</value>
        public string Id
        {
            get { return _id; }

            internal set
            {
                // An empty id is rejected here, which also makes ReadXml throw on an empty id
                // element.
                Argument.NotNullOrEmpty(value, nameof(value));
                _id = value;
            }
        }

        /// <summary>
        /// Gets or sets the instance id.
        /// </summary>
        /// <value>The instance id.</value>
        public string InstanceId
        {
            get { return _instanceId; }
            set { _instanceId = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this bundle is the newest version.
        /// </summary>
        /// <value><c>true</c> if this bundle is the newest version; otherwise, <c>false</c>.</value>
        public bool IsNewestVersion
        {
            get { return _isNewestVersion; }
            set { _isNewestVersion = value; }
        }

        /// <summary>
        /// Gets a value indicating whether [maintenance mode].
        /// </summary>
        /// <value><c>true</c> if [maintenance mode]; otherwise, <c>false</c>.</value>
        public bool MaintenanceMode
        {
            get { return _maintenanceMode; }
            internal set { _maintenanceMode = value; }
        }

        /// <summary>
        /// Gets a value indicating whether [meets system requirements].
        /// </summary>
        /// <value><c>true</c> if [meets system requirements]; otherwise, <c>false</c>.</value>
        public bool MeetsSystemRequirements
        {
            get { return _meetsSystemRequirements; }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return _name; }

            internal set
            {
                Argument.NotNullOrEmpty(value, nameof(value));
                _name = value;
                // InstanceId is derived from Name and Platform, so it is recomputed whenever
                // either one changes.
                SetInstanceId();
            }
        }

        /// <summary>
        /// Gets a value indicating whether [package dependencies met by host].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [package dependencies met by host]; otherwise, <c>false</c>.
        /// </value>
        public bool PackageDependenciesMetByHost
        {
            get { return _packageDependenciesMetByHost; }
        }

        /// <summary>
        /// Gets the state of the package.
        /// </summary>
        /// <value>The state of the package.</value>
        public string PackageState
        {
            get { return _packageState; }
        }

        /// <summary>
        /// Gets the package version.
        /// </summary>
        /// <value>The package version.</value>
        public Version PackageVersion
        {
            get { return _packageVersion; }

            internal set
            {
                Argument.NotNull(value, nameof(value));
                _packageVersion = value;
            }
        }

        /// <summary>
        /// Gets the platform.
        /// </summary>
        /// <value>The platform.</value>
        public string Platform
        {
            get { return _platform; }

            internal set
            {
                _platform = value;
                SetInstanceId();
            }
        }

        /// <summary>
        /// Gets a value indicating whether reboot is required.
        /// </summary>
        /// <value><c>true</c> if reboot is required; otherwise, <c>false</c>.</value>
        public bool RebootRequired
        {
            get { return _rebootRequired; }
            internal set { _rebootRequired = value; }
        }

        /// <summary>
        /// Gets the vendor.
        /// </summary>
        /// <value>The vendor.</value>
        public string Vendor
        {
            get { return _vendor; }
            internal set { _vendor = value; }
        }

        /// <summary>
        /// Gets the version.
        /// </summary>
        /// <value>The version.</value>
        public BundleVersion Version
        {
            get { return _version; }
            internal set { _version = value; }
        }

        #endregion

        #region IXmlSerializable Members

        /// <summary>
        /// This method is reserved and should not be used.
        /// </summary>
        /// <returns>An <see cref="XmlSchema" /> that describes the XML representation of the object that is produced by the <see cref="WriteXml(XmlWriter)" /> method and consumed by the <see cref="ReadXml(XmlReader)" /> method.</returns>
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reads the XML.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <exception cref="System.ArgumentNullException">
        /// Occurs if <paramref name="reader"/> is null.
        /// </exception>
        public void ReadXml(XmlReader reader)
        {
            Argument.NotNull(reader, nameof(reader));

            // Every element at any depth is visited, which is how maintenanceMode, rebootRequired
            // and hostdRestart are found inside their systemReqs and postInstall wrappers.
            while (!reader.EOF)
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    reader.Read();
                    continue;
                }

                var elementName = reader.Name;

                if (string.CompareOrdinal(elementName, "id") == 0)
                {
                    Id = reader.ReadElementString();

                    // Results older than 1.40 carry the name, version and platform only inside the
                    // id, so they are parsed out of it. A later name or version element in the
                    // same input overwrites them.
                    if (_resultVersion.Major == 1 && _resultVersion.Minor < 40)
                    {
                        Parse40Name();
                    }
                }
                else if (string.CompareOrdinal(elementName, "name") == 0)
                {
                    Name = reader.ReadElementString();
                }
                else if (string.CompareOrdinal(elementName, "version") == 0)
                {
                    Version = new BundleVersion(reader.ReadElementString());
                }
                else if (string.CompareOrdinal(elementName, "vendor") == 0)
                {
                    Vendor = reader.ReadElementString();
                }
                else if (string.CompareOrdinal(elementName, "pkgstate") == 0)
                {
                    _packageState = reader.ReadElementString();
                }
                else if (string.CompareOrdinal(elementName, "meetsSystemReq") == 0)
                {
                    // Unlike the flags below, these two use bool.Parse and throw on a malformed
                    // value instead of keeping the default.
                    _meetsSystemRequirements = bool.Parse(reader.ReadElementString());
                }
                else if (string.CompareOrdinal(elementName, "pkgDepsMetByHost") == 0)
                {
                    _packageDependenciesMetByHost = bool.Parse(reader.ReadElementString());
                }
                else if (string.CompareOrdinal(elementName, "maintenanceMode") == 0)
                {
                    bool maintenanceMode;
                    if (bool.TryParse(reader.ReadElementString(), out maintenanceMode))
                    {
                        MaintenanceMode = maintenanceMode;
                    }
                }
                else if (string.CompareOrdinal(elementName, "rebootRequired") == 0)
                {
                    bool rebootRequired;
                    if (bool.TryParse(reader.ReadElementString(), out rebootRequired))
                    {
                        RebootRequired = rebootRequired;
                    }
                }
                else if (string.CompareOrdinal(elementName, "hostdRestart") == 0)
                {
                    bool hostdRestart;
                    if (bool.TryParse(reader.ReadElementString(), out hostdRestart))
                    {
                        HostDaemonRestart = hostdRestart;
                    }
                }
                else
                {
                    // Any other element name is ignored.
                    bool isNewestVersion;
                    if (string.CompareOrdinal(elementName, "isNewestVersion") == 0 && bool.TryParse(reader.ReadElementString(), out isNewestVersion))
                    {
                        IsNewestVersion = isNewestVersion;
                    }
                    else if (string.CompareOrdinal(elementName, "isNewestVersion") != 0)
                    {
                        reader.Read();
                    }
                }
            }
        }

        /// <summary>
        /// Serializes the object to XML using the specified <see cref="XmlWriter" />.
        /// </summary>
        /// <param name="writer"></param>
        public void WriteXml(XmlWriter writer)
        {
            Argument.NotNull(writer, nameof(writer));

            // The layout differs from what this class reads, because ReadXml matches element names
            // at any depth; Version must be set before writing.
            writer.WriteStartElement("vib-scan-data");
            writer.WriteElementString("id", Id);
            writer.WriteElementString("pkgstate", _packageState);
            writer.WriteElementString("name", Name);
            writer.WriteElementString("version", Version.ToString());
            writer.WriteElementString("vendor", Vendor);
            writer.WriteElementString("meetsSystemReq", XmlConvert.ToString(MeetsSystemRequirements));
            writer.WriteElementString("pkgDepsMetByHost", XmlConvert.ToString(PackageDependenciesMetByHost));
            writer.WriteStartElement("systemReqs");
            writer.WriteElementString("maintenanceMode", XmlConvert.ToString(MaintenanceMode));
            writer.WriteEndElement();
            writer.WriteStartElement("postInstall");
            writer.WriteElementString("rebootRequired", XmlConvert.ToString(RebootRequired));
            writer.WriteElementString("hostdRestart", XmlConvert.ToString(HostDaemonRestart));
            writer.WriteEndElement();
            writer.WriteElementString("isNewestVersion", XmlConvert.ToString(_isNewestVersion));
            writer.WriteEndElement();
        }

        #endregion

        /// <summary>
        /// Parses a 4.0 bundle name.
        /// </summary>
        private void Parse40Name()
        {
            string name;
            // Example: "x_foo_1.2-3@p" gives Platform "@p" (the '@' is kept) and the name part
            // "x_foo_1.2-3". An '@' at index 0 counts as no platform.
            var separatorIndex = Id.LastIndexOf('@');
            if (separatorIndex > 0)
            {
                Platform = Id.Substring(separatorIndex);
                name = Id.Substring(0, separatorIndex);
            }
            else
            {
                Platform = string.Empty;
                name = Id;
            }

            // The first token is always skipped; at least three tokens are required.
            var nameTokens = name.Split('_');

            if (nameTokens.Length < 3)
            {
                throw new InvalidOperationException(Resources.Invalid40BundleId);
            }

            // Example: "x_foo_1.2-3" gives Name "foo" and Version "1.2-3".
            if (nameTokens.Length == 3)
            {
                Name = nameTokens[1];
                Version = new BundleVersion(nameTokens[2]);
            }
            else
            {
                int versionStartIndex;
                // The third token decides whether the name spans two tokens. "x_foo_bar_1_2" gives
                // Name "foo_bar" and Version "1_2"; "x_foo_1_2" gives Name "foo" and Version
                // "1_2". An empty third token makes IsDigit throw.
                if (!char.IsDigit(nameTokens[2], 0))
                {
                    Name = string.Format(CultureInfo.CurrentCulture, "{0}_{1}", nameTokens[1], nameTokens[2]);
                    versionStartIndex = 3;
                }
                else
                {
                    Name = nameTokens[1];
                    versionStartIndex = 2;
                }

                Version = new BundleVersion(string.Join("_", nameTokens, versionStartIndex, nameTokens.Length - versionStartIndex));
            }

            if (string.IsNullOrEmpty(Name) || Version == null)
            {
                throw new InvalidOperationException(Resources.Invalid40Name);
            }
        }

        private void SetInstanceId()
        {
            // Example: Name "foo" with Platform "@p" gives "foo@p"; with an empty Platform it is
            // just "foo".
            _instanceId = string.Format(CultureInfo.CurrentCulture, "{0}{1}", Name, Platform);
        }
    }
}
