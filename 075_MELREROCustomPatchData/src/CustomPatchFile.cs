using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Globalization;
using MELRERO.Core;
using MELRERO.Engines;
using MELRERO.Engines.Crypto;
using MELRERO.Data.CatalogData;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Data.CatalogData.Patch;
using MELRERO.Core.Collections.Generic;
using MELRERO.Core.Xml;

namespace MELRERO.CustomPatch.Data
{
    /// <summary>
    /// Data access and store that constitutes a custom patch file.
    /// </summary>
    public sealed class CustomPatchFile
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomPatchFile"/> class.
        /// </summary>
        public CustomPatchFile(IEnumerable<AffectedProduct> products)
        {
            // The list is copied so that products created or loaded here can be added without
            // touching the caller's sequence.
            Argument.NotNull(products, "products");
            _availableProducts = products.ToList();

            // Any add, remove or item change in the three owned collections raises FileChanged, so
            // callers can track unsaved edits from one event.
            _bulletins.CustomBulletinCollectionChanged += CustomCollectionChanged;
            _products.CustomProductCollectionChanged += CustomCollectionChanged;
            _patches.CustomPatchCollectionChanged += CustomCollectionChanged;
        }

        /// <summary>
        /// Called when the file changes.
        /// </summary>
        public event EventHandler FileChanged;

        /// <summary>
        /// Called when the file name changes.
        /// </summary>
        public event EventHandler FileNameChanged;

        /// <summary>
        /// Gets the list of available products.
        /// </summary>
        public IReadOnlyList<AffectedProduct> AvailableProducts
        {
            get { return _availableProducts; }
        }

        /// <summary>
        /// Gets the full collection of custom bulletins regardless of association with custom patches.
        /// </summary>
        public CustomBulletinCollection Bulletins
        {
            get { return _bulletins; }
        }

        /// <summary>
        /// Gets a value indicating whether file can be saved without Save As dialog.
        /// </summary>
        public bool CanSaveWithoutSaveAs
        {
            get { return _canSaveWithoutSaveAs; }
        }

