namespace MELRERO.Engines.HypervisorPatch.Data
{
   using System;
   using System.Xml;
   using System.Xml.Schema;
   using System.Xml.Serialization;
   using MELRERO.Core;

   /// <summary>
   /// Represents a scanned bundle instance.
   /// </summary>
   public sealed class BundleInstance :
      IXmlSerializable
   {
      #region Fields

      /// <summary>
      /// The identifier of the bundle instance.
      /// </summary>
      private readonly string _id;

      /// <summary>
      /// The number of bundles found with the same instance id.
      /// </summary>
      private int _count;

      /// <summary>
      /// Information about the bundle installed on the hypervisor.
      /// </summary>
      private ScannedBundle _installedBundle;

      /// <summary>
      /// Information about the latest bundle with the given instance id.
      /// </summary>
      private ScannedBundle _newestBundle;

      /// <summary>
      /// Information about the required bundle.
      /// </summary>
      private InstallationBundle _requiredBundle;

      #endregion Fields

      /// <summary>
      /// Initializes a new instance of the <see cref="BundleInstance"/> class.
      /// </summary>
      /// <param name="id">The identifier of the bundle instance.</param>
      public BundleInstance(string id)
      {
         // The id is required, so every instance can be written out with a non-empty id attribute.
         Argument.NotNullOrEmpty(id, "id");
         _id = id;
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="BundleInstance"/> class.
      /// </summary>
      /// <param name="scanInstance">The bundle instance as it was found during the Scan process.</param>
      /// <param name="requiredBundle">The bundle as it is required by the selected bulletin.</param>
      public BundleInstance(BundleInstance scanInstance, InstallationBundle requiredBundle)
      {
         Argument.NotNull(scanInstance, "scanInstance");
         Argument.NotNull(requiredBundle, "requiredBundle");

         // This copies the scan state and attaches the bundle that the chosen bulletin requires.
         // The scan instance itself is not changed.
         _id = scanInstance.Id;
         _count = scanInstance.Count;
         _installedBundle = scanInstance.InstalledBundle;
         _newestBundle = scanInstance.NewestBundle;
         _requiredBundle = requiredBundle;
      }

      /// <summary>
      /// Gets or sets number of bundles with this id.
      /// </summary>
      public int Count
      {
         get { return _count; }

         // The setter has no range check, so negative values are accepted.
         set { _count = value; }
      }

      /// <summary>
      /// Gets a value indicating whether this instance is effectively installed.
      /// </summary>
      public bool EffectivelyInstalled
      {
         get
         {
            // A newer installed version also counts as installed. For example, installed 6.7.1
            // against required 6.7.0 gives true. This throws if RequiredBundle was never set.
            return _installedBundle != null && _installedBundle.Version >= _requiredBundle.Version;
         }
      }

      /// <summary>
      /// Gets the identifier of the bundle instance.
      /// </summary>
      public string Id
      {
         get { return _id; }
      }

      /// <summary>
      /// Gets or sets the bundle installed on the hypervisor.
      /// </summary>
      /// <value>
      /// The bundle installed.
      /// </value>
      public ScannedBundle InstalledBundle
      {
         get { return _installedBundle; }

         set
         {
            // The setter rejects null, so the only way to get a null InstalledBundle is never to
            // set it. WriteXml relies on that to decide whether to write the element.
            Argument.NotNull(value, "value");
            _installedBundle = value;
         }
      }

      /// <summary>
      /// Gets or sets the latest bundle installed on the hypervisor.
      /// </summary>
      /// <value>
      /// The latest bundle installed.
      /// </value>
      public ScannedBundle NewestBundle
      {
         get { return _newestBundle; }

         set
         {
            Argument.NotNull(value, "value");
            _newestBundle = value;
         }
      }

      /// <summary>
      /// Gets or sets information about the required bundle.
      /// </summary>
      /// <value>
      /// Information about the required bundle.
      /// </value>
      public InstallationBundle RequiredBundle
      {
         get { return _requiredBundle; }

         set
         {
            Argument.NotNull(value, "value");
            _requiredBundle = value;
         }
      }

      #region IXmlSerializable Members

      /// <summary>
      /// Schema retrieval is not supported.
      /// </summary>
      /// <returns>Never returns.</returns>
      public XmlSchema GetSchema()
      {
         throw new NotSupportedException();
      }

      /// <summary>
      /// Reading into an existing instance is not supported.
      /// </summary>
      /// <param name="reader">The reader.</param>
      public void ReadXml(XmlReader reader)
      {
         throw new NotSupportedException();
      }

      /// <summary>
      /// Writes a xml representation of this instance.
      /// </summary>
      /// <param name="writer">The writer.</param>
      public void WriteXml(XmlWriter writer)
      {
         Argument.NotNull(writer, "writer");

         // _requiredBundle and _newestBundle must both be set before writing. Otherwise this
         // throws a NullReferenceException, whereas _installedBundle is optional.
         writer.WriteStartElement("bundleInstance");
         writer.WriteAttributeString("id", Id);

         writer.WriteStartElement("requiredBundle");
         writer.WriteAttributeString("id", _requiredBundle.Id);
         writer.WriteElementString("summary", _requiredBundle.Summary);

         writer.WriteStartElement("vibFile");
         writer.WriteElementString("relativePath", _requiredBundle.InstallationFile.RelativePath);
         // XmlConvert gives culture-independent digits.
         writer.WriteElementString("packedSize", XmlConvert.ToString(_requiredBundle.InstallationFile.PackedSize));

         // The inner element has the same name, "checksum", as its wrapper.
         writer.WriteStartElement("checksum");
         writer.WriteElementString("checksumType", _requiredBundle.InstallationFile.ChecksumType);
         writer.WriteElementString("checksum", _requiredBundle.InstallationFile.Checksum);
         writer.WriteEndElement();

         writer.WriteEndElement(); // vibFile
         writer.WriteEndElement(); // requiredBundle

         writer.WriteStartElement("newestBundle");
         writer.WriteAttributeString("id", _newestBundle.Id);
         writer.WriteEndElement(); // newestBundle

         if (_installedBundle != null)
         {
            writer.WriteStartElement("installedBundle");
            writer.WriteAttributeString("id", _installedBundle.Id);
            writer.WriteEndElement(); // installedBundle
         }

         writer.WriteEndElement(); // bundleInstance
      }

      #endregion IXmlSerializable Members
   }
}
