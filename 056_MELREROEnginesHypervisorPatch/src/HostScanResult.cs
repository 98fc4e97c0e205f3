/*
 * Builds a per-host patch scan summary from an esxupdate XML response and a patch catalog, and
 * saves or restores it as XML. The scanning constructor copies host and inventory details and
 * reads each vib-scan-data and error element from the response, tallying bundles by package state.
 * FindNewestBundles then groups the bundles by instance id, and EvaluateBulletins checks every
 * catalog bulletin against those groups. ReadXml and WriteXml round-trip the same fields, counts,
 * errors, bundles and bulletins, with bulletins written after bundles because reading a bulletin
 * needs the bundle list already read. The parameterless constructor serves deserialization and
 * leaves the lists null until ReadXml meets matching elements.
 */
using MELRERO.Core;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using MELRERO.Virtual.Vim;

namespace MELRERO.Engines.HypervisorPatch
{
    public sealed class HostScanResult : IXmlSerializable
    {
        /// <summary>
        /// WriteXml always writes this constant as the schemaVersion attribute, whatever
        /// _schemaVersion holds.
        /// </summary>
        private const string CurrentSchemaVersion = "1.0";
        /// <summary>
        /// Set only by the scanning constructor, true when the inventory server is vCenter; ReadXml
        /// does not read it, so a deserialized instance reports false.
        /// </summary>
        private readonly bool _isManagedConnection;
        /// <summary>
        /// Bulletin counts come from EvaluateBulletins or ReadXml, and the public setters let
        /// callers overwrite them.
        /// </summary>
        private int _bulletinInstalledCount;
        private int _bulletinUninstalledCount;
        /// <summary>
        /// The scanning constructor adds each scanned bundle to exactly one of the five bundle
        /// counts, so there their sum equals TotalCount.
        /// </summary>
        private int _bundleInstalledCount;
        private int _bundleOtherCount;
        private int _bundleRetiredCount;
        private int _bundleStagedCount;
        private int _bundleUninstalledCount;
        private DateTime _endTime;
        private List<Data.HypervisorError> _errorCollection;
        private IPAddress _hostIPAddress;
        private string _hostName;
        private string _hostProductName;
        private Guid _hostUuid;
        private InstallationResults _installationResults;
        private string _inventoryName;
        private int _inventoryPort;
        private string _inventoryServerType;
        private string _inventoryTitle;
        private string _inventoryVersion;
        /// <summary>
        /// Taken from the catalog timestamp; when null, WriteXml omits the metadataTimestamp
        /// element.
        /// </summary>
        private DateTime? _metadataTimestamp;
        private Uri _metadataUri;
        /// <summary>
        /// Version from the response's version element; every ScannedBundle is parsed with it, so
        /// it must be set before any bundle is read.
        /// </summary>
        private Version _resultVersion;
        private List<Data.ScannedBulletin> _scannedBulletins;
        private List<Data.ScannedBundle> _scannedBundles;
        private Version _schemaVersion;

        public HostScanResult()
        {
            // A deserialized instance keeps this value only if the input has no hostScanResult
            // element to supply a date.
            _endTime = DateTime.UtcNow;
        }