        /// <summary>
        /// Gets or sets the file name.
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set 
            {
                this._fileName = value;
                this.OnFileChanged();
                this.OnFileNameChanged();
            }
        }

        /// <summary>
        /// Gets or sets the date and time the file was last modified.
        /// </summary>
        public DateTime LastModifiedTime
        {
            get { return _lastModifiedTime; }
            set
            {
                this._lastModifiedTime = value;
                this.OnFileChanged();
            }
        }

        /// <summary>
        /// Gets the full collection of custom patches.
        /// </summary>
        public CustomPatchCollection Patches
        {
            get { return _patches; }
        }

        /// <summary>
        /// Gets the full collection of custom products regardless of association with custom patches.
        /// </summary>
        public CustomProductCollection Products
        {
            get { return _products; }
        }

        /// <summary>
        /// Gets or sets the one line summary of the file.
        /// </summary>
        public string Summary
        {
            get { return _summary; }
            set 
            {
                _summary = value;
                OnFileChanged();
            }
        }

        /// <summary>
        /// Gets or sets user comment for generating the file.
        /// </summary>
        public string UserComment
        {
            get { return _userComment; }
            set 
            {
                this._userComment = value;
                this.OnFileChanged();
            }
        }

        /// <summary>
        /// Strips any directory and everything up to and including the first "___" in the file
        /// name. For example, "C:\x\ab___Fixes.xml" gives "Fixes.xml", and a name without "___" is
        /// returned whole.
        /// </summary>
        public string UserFriendlyFileName
        {
            get 
            { 
                var name = Path.GetFileName(_fileName);
                // Path.GetFileName returns null only for a null path, so a null file name is
                // passed through unchanged.
                if (name is null) return _fileName;
                var pos = name.IndexOf("___", StringComparison.Ordinal);
                return pos == -1 ? name : name.Substring(pos + 3);
            }
        }

        /// <summary>
        /// Creates a new <see cref="CustomBulletin"/>.
        /// </summary>
        /// <returns>Returns the newly created CustomBulletin.</returns>
        /// <remarks>The Name is made unique amoung all bulletins.</remarks>
        public CustomBulletin CreateNewCustomBulletin()
        {
            var bulletin = new CustomBulletin();
            // Numbering starts at 2, so a first duplicate of the default name gets seed 2 rather
            // than 1.
            MakeNameUnique(bulletin, _bulletins, 2);
            _bulletins.Add(bulletin);
            return bulletin;
        }

        /// <summary>
        /// Creates a new <see cref="UserGeneratedPatch"/>.
        /// </summary>
        /// <returns>Returns the new UserGeneratedPatch..</returns>
        /// <remarks>The Name is made unique among all patches.</remarks>
        public UserGeneratedPatch CreateNewCustomPatch()
        {
            var patch = new UserGeneratedPatch(this);
            MakeNameUnique(patch, _patches, 2);
            _patches.Add(patch);
            return patch;
        }

        /// <summary>
        /// Creates a new CustomProduct.
        /// </summary>
        /// <returns>Returns the newly created CustomProduct.</returns>
        public CustomProduct CreateNewCustomProduct()
        {
            var product = new CustomProduct();
            // Uniqueness is checked against all available products, catalog ones included, not
            // just custom products, because both share one list in the UI.
            MakeNameUnique(product, _availableProducts, 2);
            // New products go into both lists: _availableProducts for selection and _products for
            // saving.
            _availableProducts.Add(product);
            _products.Add(product);
            return product;
        }

        /// <summary>
        /// Deletes the specified custom bulletin.
        /// </summary>
        /// <param name="bulletinToRemove">The bulletin to remove.</param>
        /// <remarks>Removing a bulletin does not remove it from custom patches. You need to do so seperately</remarks>
        public void DeleteCustomBulletin(CustomBulletin bulletinToRemove)
        {
            Argument.NotNull(bulletinToRemove, nameof(bulletinToRemove));
            _bulletins.Remove(bulletinToRemove);
        }

        /// <summary>
        /// Deletes the custom patch.
        /// </summary>
        /// <param name="patchToRemove">The patch.</param>
        public void DeleteCustomPatch(UserGeneratedPatch patchToRemove)
        {
            Argument.NotNull(patchToRemove, nameof(patchToRemove));
            _patches.Remove(patchToRemove);
        }

        /// <summary>
        /// Deletes the specified custom product.
        /// </summary>
        /// <param name="productToRemove">The product to remove.</param>
        public void DeleteCustomProduct(CustomProduct productToRemove)
        {
            Argument.NotNull(productToRemove, nameof(productToRemove));

            // ensure product is removed from patches and the available products
            foreach (var patch in _patches)
            {
                foreach (var product in patch.AffectedProducts)
                {
                    if (productToRemove.Equals(product))
                    { 
                        patch.Remove(product);
                        break;
                    }
                }
            }
            _products.Remove(productToRemove);
            _availableProducts.Remove(productToRemove);
        }

        /// <summary>
        /// Loads a <see cref="CustomPatchFile"/> from the specified path.
        /// </summary>
        /// <param name="path">The file path to load.</param>
        /// <param name="data">The Windows catalog model wrapper.</param>
        /// <param name="skipXsdValidation">if set to <c>true</c> skip XSD validation (for speed).</param>
        /// <returns>Returns the loaded file</returns>
        /// <exception cref="System.IO.FileNotFoundException">Could not find the file to load.</exception>
        /// <exception cref="System.IO.InvalidDataException">The file contents are not valid, according to Schema</exception>
        public static CustomPatchFile LoadFromFile(string path, WindowsPatchCatalogModelWrapper data, bool skipXsdValidation)
        {
            // An empty product list means only products read from the file itself become
            // available.
            return LoadFromFile(path, data, skipXsdValidation, new List<AffectedProduct>(0));
        }

        /// <summary>
        /// Loads a <see cref="CustomPatchFile"/> from the specified path.
        /// </summary>
        /// <param name="path">The file path to load.</param>
        /// <param name="data">The Windows catalog model wrapper.</param>
        /// <param name="skipXsdValidation">if set to <c>true</c> skip XSD validation (for speed).</param>
        /// <returns>Returns the loaded file</returns>
        /// <exception cref="System.IO.FileNotFoundException">Could not find the file to load.</exception>
        /// <exception cref="System.IO.InvalidDataException">The file contents are not valid, according to Schema</exception>
        public static CustomPatchFile LoadFromFile(string path, WindowsPatchCatalogModelWrapper data, bool skipXsdValidation, IEnumerable<AffectedProduct> products)
        {
            Argument.NotNullOrEmpty(path, nameof(path));
            Argument.NotNull(data, nameof(data));
            Argument.NotNull(products, nameof(products));

            var file = new CustomPatchFile(products);
            file.Load(path, data, skipXsdValidation);
            return file;
        }

        /// <summary>
        /// Reads the older encoded format. The caller is responsible for re-saving it in the
        /// current format.
        /// </summary>
        public void LoadLegacyFormat(string path, WindowsPatchCatalogModelWrapper data, bool skipXsdValidation)
        {
            Argument.NotNullOrEmpty(path, nameof(path));
            Argument.NotNull(data, nameof(data));

            if (!File.Exists(path))
            {
                var message = string.Format(CultureInfo.CurrentCulture, Properties.Resources.CouldNotFindFile, path);
                throw new FileNotFoundException(message);
            }
            
            // The path is kept even for legacy files, so a following Save overwrites the same file
            // in the current format.
            _fileName = path;
            _canSaveWithoutSaveAs = true;
            using (var stream = EncodedFile.GetDecodeStream(path))
            {
                Load(data, skipXsdValidation, stream);
            }
        }

        /// <summary>
        /// Saves the custom patch file.
        /// </summary>
        public void Save()
        {
            // Setting the timestamp through the property raises FileChanged before the write.
            // FileMode.Create truncates any existing file.
            LastModifiedTime = DateTime.UtcNow;
            using (var fs = new FileStream(_fileName, FileMode.Create, FileAccess.ReadWrite))
            {
                using (var writer = XmlWriter.Create(fs))
                {
                    writer.WriteStartDocument(false);
                    Serialize(writer);
                    writer.WriteEndDocument();
                }
            }
        }

        /// <summary>
        /// Saves the pack as the specified file.
        /// </summary>
        /// <param name="path">The path to save the file as.</param>
        public void SaveAs(string path)
        {
            Argument.NotNullOrEmpty(path, nameof(path));
            // Set before FileName so that handlers of FileChanged and FileNameChanged already see
            // the file as saveable.
            _canSaveWithoutSaveAs = true;
            FileName = path;
            Save();
        }

        /// <summary>
        /// Adds to products.
        /// </summary>
        /// <param name="newProduct">The new product.</param>
        private void AddToProducts(CustomProduct newProduct)
        {
            _products.Add(newProduct);
            // Catalog-sourced custom products may already be in the available list, so a duplicate
            // entry is avoided.
            if (!_availableProducts.Contains(newProduct))
            {
                _availableProducts.Add(newProduct);
            }
        }

        /// <summary>
        /// Handles the CustomCollectionChanged event of several collections.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void CustomCollectionChanged(object sender, EventArgs args)
        {
            OnFileChanged();
        }

        /// <summary>
        /// Deserializes the file contained in the stream.
        /// </summary>
        /// <param name="reader">The reader.</param>
        private void Deserialize(XmlReader reader, WindowsPatchCatalogModelWrapper model)
        {
            // Flat scan of every node. End elements are skipped, and dispatch is by element name,
            // so child readers must leave the reader inside their own element.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    continue;
                }
                switch (reader.Name)
                {
                    case "UserFriendlyName":
                        // Steps onto the text or CDATA child so that Value holds the content. An
                        // empty element instead yields the next node's value.
                        reader.Read();
                        _summary = reader.Value;
                        break;
                    case "Timestamp":
                        reader.Read();
                        try
                        {
                            _lastModifiedTime = XmlConvert.ToDateTime(reader.Value, XmlDateTimeSerializationMode.RoundtripKind);
                        }
                        catch (FormatException)
                        {
                            // legacy format
                            _lastModifiedTime = DateTime.Parse(reader.Value, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None);
                        }
                        break;
                    case "UserComment":
                        reader.Read();
                        UserComment = reader.Value;
                        break;
                    case "Bulletin":
                        var bulletin = new CustomBulletin();
                        bulletin.Deserialize(reader);
                        _bulletins.Add(bulletin);
                        break;
                    case "Patch":
                        var patch = new UserGeneratedPatch(this);
                        patch.Deserialize(reader, model);
                        _patches.Add(patch);
                        break;
                    case "Product":
                        var product = new CustomProduct();
                        product.Deserialize(reader);
                        AddToProducts(product);
                        break;
                }
            }
        }

        /// <summary>
        /// Detection is by attempting a decode. A Win32Exception from the decoder is taken to mean
        /// the file is plain XML.
        /// </summary>
        private static bool IsLegacyObfuscated(string path)
        {
            try
            {
                using (var stream = EncodedFile.GetDecodeStream(path))
                {
                    if (stream != null) return true;
                }
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Loads the specified custom patch file.
        /// </summary>
        /// <param name="path">The file path to load from.</param>
        /// <param name="data">The Windows catalog model wrapper.</param>
        /// <param name="skipXsdValidation">Skip XSD validation (for speed).</param>
        /// <exception cref="System.IO.FileNotFoundException">Could not find the file to load.</exception>
        /// <exception cref="System.IO.InvalidDataException">The file contents are not valid, according to Schema</exception>
        private void Load(string path, WindowsPatchCatalogModelWrapper data, bool skipXsdValidation)
        {
            if (!File.Exists(path))
            {
                var message = string.Format(CultureInfo.CurrentCulture, Properties.Resources.CouldNotFindFile, path);
                throw new FileNotFoundException(message);
            }
            
            _fileName = path;
            _canSaveWithoutSaveAs = true;

            // Legacy files are converted in place. The encoded original is copied to
            // "<name>.backup", overwriting any earlier backup, before Save replaces it with XML.
            if (IsLegacyObfuscated(path))
            {
                LoadLegacyFormat(path, data, skipXsdValidation);
                File.Copy(_fileName, _fileName + ".backup", true);
                Save();
            }
            else
            {
                LoadCurrentFormat(path, data, skipXsdValidation);
            }
        }

        /// <summary>
        /// Loads the file in the stream, validating the contents if specified.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="skipXsdValidation">Skip XSD validation (for speed).</param>
        private void Load(WindowsPatchCatalogModelWrapper data, bool skipXsdValidation, Stream stream)
        {
            Argument.NotNull(stream, nameof(stream));
            var settings = new XmlReaderSettings
            {
                IgnoreComments = true, 
                IgnoreProcessingInstructions = true, 
                IgnoreWhitespace = true
            };
            
            if (!skipXsdValidation)
            {
                settings.ValidationType = ValidationType.Schema;
                var assembly = typeof(CustomPatchFile).Assembly;
                // The schema is embedded in the assembly. A null resolver prevents the schema
                // reader from fetching external resources.
                using (var resource = assembly.GetManifestResourceStream(typeof(CustomPatchFile), "Resources.CustomPatch.xsd"))
                using (var schemaReader = XmlReader.Create(resource, new XmlReaderSettings { XmlResolver = null }))
                {
                    settings.Schemas.Add(XmlSchema.Read(schemaReader, null));
                }

                // The handler throws, so the first schema error aborts loading with
                // InvalidDataException.
                settings.ValidationEventHandler += SchemaValidationHandler;
            }
            
            try
            {
                // Rewinds the stream in case the decoder or the caller has already read from it.
                stream.Position = 0;
                using (var reader = XmlReader.Create(stream, settings))
                {
                    Deserialize(reader, data);
                }

                // Runs after the whole document is read, because products can appear after the
                // patches that reference them.
                foreach (var patch in _patches)
                {
                    patch.ReconcileAffectedProducts(_availableProducts);
                }
            }
            finally
            {
                // Removes the handler in the finally block so that it is detached even when
                // validation throws.
                if (!skipXsdValidation)
                {
                    settings.ValidationEventHandler -= SchemaValidationHandler;
                }
            }
        }

        private void LoadCurrentFormat(string path, WindowsPatchCatalogModelWrapper data, bool skipXsdValidation)
        {
            try
            {
                using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    Load(data, skipXsdValidation, stream);
                }
            }
            catch (XmlException e)
            {
                // Malformed XML is traced and then reported as invalid data, like schema failures.
                Trace.Out().Warning("Failed to load '{0}' due to error '{1}'.", path, e.Message);
                throw new InvalidDataException(e.Message, e);
            }
        }

        /// <summary>
        /// Makes the name unique by incrementing the name's seed until the name is unique.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="namedItem">The named item.</param>
        /// <param name="uniqueSet">The unique sets.</param>
        /// <param name="countIter">The initial count iterator.</param>
        private static void MakeNameUnique<T>(NamedItem namedItem, ICollection<T> uniqueSet, int countIter) where T : NamedItem
        {
            // Recursive restart: after a rename the inner call rescans the whole set with the next
            // seed, so the final name differs from every item ignoring case. Loops on in the outer
            // foreach are harmless once the name is unique.
            foreach (var item in uniqueSet)
            {
                if (string.Equals(namedItem.Name, item.Name, StringComparison.OrdinalIgnoreCase))
                {
                    namedItem.Name = namedItem.FormatNameString(countIter);
                    MakeNameUnique(namedItem, uniqueSet, countIter + 1);
                }
            }
        }

        /// <summary>
        /// Called when the file changes.
        /// </summary>
        private void OnFileChanged()
        {
            FileChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called when the file name changes.
        /// </summary>
        private void OnFileNameChanged()
        {
            FileNameChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Schemas the validation handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Xml.Schema.ValidationEventArgs"/> instance containing the event data.</param>
        /// <exception cref="System.IO.InvalidDataException">Invalid file data.</exception>
        private static void SchemaValidationHandler(object sender, ValidationEventArgs e)
        {
            // The separator line and blank lines put the schema message apart from any text a
            // caller prepends.
            throw new InvalidDataException(
                string.Format(CultureInfo.InvariantCulture, "{0}-------------------------------{0}{0}{1}", Environment.NewLine, e.Exception.Message), e.Exception);
        }

        /// <summary>
        /// Serializes the file way.
        /// </summary>
        /// <param name="writer">The stream.</param>
        private void Serialize(XmlWriter writer)
        {
            // Element order here must match the embedded schema, or the file fails validation on
            // the next load.
            writer.WriteStartElement("Custom", Namespace);

            writer.WriteStartElement("UserFriendlyName");
            // CDATA keeps user text verbatim. Text containing "]]>" is split by XmlWriter.
            writer.WriteCData(_summary);
            writer.WriteEndElement();
            writer.WriteElementString("Timestamp", XmlConvert.ToString(_lastModifiedTime, XmlDateTimeSerializationMode.RoundtripKind));
            writer.WriteStartElement("UserComment");
            writer.WriteCData(_userComment);
            writer.WriteEndElement();

            _bulletins.Serialize(writer);
            _patches.Serialize(writer);
            _products.Serialize(writer);

            writer.WriteEndElement();
        }

        private readonly CustomBulletinCollection _bulletins = new CustomBulletinCollection();
        private readonly List<AffectedProduct> _availableProducts;
        private bool _canSaveWithoutSaveAs;
        private string _fileName = Properties.Resources.DefaultNewCustomPatchFileName;
        private DateTime _lastModifiedTime = DateTime.UtcNow;
        private readonly CustomPatchCollection _patches = new CustomPatchCollection();
        private readonly CustomProductCollection _products = new CustomProductCollection();
        private string _summary = string.Empty;
        private string _userComment = string.Empty;

        internal const string Namespace = "http://www.calvavex.com/SchemaHFNetChk6CustomPatch";
    }
}
