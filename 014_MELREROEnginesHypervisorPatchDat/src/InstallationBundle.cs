namespace MELRERO.Engines.HypervisorPatch.Data
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml;

    /// <summary>
    /// Represents a bundle in the installation file
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1028:EnumStorageShouldBeInt32")]
    [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed")]
    [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
    [SuppressMessage("Microsoft.Design", "CA1020:AvoidNamespacesWithFewTypes")]
    [SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors")]
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    [SuppressMessage("Microsoft.Design", "CA1040:AvoidEmptyInterfaces")]
    [SuppressMessage("Microsoft.Usage", "CA2237:MarkISerializableTypesWithSerializable")]
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags")]
    public sealed class InstallationBundle
    {
        private readonly ScannedBundle _bundle;
        private readonly InstallationFile _installationFile;
        private readonly string _summary;

        /// <summary>
        /// Initializes a new instance of the <see cref="InstallationBundle" /> class.
        /// </summary>
        /// <param name="bundle">The bundle.</param>
        /// <param name="installationFile">The installation file.</param>
        /// <param name="summary">The summary.</param>
        public InstallationBundle(ScannedBundle bundle, InstallationFile installationFile, string summary)
        {
            // Nothing is validated here; the delegating properties dereference the bundle and
            // installation file, so both must be non-null.
            _bundle = bundle;
            _installationFile = installationFile;
            _summary = summary;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InstallationBundle" /> class.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <exception cref="System.ArgumentNullException">Occurs if <paramref name="reader"/> is null.</exception>
        public InstallationBundle(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            // Starts from the parameterless bundle, so the three post-install flags stay false
            // unless their elements are present.
            _bundle = new ScannedBundle();
            // Steps past the outer start element so the loop below only handles its descendants.
            reader.Read();

            while (!reader.EOF)
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    reader.Read();
                    continue;
                }

                var elementName = reader.Name;

                if (string.CompareOrdinal(elementName, "vibID") == 0)
                {
                    _bundle.Id = reader.ReadElementString();
                }
                else if (string.CompareOrdinal(elementName, "name") == 0)
                {
                    _bundle.Name = reader.ReadElementString();
                }
                else if (string.CompareOrdinal(elementName, "version") == 0)
                {
                    // From 4.1 on, the version element carries the platform suffix, unlike the 4.0
                    // id form.
                    ParseVersion(reader.ReadElementString());
                }
                else if (string.CompareOrdinal(elementName, "vibVersion") == 0)
                {
                    // System.Version throws on anything that is not two to four numeric parts.
                    _bundle.PackageVersion = new Version(reader.ReadElementString());
                }
                else if (string.CompareOrdinal(elementName, "vendor") == 0)
                {
                    _bundle.Vendor = reader.ReadElementString();
                }
                else if (string.CompareOrdinal(elementName, "vibType") == 0)
                {
                    _bundle.BundleType = reader.ReadElementString();
                }
                else if (string.CompareOrdinal(elementName, "summary") == 0)
                {
                    _summary = reader.ReadElementString();
                }
                else if (string.CompareOrdinal(elementName, "maintenanceMode") == 0)
                {
                    // bool.Parse throws here, whereas ScannedBundle.ReadXml keeps its default on a
                    // malformed value.
                    _bundle.MaintenanceMode = bool.Parse(reader.ReadElementString());
                }
                else if (string.CompareOrdinal(elementName, "rebootRequired") == 0)
                {
                    _bundle.RebootRequired = bool.Parse(reader.ReadElementString());
                }
                else if (string.CompareOrdinal(elementName, "hostdRestart") == 0)
                {
                    _bundle.HostDaemonRestart = bool.Parse(reader.ReadElementString());
                }
                else if (string.CompareOrdinal(elementName, "vibFile") == 0)
                {
                    // Disposing the subtree reader leaves the outer reader on the vibFile end tag,
                    // so the file's child elements are never seen by this loop.
                    using (var subtreeReader = reader.ReadSubtree())
                    {
                        _installationFile = new InstallationFile(subtreeReader);
                    }

                    reader.Read();
                }
                else
                {
                    reader.Read();
                }
            }
        }

        #region Properties

        /// <summary>
        /// Gets the type of the bundle.
        /// </summary>
        /// <value>The type of the bundle.</value>
        public string BundleType
        {
            get { return _bundle.BundleType; }
        }

        /// <summary>
        /// Gets a value indicating whether [host daemon restart].
        /// </summary>
        /// <value><c>true</c> if [host daemon restart]; otherwise, <c>false</c>.</value>
        public bool HostDaemonRestart
        {
            get { return _bundle.HostDaemonRestart; }
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>The id.</value>
        public string Id
        {
            get { return _bundle.Id; }
        }

        /// <summary>
        /// Gets the installation file.
        /// </summary>
        /// <value>The installation file.</value>
        public InstallationFile InstallationFile
        {
            get { return _installationFile; }
        }

        /// <summary>
        /// Gets the instance id.
        /// </summary>
        /// <value>The instance id.</value>
        public string InstanceId
        {
            get { return _bundle.InstanceId; }
        }

        /// <summary>
        /// Gets a value indicating whether [maintenance mode].
        /// </summary>
        /// <value><c>true</c> if [maintenance mode]; otherwise, <c>false</c>.</value>
        public bool MaintenanceMode
        {
            get { return _bundle.MaintenanceMode; }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return _bundle.Name; }
        }

        /// <summary>
        /// Gets the state of the package.
        /// </summary>
        /// <value>The state of the package.</value>
        public string PackageState
        {
            get { return _bundle.PackageState; }
        }

        /// <summary>
        /// Gets the package version.
        /// </summary>
        /// <value>The package version.</value>
        public Version PackageVersion
        {
            get { return _bundle.PackageVersion; }
        }

        /// <summary>
        /// Gets the size of the packed.
        /// </summary>
        /// <value>The size of the packed.</value>
        public long PackedSize
        {
            // Requires an installation file; when no vibFile element was read this dereferences
            // null.
            get { return _installationFile.PackedSize; }
        }

        /// <summary>
        /// Gets the platform.
        /// </summary>
        /// <value>The platform.</value>
        public string Platform
        {
            get { return _bundle.Platform; }
        }

        /// <summary>
        /// Gets a value indicating whether [reboot required].
        /// </summary>
        /// <value><c>true</c> if [reboot required]; otherwise, <c>false</c>.</value>
        public bool RebootRequired
        {
            get { return _bundle.RebootRequired; }
        }

        /// <summary>
        /// Gets the summary.
        /// </summary>
        /// <value>The summary.</value>
        public string Summary
        {
            get { return _summary; }
        }

        /// <summary>
        /// Gets the vendor.
        /// </summary>
        /// <value>The vendor.</value>
        public string Vendor
        {
            get { return _bundle.Vendor; }
        }

        /// <summary>
        /// Gets the version.
        /// </summary>
        /// <value>The version.</value>
        public BundleVersion Version
        {
            get { return _bundle.Version; }
        }

        #endregion

        /// <summary>
        /// Parses a 4.1+ bundle version.
        /// </summary>
        /// <param name="version">The version.</param>
        private void ParseVersion(string version)
        {
            string versionString;

            // Example: "1.2-3@p" gives Platform "@p" and Version "1.2-3"; with no '@' after index
            // 0 the whole string is the version and Platform is empty.
            var separatorIndex = version.LastIndexOf('@');
            if (separatorIndex > 0)
            {
                _bundle.Platform = version.Substring(separatorIndex);
                versionString = version.Substring(0, separatorIndex);
            }
            else
            {
                _bundle.Platform = string.Empty;
                versionString = version;
            }

            _bundle.Version = new BundleVersion(versionString);
        }
    }
}