        public HostScanResult(HostSystem hostSystem, Data.Catalog catalog, Uri metadataUri, string xmlData)
        {
            // hostSystem, catalog and metadataUri are required; xmlData may be null or empty,
            // which yields a result with no bundles, errors or bulletins.
            Argument.NotNull(hostSystem, "hostSystem");
            Argument.NotNull(catalog, "catalog");
            Argument.NotNull(metadataUri, "metadataUri");

            _schemaVersion = new Version(CurrentSchemaVersion);
            _endTime = DateTime.UtcNow;
            _metadataUri = metadataUri;
            _metadataTimestamp = catalog.CatalogTimestamp;
            _scannedBundles = new List<Data.ScannedBundle>();
            _errorCollection = new List<Data.HypervisorError>();
            _scannedBulletins = new List<Data.ScannedBulletin>();

            _inventoryName = hostSystem.InventoryServerName;
            _inventoryTitle = hostSystem.InventoryTitle;
            _inventoryVersion = hostSystem.InventoryVersion;
            _inventoryPort = hostSystem.InventoryPort;
            _inventoryServerType = hostSystem.InventoryServerType.ToString();
            _isManagedConnection = hostSystem.InventoryServerType == VirtualServerType.VMwareVirtualCenter;
            _hostUuid = hostSystem.Uuid;
            _hostName = hostSystem.Name;
            _hostIPAddress = hostSystem.IPAddress;
            _hostProductName = hostSystem.ProductFullName;

            // An empty response skips parsing entirely; the lists stay empty and FindNewestBundles
            // then finds nothing.
            if (!String.IsNullOrEmpty(xmlData))
            {
                using (var memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(xmlData)))
                {
                    using (var xmlReader = XmlReader.Create(memoryStream))
                    {
                        // The response must contain an esxupdate-response element with a version
                        // descendant; a missing one throws InvalidOperationException with the
                        // localized NodeNotFound message naming that element.
                        if (!xmlReader.ReadToDescendant("esxupdate-response"))
                        {
                            throw new InvalidOperationException(
                                String.Format(CultureInfo.CurrentCulture, MELRERO.Engines.HypervisorPatch.Properties.Resources.NodeNotFound_1,
                                "esxupdate-response"));
                        }

                        if (!xmlReader.ReadToDescendant("version"))
                        {
                            throw new InvalidOperationException(
                                String.Format(CultureInfo.CurrentCulture, MELRERO.Engines.HypervisorPatch.Properties.Resources.NodeNotFound_1,
                                "version"));
                        }
                        // ReadElementString leaves the reader on the node after the version end
                        // tag, which is why the loop below is do-while: that node is examined
                        // before the first Read.
                        _resultVersion = new Version(xmlReader.ReadElementString());

                        // Only vib-scan-data and error elements are handled here; every other node
                        // is stepped over one Read at a time.
                        do
                        {
                            if (xmlReader.NodeType == XmlNodeType.Element)
                            {
                                string elementName = xmlReader.Name;

                                if (String.CompareOrdinal(elementName, "vib-scan-data") == 0)
                                {
                                    // The subtree reader confines ScannedBundle to this element;
                                    // once it is closed the outer reader sits on the element's end
                                    // tag, so the loop's Read moves past the whole element.
                                    using (var subReader = xmlReader.ReadSubtree())
                                    {
                                        var scannedBundle = new Data.ScannedBundle(_resultVersion, subReader);
                                        _scannedBundles.Add(scannedBundle);
                                        subReader.Close();

                                        // Update bundle package state counts
                                        if (String.CompareOrdinal(scannedBundle.PackageState, "installed") == 0)
                                        {
                                            _bundleInstalledCount++;
                                        }
                                        else if (String.CompareOrdinal(scannedBundle.PackageState, "uninstalled") == 0)
                                        {
                                            _bundleUninstalledCount++;
                                        }
                                        else if (String.CompareOrdinal(scannedBundle.PackageState, "retired") == 0)
                                        {
                                            _bundleRetiredCount++;
                                        }
                                        else if (String.CompareOrdinal(scannedBundle.PackageState, "staged") == 0)
                                        {
                                            _bundleStagedCount++;
                                        }
                                        else
                                        {
                                            _bundleOtherCount++;
                                        }
                                    }

                                    // In a do-while, continue jumps to the Read condition, so the
                                    // next node is fetched as usual.
                                    continue;
                                }

                                if (String.CompareOrdinal(elementName, "error") == 0)
                                {
                                    // Errors are parsed the same way from their own subtree and
                                    // kept in document order.
                                    using (var subReader = xmlReader.ReadSubtree())
                                    {
                                        var error = new MELRERO.Engines.HypervisorPatch.Data.HypervisorError(subReader);
                                        _errorCollection.Add(error);
                                        subReader.Close();
                                    }
                                    continue;
                                }
                            }
                        }
                        while (xmlReader.Read());
                    }
                }
            }

