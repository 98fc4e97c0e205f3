namespace MELRERO.Engines.HypervisorPatch.Data
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Xml;
    using System.Xml.Serialization;
    using MELRERO.Core;
    using MELRERO.Engines.HypervisorPatch.Data.Properties;

    /// <summary>
    /// Represents a bulletin and its relation to bundles
    /// </summary>
    public class ScannedBulletin : IXmlSerializable
    {
        private readonly List<BundleInstance> _bundles;
        private readonly Bulletin _catalogBulletin;
        private bool _installed;
        private bool _newerBundles;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScannedBulletin" /> class.
        /// </summary>
        /// <param name="catalogBulletin">The catalog bulletin.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="catalogBulletin" /> is null.</exception>
        public ScannedBulletin(Bulletin catalogBulletin)
        {
            // The catalog bulletin supplies every descriptive property below, so it must be
            // present before any getter runs.
            Argument.NotNull(catalogBulletin, nameof(catalogBulletin));

            _bundles = new List<BundleInstance>();
            _catalogBulletin = catalogBulletin;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScannedBulletin" /> class.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="scannedBundles">The scanned bundle collection.</param>
        /// <exception cref="System.ArgumentNullException"><para>Occurs if <paramref name="reader" /> is null.</para><para>-or-</para><para>Occurs if <paramref name="scannedBundles" /> is null.</para></exception>
        public ScannedBulletin(XmlReader reader, IEnumerable<ScannedBundle> scannedBundles)
        {
            Argument.NotNull(reader, nameof(reader));
            Argument.NotNull(scannedBundles, nameof(scannedBundles));

            // Moves onto the scannedBulletin start element so its attributes can be read.
            reader.Read();

            _bundles = new List<BundleInstance>();
            // bool.Parse throws if either attribute is missing or is not "true"/"false", so both
            // attributes are required.
            _installed = bool.Parse(reader.GetAttribute("installed"));
            _newerBundles = bool.Parse(reader.GetAttribute("newerBundles"));

            if (!reader.ReadToDescendant("bulletin"))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.NodeNotFound_1, "bulletin"));
            }

            // The subtree reader limits the Bulletin to its own element; closing it leaves the
            // outer reader on the bulletin's end tag, where the scan for the next element can pick
            // up.
            using (var subtreeReader = reader.ReadSubtree())
            {
                _catalogBulletin = new Bulletin(subtreeReader);
                subtreeReader.Close();
            }

            // Skips whitespace, comments and end tags until the next element, which must be the
            // first bundleInstance.
            do
            {
            }
            while (reader.Read() && (reader.NodeType != XmlNodeType.Element));

            if (string.CompareOrdinal(reader.Name, "bundleInstance") != 0)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.NodeNotFound_1, "bundleInstance"));
            }

            // One pass per bundleInstance element; at least one is required, and the child order
            // requiredBundle/summary, vibFile, newestBundle, then optional installedBundle is
            // fixed.
            do
            {
                var bundleInstance = new BundleInstance(reader.GetAttribute("id"));

                if (!reader.ReadToDescendant("requiredBundle"))
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.NodeNotFound_1, "requiredBundle"));
                }

                var requiredBundleId = reader.GetAttribute("id");

                if (!reader.ReadToDescendant("summary"))
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.NodeNotFound_1, "summary"));
                }

                // ReadElementString leaves the reader just past the summary end tag, which may
                // already be vibFile; otherwise the following sibling search starts from there.
                var bundleSummary = reader.ReadElementString("summary");

                if ((reader.NodeType != XmlNodeType.Element || string.CompareOrdinal(reader.Name, "vibFile") != 0) && !reader.ReadToNextSibling("vibFile"))
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.NodeNotFound_1, "vibFile"));
                }

                InstallationFile installationFile;
                // Same subtree pattern as the bulletin: the outer reader ends on the vibFile end
                // tag.
                using (var subtreeReader = reader.ReadSubtree())
                {
                    installationFile = new InstallationFile(subtreeReader);
                    subtreeReader.Close();
                }

                do
                {
                }
                while (reader.Read() && (reader.NodeType != XmlNodeType.Element));

                if (string.CompareOrdinal(reader.Name, "newestBundle") != 0)
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.NodeNotFound_1, "newestBundle"));
                }

                var newestBundleId = reader.GetAttribute("id");
                string installedBundleId = null;

                // installedBundle is optional; when it is absent InstalledBundle stays unset.
                if (reader.ReadToNextSibling("installedBundle"))
                {
                    installedBundleId = reader.GetAttribute("id");
                }

                // Ids are matched with ordinal string equality, and only the first match is used
                // if ids repeat.
                var scannedBundle = scannedBundles.FirstOrDefault(bundle => bundle.Id == requiredBundleId);

                if (scannedBundle == null)
                {
                    throw new InvalidOperationException(Resources.RequiredBundleNotFound);
                }

                bundleInstance.RequiredBundle = new InstallationBundle(scannedBundle, installationFile, bundleSummary);
                bundleInstance.NewestBundle = scannedBundles.FirstOrDefault(bundle => bundle.Id == newestBundleId);

                if (bundleInstance.NewestBundle == null)
                {
                    throw new InvalidOperationException(Resources.NewestBundleNotFound);
                }

                // Only a non-empty installed id is looked up; an empty attribute counts as not
                // installed rather than as an error.
                if (!string.IsNullOrEmpty(installedBundleId))
                {
                    bundleInstance.InstalledBundle = scannedBundles.FirstOrDefault(bundle => bundle.Id == installedBundleId);

                    if (bundleInstance.InstalledBundle == null)
                    {
                        throw new InvalidOperationException(Resources.InstalledBundleNotFound);
                    }
                }

                // ReadToFollowing searches the rest of the whole input, not only this bulletin, so
                // the caller has to scope the reader to a single scannedBulletin.
                Bundles.Add(bundleInstance);
            }
            while (reader.ReadToFollowing("bundleInstance"));
        }

        #region Properties

        /// <summary>
        /// Gets the bundles.
        /// </summary>
        /// <value>The bundles.</value>
        public IList<BundleInstance> Bundles
        {
            get { return _bundles; }
        }

        /// <summary>
        /// Gets the category.
        /// </summary>
        /// <value>The category.</value>
        public BulletinCategory Category
        {
            get { return _catalogBulletin.Category; }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get { return _catalogBulletin.Description; }
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>The id.</value>
        public string Id
        {
            get { return _catalogBulletin.Id; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this bulletin is installed.
        /// </summary>
        /// <value><c>true</c> if installed; otherwise, <c>false</c>.</value>
        public bool Installed
        {
            get { return _installed; }
            set { _installed = value; }
        }

        /// <summary>
        /// Gets the knowledgebase URI.
        /// </summary>
        /// <value>The knowledgebase URI.</value>
        public Uri KnowledgebaseUri
        {
            get { return _catalogBulletin.KBUri; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [newer bundles].
        /// </summary>
        /// <value><c>true</c> if [newer bundles]; otherwise, <c>false</c>.</value>
        public bool NewerBundles
        {
            get { return _newerBundles; }
            set { _newerBundles = value; }
        }

        /// <summary>
        /// Gets the release date.
        /// </summary>
        /// <value>The release date.</value>
        public DateTime ReleaseDate
        {
            get { return _catalogBulletin.ReleaseDate; }
        }

        /// <summary>
        /// Gets the type of the release.
        /// </summary>
        /// <value>The type of the release.</value>
        public BulletinReleaseType ReleaseType
        {
            get { return _catalogBulletin.ReleaseType; }
        }

        /// <summary>
        /// Gets the replaced by.
        /// </summary>
        /// <value>The replaced by.</value>
        public string ReplacedBy
        {
            get { return _catalogBulletin.ReplacedBy; }
        }

        /// <summary>
        /// Gets the severity.
        /// </summary>
        /// <value>The severity.</value>
        public BulletinSeverity Severity
        {
            get { return _catalogBulletin.Severity; }
        }

        /// <summary>
        /// Gets the summary.
        /// </summary>
        /// <value>The summary.</value>
        public string Summary
        {
            get { return _catalogBulletin.Summary; }
        }

        /// <summary>
        /// Gets the urgency.
        /// </summary>
        /// <value>The urgency.</value>
        public BulletinUrgency Urgency
        {
            get { return _catalogBulletin.Urgency; }
        }

        /// <summary>
        /// Gets the vendor.
        /// </summary>
        /// <value>The vendor.</value>
        public string Vendor
        {
            get { return _catalogBulletin.Vendor; }
        }

        #endregion

        #region IXmlSerializable Members

        /// <summary>
        /// Gets the schema.
        /// </summary>
        /// <returns></returns>
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reads the XML.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public void ReadXml(XmlReader reader)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Writes the XML.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public void WriteXml(XmlWriter writer)
        {
            Argument.NotNull(writer, nameof(writer));

            // Writes the catalog bulletin first and the bundle instances after it, the same order
            // the reading constructor expects.
            writer.WriteStartElement("scannedBulletin");

            writer.WriteAttributeString("id", Id);
            writer.WriteAttributeString("installed", XmlConvert.ToString(Installed));
            writer.WriteAttributeString("newerBundles", XmlConvert.ToString(NewerBundles));

            _catalogBulletin.WriteXml(writer);

            foreach (var bundle in Bundles)
            {
                bundle.WriteXml(writer);
            }

            writer.WriteEndElement();
        }

        #endregion
    }
}
