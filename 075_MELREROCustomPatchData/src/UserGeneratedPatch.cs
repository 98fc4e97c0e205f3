/*
 * Holds one user-defined patch and reads and writes it as a Patch XML element: its identifiers,
 * descriptive text, patch type, severity, affected products, file and registry checks, deployment
 * settings and per-language download addresses. Property setters and check edits raise
 * CustomPatchChanged, which CustomPatchCollection listens to. The constructor also routes the
 * three change-notifying collections into the same event. Loading takes two steps: Deserialize
 * records affected products only as stubs from the file, and ReconcileAffectedProducts must then
 * be called with the available products to turn those stubs into real entries. Serialize writes
 * the same structure back, including an ApplyToAllSystems marker when no products are set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MELRERO.Core;
using System.Xml;
using MELRERO.Core.Xml;
using MELRERO.Data.CatalogData.PatchPackaging;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Data.CatalogData;

namespace MELRERO.CustomPatch.Data
{
    public sealed class UserGeneratedPatch : NamedItem
    {
        public UserGeneratedPatch(CustomPatchFile containingFile)
        {
            _containingFile = containingFile;

            // With these subscriptions, a change reported by the file-check, registry-check or
            // affected-product collection surfaces as this patch's CustomPatchChanged.
            _filesChecks.ItemChanged += ItemChanged;
            _registryChecks.ItemChanged += ItemChanged;
            _affectedProducts.ItemChanged += ItemChanged;
        }

        public event EventHandler CustomPatchChanged;

        public IReadOnlyCollection<AffectedProduct> AffectedProducts
        {
            get { return _affectedProducts; }
        }

        /// <summary>
        /// Returns a new array on each call, so callers get a snapshot of the unreconciled stubs
        /// read by Deserialize and cannot change the list.
        /// </summary>
        internal AffectedProduct[] AffectedProductsAndServicePacks
        {
            get { return _affectedProductsAndServicePacks.ToArray(); }
        }

        public string BaseFileName
        {
            get { return _baseFileName; }

            set
            {
                _baseFileName = value;
                OnCustomPatchChanged();
            }
        }

        public string Bulletin
        {
            get { return _bulletin; }

            set
            {
                _bulletin = value;
                OnCustomPatchChanged();
            }
        }

        public string Comment
        {
            get { return _comment; }

            set
            {
                _comment = value;
                OnCustomPatchChanged();
            }
        }

        public CustomPatchFile ContainingFile
        {
            get { return _containingFile; }
        }

        public IEnumerable<FileCheck> FilesChecks
        {
            get { return _filesChecks; }
        }

        public long FileSizeBytes
        {
            get { return _fileSizeBytes; }

            set
            {
                _fileSizeBytes = value;
                OnCustomPatchChanged();
            }
        }

        public string InstallSwitches
        {
            get { return _installSwitches; }

            set
            {
                _installSwitches = value;
                OnCustomPatchChanged();
            }
        }

        public string KB
        {
            get { return _kb; }
        }

        public ICollection<ContentLanguage> Languages
        {
            get { return _supportedLanguages; }
        }

        public Guid PatchId
        {
            get { return _patchId; }
        }

        /// <summary>
        /// PatchName is the GUID text, not the KB or display name; for a new patch it is random
        /// because _patchId defaults to Guid.NewGuid().
        /// </summary>
        public string PatchName
        {
            get { return _patchId.ToString(); }
        }

        public PatchTypeItem PatchType
        {
            get { return _patchType; }

            set
            {
                _patchType = value;
                OnCustomPatchChanged();
            }
        }

        public IEnumerable<RegistryCheck> RegistryChecks
        {
            get { return _registryChecks; }
        }

        public MSSeverityItem Severity
        {
            get { return _severity; }

            set
            {
                _severity = value;
                OnCustomPatchChanged();
            }
        }

        /// <summary>
        /// Unlike AddFileCheck, this makes no direct OnCustomPatchChanged call; any notification
        /// comes through the ItemChanged subscription made in the constructor.
        /// </summary>
        public void Add(AffectedProduct affectedProduct)
        {
            Argument.NotNull(affectedProduct, "affectedProduct");

            _affectedProducts.Add(affectedProduct);
        }

        public void AddBatch(IReadOnlyList<AffectedProduct> affectedProducts)
        {
            Argument.NotNull(affectedProducts, "affectedProducts");

            _affectedProducts.AddBatch(affectedProducts);
        }

        public void AddFileCheck(FileCheck newFileCheck)
        {
            _filesChecks.Add(newFileCheck);
            OnCustomPatchChanged();
        }

        public void AddRegistryCheck(RegistryCheck newRegCheck)
        {
            _registryChecks.Add(newRegCheck);
            OnCustomPatchChanged();
        }

        public void ClearAffectedProducts()
        {
            _affectedProducts.Clear();
        }

        public void Deserialize(XmlReader reader, WindowsPatchCatalogModelWrapper data)
        {
            Argument.NotNull(reader, "reader");
            Argument.NotNull(data, "data");

            // Only the language list is reset before reading; the other collections keep what they
            // already hold.
            _supportedLanguages.Clear();

            // _kb and _patchId are assigned directly to fields, so they raise no change event.
            // Comment and Bulletin go through their setters and raise CustomPatchChanged once
            // each. Guid.Parse throws if the Name attribute is not a GUID.
            _kb = reader.GetAttributeAsString("SQNumber");
            _patchId = Guid.Parse(reader.GetAttributeAsString("Name"));
            Comment = reader.GetAttributeAsString("PatchComment");
            Bulletin = reader.GetAttributeAsString("Bulletin");

            // The file stores PatchTypeItem.Value, so matching is on Value rather than Bit: a
            // stored 4 picks the first catalog type with Bit 3. With no attribute or no match, the
            // current _patchType stays, which on a new patch is the Bit 1 default.
            var patchTypeFromFile = reader.GetOptionalAttributeAsInt32("PatchType");

            if (patchTypeFromFile.HasValue)
            {
                var pItem = data.Types.Where(nvPair => nvPair.Value == patchTypeFromFile.Value);

                foreach (var pt in pItem)
                {
                    _patchType = pt;
                    break;
                }
            }

            // Severity is matched on Id directly and the first catalog entry with that Id wins.
            // Otherwise the existing severity is kept, which on a new patch is None with Id 0.
            var severityFromFile = reader.GetOptionalAttributeAsInt32("MSSeverityID");

            if (severityFromFile.HasValue)
            {
                var pItem = data.Severities.Where(nvPair => nvPair.Id == severityFromFile);

                foreach (var ms in pItem)
                {
                    _severity = ms;
                    break;
                }
            }

            // Every node that is not an end tag, including start tags of nested elements, goes to
            // DeserializeNonPatchData, which acts on the node's name. End tags other than Patch
            // are skipped, so the loop runs until the Patch end tag or the end of input.
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    default:
                        {
                            DeserializeNonPatchData(reader, data);
                            break;
                        }

                    case XmlNodeType.EndElement:
                        {
                            if (reader.Name == "Patch")
                            {
                                // I don't read the EndElement, caller is expected to read.
                                return;
                            }

                            break;
                        }
                }
            }
        }

        public void Remove(AffectedProduct affectedProduct)
        {
            Argument.NotNull(affectedProduct, "affectedProduct");

            _affectedProducts.Remove(affectedProduct);
        }

        public void RemoveFileCheck(FileCheck fileCheckToRemove)
        {
            _filesChecks.Remove(fileCheckToRemove);
            OnCustomPatchChanged();
        }

        public void RemoveRegistryCheck(RegistryCheck regCheckToRemove)
        {
            _registryChecks.Remove(regCheckToRemove);
            OnCustomPatchChanged();
        }

        public void Serialize(XmlWriter writer)
        {
            Argument.NotNull(writer, "writer");

            writer.WriteStartElement("Patch", "http://www.calvavex.com/SchemaHFNetChk6CustomPatch");

            writer.WriteAttributeString("SQNumber", _kb);
            writer.WriteAttributeString("Name", XmlConvert.ToString(_patchId)); // PatchId
            // PatchType is written as PatchTypeItem.Value, the same integer Deserialize matches
            // on, so a Bit 6 type is stored as 32.
            writer.WriteAttributeString("PatchType", XmlConvert.ToString(_patchType.Value));
            writer.WriteAttributeString("PatchComment", Comment);
            writer.WriteAttributeString("MSSeverityID", XmlConvert.ToString(_severity.Id));
            writer.WriteAttributeString("Bulletin", Bulletin);

            // An empty product list is written as the ApplyToAllSystems marker.
            // DeserializeNonPatchData answers that marker by clearing the stubs, so an empty list
            // survives a round trip.
            writer.WriteStartElement("AffectedProducts");

            if (_affectedProducts.Count == 0)
            {
                // Empty element means apply to all systems.
                writer.WriteElementString("ApplyToAllSystems", string.Empty);
            }
            else
            {
                foreach (AffectedProduct ap in _affectedProducts)
                {
                    ap.SerializeAffectedProduct(writer);
                }
            }

            writer.WriteEndElement();

            // The FileChecks and RegChecks wrappers are left out entirely when empty. The reader
            // needs no wrapper because it acts on each FileCheck and RegCheck element by name.
            if (_filesChecks.Count > 0)
            {
                writer.WriteStartElement("FileChecks");

                foreach (FileCheck fc in _filesChecks)
                {
                    fc.Serialize(writer);
                }

                writer.WriteEndElement();
            }

            if (_registryChecks.Count > 0)
            {
                writer.WriteStartElement("RegChecks");

                foreach (RegistryCheck rc in _registryChecks)
                {
                    rc.Serialize(writer);
                }

                writer.WriteEndElement();
            }

            // Languages are written inside Deployment, which matches DeserializeNonPatchData,
            // whose language loop also stops on a Deployment end tag.
            writer.WriteStartElement("Deployment");

            writer.WriteAttributeString("Type", "1");
            writer.WriteAttributeString("DefaultSwitches", _installSwitches);
            writer.WriteAttributeString("Filesize", XmlConvert.ToString(_fileSizeBytes));
            writer.WriteAttributeString("BaseFilename", _baseFileName);

            if (_supportedLanguages.Count > 0)
            {
                writer.WriteStartElement("Languages");

                foreach (ContentLanguage cl in _supportedLanguages)
                {
                    writer.WriteStartElement("Language");

                    writer.WriteAttributeString("ID", cl.LegacyName);

                    // A DownloadUri attribute is written only for languages with a non-null entry
                    // in _patchDownloadUris; other languages get just their ID.
                    if (_patchDownloadUris.ContainsKey(cl) && 
                        _patchDownloadUris[cl] != null)
                    {
                        writer.WriteAttributeString("DownloadUri", _patchDownloadUris[cl].ToString());
                    }

                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }

            // The two closing calls end Deployment and then Patch, in that order.
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Seed 42 gives C000042. The format pads to at least six digits, so seed 1234567 gives
        /// C1234567. The default _kb, C000001, has this same shape.
        /// </summary>
        public override string FormatNameString(int seed)
        {
            return string.Format(
                CultureInfo.InvariantCulture, "C{0:000000}", seed);
        }

        // Name Property - our synonym for KB.

        public override string Name
        {
            get
            {
                return _kb;
            }

            // Setting Name raises the base class's name notification first and then
            // CustomPatchChanged.
            set
            {
                _kb = value;
                OnNameChanged();
                OnCustomPatchChanged();
            }
        }

        internal void ReconcileAffectedProducts(IReadOnlyList<AffectedProduct> availableProducts)
        {
            // No stubs, whether from an ApplyToAllSystems marker or a file with no products, means
            // apply to all systems, which is represented by an empty _affectedProducts.
            if (_affectedProductsAndServicePacks.Count == 0)
            {
                _affectedProducts.Clear();
                return;
            }

            foreach (AffectedProduct apStub in _affectedProductsAndServicePacks)
            {
                // Must create local copy of variable being closed over.
                AffectedProduct apStubLocal = apStub;

                // A stub matches a catalog product when both ProductUid and ServicePackUid are
                // equal. Only the first match is added, and a stub with no match adds nothing. For
                // example, two stubs for the same product with different service packs add two
                // entries.
                var ap = availableProducts.Where(prod =>
                    prod.ProductUid == apStubLocal.ProductUid &&
                    prod.ServicePackUid == apStubLocal.ServicePackUid);

                foreach (var a in ap)
                {
                    _affectedProducts.Add(a);
                    break;
                }
            }
        }

        private void DeserializeNonPatchData(XmlReader reader, WindowsPatchCatalogModelWrapper data)
        {
            switch (reader.Name)
            {
                case "AffectedProduct":
                    {
                        // AffectedProduct elements are kept only as stubs here; they become
                        // entries in _affectedProducts through ReconcileAffectedProducts.
                        _affectedProductsAndServicePacks.Add(
                            AffectedProduct.CreateFromReader(reader));

                        break;
                    }

                case "FileCheck":
                    {
                        // Checks are added through AddFileCheck and AddRegistryCheck, so each one
                        // raises CustomPatchChanged during loading.
                        var fileCheck = new FileCheck();
                        fileCheck.Deserialize(reader);
                        AddFileCheck(fileCheck);
                        break;
                    }

                case "RegCheck":
                    {
                        var rc = new RegistryCheck();
                        rc.Deserialize(reader);
                        AddRegistryCheck(rc);
                        break;
                    }

                case "Deployment":
                    {
                        // Deployment attributes go straight to the fields without raising events.
                        // A missing Filesize becomes 0, and a missing BaseFilename becomes an
                        // empty string; any given name has surrounding whitespace trimmed.
                        _installSwitches = 
                            reader.GetOptionalAttributeAsString("DefaultSwitches");

                        _fileSizeBytes =
                            reader.GetOptionalAttributeAsInt64("Filesize") ?? 0;

                        _baseFileName = (reader.GetOptionalAttributeAsString(
                            "BaseFilename") ?? string.Empty).Trim();

                        break;
                    }

                case "Languages":
                    {
                        // This inner loop consumes nodes up to the Languages end tag and then
                        // returns. The outer Deserialize loop resumes after it and never sees the
                        // Language elements itself.
                        while (reader.Read())
                        {
                            switch (reader.NodeType)
                            {
                                default:
                                    {
                                        // Each node that is not an end tag is looked up by its ID
                                        // attribute against the catalog languages' LegacyName,
                                        // ignoring case.
                                        if (data != null)
                                        {
                                            string languageIdFromFile = reader.GetOptionalAttributeAsString("ID");

                                            string customPatchDownloadUri = reader.GetOptionalAttributeAsString(
                                                "DownloadUri");

                                            // new Uri throws for a non-empty value that is not a
                                            // valid absolute URI.
                                            var downloadUri = string.IsNullOrEmpty(customPatchDownloadUri) ? null : new Uri(customPatchDownloadUri);

                                            var pItem = data.Languages.Where(
                                                language => string.Equals(
                                                    language.LegacyName, languageIdFromFile, StringComparison.OrdinalIgnoreCase));

                                            // Only the first matching catalog language is taken.
                                            // If the same language appears twice with a download
                                            // address, Dictionary.Add throws on the duplicate key.
                                            foreach (var l in pItem)
                                            {
                                                _supportedLanguages.Add(l);
                                                if (downloadUri != null)
                                                {
                                                    _patchDownloadUris.Add(l, downloadUri);
                                                }
                                                break;
                                            }
                                        }

                                        break;
                                    }

                                case XmlNodeType.EndElement:
                                    {
                                        switch (reader.Name)
                                        {
                                            case "Languages":
                                                {
                                                    return;
                                                }

                                            case "Deployment":
                                                {
                                                    // I don't read the EndElement, caller is expected to read.
                                                    return;
                                                }
                                        }

                                        break;
                                    }
                            }
                        }

                        break;
                    }

                case "ApplyToAllSystems":
                    {
                        // ApplyToAllSystems discards any stubs already read, so
                        // ReconcileAffectedProducts later leaves the product list empty.
                        _affectedProductsAndServicePacks.Clear();
                        break;
                    }
            }
        }

        /// <summary>
        /// A change reported by the check or product collections is passed on as this patch's
        /// CustomPatchChanged.
        /// </summary>
        private void ItemChanged(object sender, EventArgs e)
        {
            OnCustomPatchChanged();
        }

        private void OnCustomPatchChanged()
        {
            // The handler is read once into a local so the null check and the call use the same
            // delegate.
            var changed = CustomPatchChanged;
            changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// NoBulletin is the initial Bulletin value for a new patch.
        /// </summary>
        public const string NoBulletin = "-1";

        private readonly
            ChangeNotifyItemCollection<AffectedProduct> _affectedProducts =
            new ChangeNotifyItemCollection<AffectedProduct>();

        /// <summary>
        /// Holds AffectedProduct stubs read from XML until ReconcileAffectedProducts resolves them
        /// against the available products.
        /// </summary>
        private readonly List<AffectedProduct> _affectedProductsAndServicePacks =
            new List<AffectedProduct>();

        private readonly CustomPatchFile _containingFile;
        private readonly ChangeNotifyItemCollection<FileCheck> _filesChecks = new ChangeNotifyItemCollection<FileCheck>();

        /// <summary>
        /// Keyed by catalog language; only languages read with a non-empty DownloadUri get an
        /// entry.
        /// </summary>
        private readonly Dictionary<ContentLanguage, Uri> _patchDownloadUris =
            new Dictionary<ContentLanguage, Uri>();

        private readonly ChangeNotifyItemCollection<RegistryCheck> _registryChecks = new ChangeNotifyItemCollection<RegistryCheck>();
        private readonly List<ContentLanguage> _supportedLanguages = new List<ContentLanguage>();
        /// <summary>
        /// A new patch starts with a single-space base file name, while a loaded one gets the
        /// trimmed attribute value.
        /// </summary>
        private string _baseFileName = " ";
        private string _bulletin = NoBulletin;
        private string _comment = string.Empty;
        private long _fileSizeBytes;
        private string _installSwitches = string.Empty;
        private string _kb = "C000001";
        private Guid _patchId = Guid.NewGuid();

        /// <summary>
        /// These defaults stay when a patch is new or a file omits or fails to match PatchType or
        /// MSSeverityID: the Bit 1 security type and severity Id 0.
        /// </summary>
        private PatchTypeItem _patchType =
            new PatchTypeItem(new PatchType(1, "Security Patches"));

        private MSSeverityItem _severity =
            new MSSeverityItem(new Severity(0, "None", string.Empty));
    }
}