            // Bulletins are evaluated only when the scan yielded at least one bundle instance;
            // otherwise the bulletin counts stay zero and ScannedBulletins stays empty.
            var instances = FindNewestBundles();
            if (instances.Count > 0)
            {
                EvaluateBulletins(catalog, instances);
            }
        }

        public int BulletinInstalledCount
        {
            get { return _bulletinInstalledCount; }
            set { _bulletinInstalledCount = value; }
        }

        public int BulletinUninstalledCount
        {
            get { return _bulletinUninstalledCount; }
            set { _bulletinUninstalledCount = value; }
        }

        public int BundleInstalledCount
        {
            get { return _bundleInstalledCount; }
        }

        public int BundleOtherCount
        {
            get { return _bundleOtherCount; }
        }

        public int BundleRetiredCount
        {
            get { return _bundleRetiredCount; }
        }

        public IEnumerable<Data.ScannedBundle> Bundles
        {
            get { return _scannedBundles; }
        }

        public int BundleStagedCount
        {
            get { return _bundleStagedCount; }
        }

        public int BundleUninstalledCount
        {
            get { return _bundleUninstalledCount; }
        }

        public DateTime EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        public IEnumerable<Data.HypervisorError> Errors
        {
            get { return _errorCollection; }
        }

        public IPAddress HostIPAddress
        {
            get { return _hostIPAddress; }
        }

        public string HostName
        {
            get { return _hostName; }
        }

        public string HostProductName
        {
            get { return _hostProductName; }
        }

        public Guid HostUuid
        {
            get { return _hostUuid; }
        }

        public InstallationResults InstallationResults
        {
            get { return _installationResults; }
            set { _installationResults = value; }
        }

        public string InventoryServerName
        {
            get { return _inventoryName; }
        }

        public bool IsManagedConnection
        {
            get { return _isManagedConnection; }
        }

        public DateTime? MetadataTimestamp
        {
            get { return _metadataTimestamp; }
        }

        public Uri MetadataUri
        {
            get { return _metadataUri; }
        }

        public Version ResultVersion
        {
            get { return _resultVersion; }
        }

        /// <summary>
        /// The live list is returned, and EvaluateBulletins appends to it through this property.
        /// </summary>
        public IList<Data.ScannedBulletin> ScannedBulletins
        {
            get { return _scannedBulletins; }
        }

        public Version SchemaVersion
        {
            get { return _schemaVersion; }
        }

        /// <summary>
        /// Counts every scanned bundle entry, including several versions of the same instance id.
        /// </summary>
        public int TotalCount
        {
            get
            {
                return _scannedBundles.Count;
            }
        }

        public XmlSchema GetSchema()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reads the flat element sequence WriteXml produces; the host, data and counts wrapper
        /// elements match no branch and are entered by the next Read, so their children are handled
        /// one by one.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            Argument.NotNull(reader, "reader");

            // advanced records that ReadElementString already left the reader on the next element,
            // so the loop must not call Read and skip over it.
            bool advanced = false;
            while (advanced || reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    string elementName = reader.Name;

                    if (String.CompareOrdinal(elementName, "hostScanResult") == 0)
                    {
                        // Both attributes are needed: a missing value makes the Version
                        // constructor or DateTime.Parse throw. RoundtripKind keeps the UTC kind of
                        // a date written with format o.
                        _schemaVersion = new Version(reader.GetAttribute("schemaVersion"));
                        _endTime = DateTime.Parse(reader.GetAttribute("date"), DateTimeFormatInfo.InvariantInfo, DateTimeStyles.RoundtripKind);

                    }
                    else if (String.CompareOrdinal(elementName, "inventoryName") == 0)
                    {
                        _inventoryName = reader.ReadElementString("inventoryName");
                    }
                    else if (String.CompareOrdinal(elementName, "inventoryTitle") == 0)
                    {
                        _inventoryTitle = reader.ReadElementString("inventoryTitle");
                    }
                    else if (String.CompareOrdinal(elementName, "inventoryVersion") == 0)
                    {
                        _inventoryVersion = reader.ReadElementString("inventoryVersion");
                    }
                    else if (String.CompareOrdinal(elementName, "inventoryPort") == 0)
                    {
                        // XmlConvert and invariant-culture parsing match the formats WriteXml
                        // used, so values round-trip regardless of the current culture.
                        _inventoryPort = XmlConvert.ToInt32(reader.ReadElementString("inventoryPort"));
                    }
                    else if (String.CompareOrdinal(elementName, "inventoryServerType") == 0)
                    {
                        _inventoryServerType = reader.ReadElementString("inventoryServerType");
                    }
                    else if (String.CompareOrdinal(elementName, "hostUuid") == 0)
                    {
                        _hostUuid = XmlConvert.ToGuid(reader.ReadElementString("hostUuid"));
                    }
                    else if (String.CompareOrdinal(elementName, "hostName") == 0)
                    {
                        _hostName = reader.ReadElementString("hostName");
                    }
                    else if (String.CompareOrdinal(elementName, "hostIPAddress") == 0)
                    {
                        IPAddress ipAddress;
                        // An unparsable address becomes null instead of throwing.
                        _hostIPAddress = IPAddress.TryParse(reader.ReadElementString("hostIPAddress"), out ipAddress) ? ipAddress : null;
                    }
                    else if (String.CompareOrdinal(elementName, "hostProductName") == 0)
                    {
                        _hostProductName = reader.ReadElementString("hostProductName");
                    }

                    // This chain starts a separate if, so an element already handled above still
                    // passes through these comparisons, none of which can match its name.
                    if (String.CompareOrdinal(elementName, "scanResultVersion") == 0)
                    {
                        // WriteXml puts this in the data section ahead of every bundle, so
                        // _resultVersion is set before any vib-scan-data is parsed.
                        _resultVersion = new Version(reader.ReadElementString("scanResultVersion"));
                    }
                    else if (String.CompareOrdinal(elementName, "metadataUri") == 0)
                    {
                        _metadataUri = new Uri(reader.ReadElementString("metadataUri"));
                    }
                    else if (String.CompareOrdinal(elementName, "metadataTimestamp") == 0)
                    {
                        _metadataTimestamp = DateTime.Parse(reader.ReadElementString("metadataTimestamp"), DateTimeFormatInfo.InvariantInfo, DateTimeStyles.RoundtripKind);
                    }
                    else if (String.CompareOrdinal(elementName, "bundleInstalledCount") == 0)
                    {
                        // Counts are restored as stored, not recomputed from the bundles read
                        // afterwards.
                        _bundleInstalledCount = Int32.Parse(reader.ReadElementString("bundleInstalledCount"), CultureInfo.InvariantCulture);
                    }
                    else if (String.CompareOrdinal(elementName, "bundleOtherCount") == 0)
                    {
                        _bundleOtherCount = Int32.Parse(reader.ReadElementString("bundleOtherCount"), CultureInfo.InvariantCulture);
                    }
                    else if (String.CompareOrdinal(elementName, "bundleRetiredCount") == 0)
                    {
                        _bundleRetiredCount = Int32.Parse(reader.ReadElementString("bundleRetiredCount"), CultureInfo.InvariantCulture);
                    }
                    else if (String.CompareOrdinal(elementName, "bundleStagedCount") == 0)
                    {
                        _bundleStagedCount = Int32.Parse(reader.ReadElementString("bundleStagedCount"), CultureInfo.InvariantCulture);
                    }
                    else if (String.CompareOrdinal(elementName, "bundleUninstalledCount") == 0)
                    {
                        _bundleUninstalledCount = Int32.Parse(reader.ReadElementString("bundleUninstalledCount"), CultureInfo.InvariantCulture);
                    }
                    else if (String.CompareOrdinal(elementName, "bulletinInstalledCount") == 0)
                    {
                        _bulletinInstalledCount = Int32.Parse(reader.ReadElementString("bulletinInstalledCount"), CultureInfo.InvariantCulture);
                    }
                    else if (String.CompareOrdinal(elementName, "bulletinUninstalledCount") == 0)
                    {
                        _bulletinUninstalledCount = Int32.Parse(reader.ReadElementString("bulletinUninstalledCount"), CultureInfo.InvariantCulture);
                    }
                    else if (String.CompareOrdinal(elementName, "error") == 0)
                    {
                        // Lists are created lazily because the parameterless constructor leaves
                        // them null.
                        if (_errorCollection == null)
                        {
                            _errorCollection = new List<Data.HypervisorError>();
                        }

                        using (var subReader = reader.ReadSubtree())
                        {
                            var error = new MELRERO.Engines.HypervisorPatch.Data.HypervisorError(subReader);
                            _errorCollection.Add(error);
                            subReader.Close();
                        }
                    }
                    else if (String.CompareOrdinal(elementName, "vib-scan-data") == 0)
                    {
                        if (_scannedBundles == null)
                        {
                            _scannedBundles = new List<Data.ScannedBundle>();
                        }

                        using (var subReader = reader.ReadSubtree())
                        {
                            var scannedBundle = new MELRERO.Engines.HypervisorPatch.Data.ScannedBundle(_resultVersion, subReader);
                            _scannedBundles.Add(scannedBundle);
                            subReader.Close();
                        }
                    }
                    else if (String.CompareOrdinal(elementName, "scannedBulletin") == 0)
                    {
                        if (_scannedBulletins == null)
                        {
                            _scannedBulletins = new List<Data.ScannedBulletin>();
                        }

                        using (var subReader = reader.ReadSubtree())
                        {
                            // Each bulletin is given the bundles read so far, so bulletin elements
                            // must follow the bundle elements they refer to.
                            var scannedBulletin = new MELRERO.Engines.HypervisorPatch.Data.ScannedBulletin(subReader, _scannedBundles);
                            _scannedBulletins.Add(scannedBulletin);
                            subReader.Close();
                        }
                    }

                    // After a subtree read the reader is on an end tag, so advanced is false and
                    // Read moves on. After ReadElementString it may already be on a sibling:
                    // inventoryName followed by inventoryTitle leaves the reader on
                    // inventoryTitle, advanced becomes true and the next pass handles it directly.
                    advanced = reader.NodeType == XmlNodeType.Element && String.CompareOrdinal(reader.Name, elementName) != 0;
                }
            }
        }

        /// <summary>
        /// Writes host details, data, counts, then errors, bundles and bulletins, in the order
        /// ReadXml depends on.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            Argument.NotNull(writer, "writer");

            writer.WriteStartElement("hostScanResult");
            writer.WriteAttributeString("schemaVersion", new Version(CurrentSchemaVersion).ToString());
            // Format o is the round-trip pattern that ReadXml's RoundtripKind parsing expects.
            writer.WriteAttributeString("date", _endTime.ToString("o", DateTimeFormatInfo.InvariantInfo));

            writer.WriteStartElement("host");
            writer.WriteElementString("inventoryName", _inventoryName);
            writer.WriteElementString("inventoryTitle", _inventoryTitle);
            writer.WriteElementString("inventoryVersion", _inventoryVersion);
            writer.WriteElementString("inventoryPort", XmlConvert.ToString(_inventoryPort));
            writer.WriteElementString("inventoryServerType", _inventoryServerType);
            writer.WriteElementString("hostUuid", XmlConvert.ToString(_hostUuid));
            writer.WriteElementString("hostName", _hostName);
            writer.WriteElementString("hostIPAddress", _hostIPAddress.ToString());
            writer.WriteElementString("hostProductName", _hostProductName);
            writer.WriteEndElement();

            writer.WriteStartElement("data");
            if (_resultVersion != null)
            {
                // Only major and minor are written, so a version of 1.0.3 is stored as 1.0.
                writer.WriteElementString("scanResultVersion", ResultVersion.ToString(2));
            }
            // OriginalString keeps the URI text exactly as given rather than its normalized form.
            writer.WriteElementString("metadataUri", MetadataUri.OriginalString);
            if (_metadataTimestamp.HasValue)
            {
                writer.WriteElementString("metadataTimestamp", _metadataTimestamp.Value.ToString("o", DateTimeFormatInfo.InvariantInfo));
            }
            writer.WriteEndElement();

            writer.WriteStartElement("counts");
            writer.WriteElementString("bundleInstalledCount", XmlConvert.ToString(_bundleInstalledCount));
            writer.WriteElementString("bundleOtherCount", XmlConvert.ToString(_bundleOtherCount));
            writer.WriteElementString("bundleRetiredCount", XmlConvert.ToString(_bundleRetiredCount));
            writer.WriteElementString("bundleStagedCount", XmlConvert.ToString(_bundleStagedCount));
            writer.WriteElementString("bundleUninstalledCount", XmlConvert.ToString(_bundleUninstalledCount));
            writer.WriteElementString("bulletinInstalledCount", XmlConvert.ToString(_bulletinInstalledCount));
            writer.WriteElementString("bulletinUninstalledCount", XmlConvert.ToString(_bulletinUninstalledCount));
            writer.WriteEndElement();

            // The null checks cover an instance from the parameterless constructor whose lists
            // were never created.
            if (Errors != null)
            {
                foreach (var error in Errors)
                {
                    error.WriteXml(writer);
                }
            }

            if (Bundles != null)
            {
                foreach (var scannedBundle in Bundles)
                {
                    scannedBundle.WriteXml(writer);
                }
            }

            if (ScannedBulletins != null)
            {
                foreach (var scannedBulletin in ScannedBulletins)
                {
                    scannedBulletin.WriteXml(writer);
                }
            }
        }

        /// <summary>
        /// The list exists after the scanning constructor; after the parameterless one it exists
        /// only once ReadXml has read an error element.
        /// </summary>
        internal void AddError(Data.HypervisorError error)
        {
            _errorCollection.Add(error);
        }

        /// <summary>
        /// Builds one ScannedBulletin per catalog bulletin. It is installed only if every one of
        /// its bundles has an installed version at least the catalog version, so an empty bundle
        /// list counts as installed. NewerBundles is set when any bundle instance's RequiredBundle
        /// is older than its newest scanned version.
        /// </summary>
        private void EvaluateBulletins(Data.Catalog catalog, IDictionary<string, Data.BundleInstance> bundleInstances)
        {
            // Counts restart at zero so they reflect only the bulletins evaluated here.
            _bulletinInstalledCount = 0;
            _bulletinUninstalledCount = 0;

            foreach (var catalogBulletin in catalog.Bulletins)
            {
                var scannedBulletin = new Data.ScannedBulletin(catalogBulletin);
                bool installed = true;
                bool newerBundles = false;

                foreach (Data.InstallationBundle installationBundle in catalogBulletin.BundleList)
                {
                    // Catalog entries for tzdata@noarch are redirected to tzdata@x86_64 when the
                    // scan has no noarch group, which is the case whenever FindNewestBundles
                    // merged the two ids.
                    string instanceId = (String.CompareOrdinal(installationBundle.InstanceId, "tzdata@noarch") == 0 && !bundleInstances.ContainsKey("tzdata@noarch"))
                        ? "tzdata@x86_64" : installationBundle.InstanceId;
                    // The indexer throws KeyNotFoundException if the scan reported no bundle with
                    // this instance id.
                    var bundleInstance = new Data.BundleInstance(bundleInstances[instanceId], installationBundle);

                    scannedBulletin.Bundles.Add(bundleInstance);

                    // Once a bundle fails this check, later bundles skip it but are still added
                    // and still checked for newer versions. Example: a catalog version of 2.0 with
                    // 1.5 installed, or nothing installed, marks the bulletin not installed.
                    if (installed)
                    {
                        if (bundleInstance.InstalledBundle == null || bundleInstance.InstalledBundle.Version < installationBundle.Version)
                        {
                            installed = false;
                        }
                    }

                    if (!newerBundles && bundleInstance.RequiredBundle.Version < bundleInstance.NewestBundle.Version)
                    {
                        newerBundles = true;
                    }
                }

                scannedBulletin.Installed = installed;
                scannedBulletin.NewerBundles = newerBundles;

                // Appended in catalog order, after the bulletin's bundles and flags are complete.
                ScannedBulletins.Add(scannedBulletin);

                if (scannedBulletin.Installed)
                {
                    _bulletinInstalledCount++;
                }
                else
                {
                    _bulletinUninstalledCount++;
                }
            }
        }

        /// <summary>
        /// Groups scanned bundles by instance id. For each group, Count is the number of entries,
        /// NewestBundle the first entry with the highest version, and InstalledBundle the last
        /// entry whose state is installed. Example: entries for one id at 1.0 installed and 2.0
        /// staged give Count 2, NewestBundle 2.0 and InstalledBundle 1.0.
        /// </summary>
        private Dictionary<string, Data.BundleInstance> FindNewestBundles()
        {
            var bundleInstances = new Dictionary<string, Data.BundleInstance>();

            foreach (var scannedBundle in Bundles)
            {
                if (!bundleInstances.ContainsKey(scannedBundle.InstanceId))
                {
                    var bundleInstance = new Data.BundleInstance(scannedBundle.InstanceId);

                    bundleInstance.Count = 1;

                    bundleInstance.NewestBundle = scannedBundle;

                    if (String.CompareOrdinal(scannedBundle.PackageState, "installed") == 0)
                    {
                        bundleInstance.InstalledBundle = scannedBundle;
                    }

                    bundleInstances.Add(scannedBundle.InstanceId, bundleInstance);
                }
                else
                {
                    var bundleInstance = bundleInstances[scannedBundle.InstanceId];

                    bundleInstance.Count++;

                    // Strict greater-than keeps the earlier entry when versions tie.
                    if (scannedBundle.Version > bundleInstance.NewestBundle.Version)
                    {
                        bundleInstance.NewestBundle = scannedBundle;
                    }

                    if (String.CompareOrdinal(scannedBundle.PackageState, "installed") == 0)
                    {
                        bundleInstance.InstalledBundle = scannedBundle;
                    }
                }
            }

            // When both tzdata ids were scanned they are merged under tzdata@x86_64: the noarch
            // group's newest bundle takes that id and is counted there. It becomes the installed
            // bundle if none was found and its state is installed, while the x86_64 group's
            // NewestBundle is left unchanged.
            if (bundleInstances.ContainsKey("tzdata@noarch") && bundleInstances.ContainsKey("tzdata@x86_64"))
            {
                var bundleInstance = bundleInstances["tzdata@noarch"];

                var installedBundle = bundleInstance.NewestBundle;
                installedBundle.InstanceId = "tzdata@x86_64";

                var otherBundle = bundleInstances["tzdata@x86_64"];
                otherBundle.Count++;
                if (otherBundle.InstalledBundle == null && String.CompareOrdinal(installedBundle.PackageState, "installed") == 0)
                {
                    otherBundle.InstalledBundle = installedBundle;
                }

                bundleInstances.Remove("tzdata@noarch");
            }

            // Only the newest bundle of each remaining group is flagged here; no other entry is
            // changed.
            foreach (var entry in bundleInstances.Values)
            {
                entry.NewestBundle.IsNewestVersion = true;
            }

            return bundleInstances;
        }
    }
}
