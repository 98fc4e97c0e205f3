namespace MELRERO.Engines.HypervisorPatch.Data
{
   using System;
   using System.Collections.Generic;
   using System.Globalization;
   using System.Linq;
   using System.Xml;
   using System.Xml.Schema;
   using System.Xml.Serialization;

   /// <summary>
   /// Container for metadata of the bulletins.
   /// </summary>
   public sealed class Bulletin :
      IXmlSerializable
   {
      #region fields

      /// <summary>
      /// Collection of installation bundles assigned to the bulletins.
      /// </summary>
      private readonly List<InstallationBundle> _bundleList;

      /// <summary>
      /// Category of the bulletin.
      /// </summary>
      private readonly BulletinCategory _category;

      /// <summary>
      /// Description of the Bulletin.
      /// </summary>
      private readonly string _description;

      /// <summary>
      /// ID of the bulletin.
      /// </summary>
      private readonly string _id;

      /// <summary>
      /// Address of the Knowledge Base entry.
      /// </summary>
      private readonly Uri _kbUri;

      /// <summary>
      /// Release date of the bulletin.
      /// </summary>
      private readonly DateTime _releaseDate;

      /// <summary>
      /// Release type of the bulletin.
      /// </summary>
      private readonly BulletinReleaseType _releaseType;

      /// <summary>
      /// Security relevance of the bulletin.
      /// </summary>
      private readonly BulletinSeverity _severity;

      /// <summary>
      /// Description of the bulletin.
      /// </summary>
      private readonly string _summary;

      /// <summary>
      /// Status of the bulletin.
      /// </summary>
      private readonly BulletinUrgency _urgency;

      /// <summary>
      /// Vendor of the bulletin.
      /// </summary>
      private readonly string _vendor;

      /// <summary>
      /// Id of the superseding bulletin, set from outside after parsing. An empty string means no
      /// replacement was found, while null means it was never computed.
      /// </summary>
      private string _replacedBy;

      #endregion fields

      /// <summary>
      /// Initializes a new instance of the <see cref="Bulletin" /> class from xml.
      /// </summary>
      /// <param name="reader">The xml representation of the bulletin.</param>
      public Bulletin(XmlReader reader)
      {
         if (reader == null)
         {
            throw new ArgumentNullException("reader");
         }

         // The first Read moves onto the bulletin element itself. The loop then visits only its
         // descendants, so the root's own name is never matched as a field.
         reader.Read(); // discard root element
         _bundleList = new List<InstallationBundle>();
         // Elements the reader does not recognise are skipped. Fields left unset keep their
         // defaults: null for strings, DateTime.MinValue for the date and the zero value for each
         // enum.
         reader.Read();
         while (!reader.EOF)
         {
            if (reader.NodeType == XmlNodeType.Element)
            {
               string node = reader.Name;
               if (string.CompareOrdinal(node, "id") == 0)
               {
                  // ReadElementString already advances past the end tag, so the loop does not
                  // read again after it and a directly adjacent sibling element is still visited.
                  _id = reader.ReadElementString();
               }
               else
               if (string.CompareOrdinal(node, "vendor") == 0)
               {
                  _vendor = reader.ReadElementString();
               }
               else
               if (string.CompareOrdinal(node, "summary") == 0)
               {
                  _summary = reader.ReadElementString();
               }
               else
               if (string.CompareOrdinal(node, "severity") == 0)
               {
                  _severity = InterpretSeverity(reader.ReadElementString());
               }
               else
               if (string.CompareOrdinal(node, "category") == 0)
               {
                  _category = InterpretCategory(reader.ReadElementString());
               }
               else
               if (string.CompareOrdinal(node, "urgency") == 0)
               {
                  _urgency = InterpretUrgency(reader.ReadElementString());
               }
               else
               if (string.CompareOrdinal(node, "releaseType") == 0)
               {
                  _releaseType = InterpretReleaseType(reader.ReadElementString());
               }
               else
               if (string.CompareOrdinal(node, "description") == 0)
               {
                  _description = reader.ReadElementString();
               }
               else
               if (string.CompareOrdinal(node, "kbUrl") == 0)
               {
                  // This throws UriFormatException on an empty or relative kbUrl, which aborts the
                  // parsing of the whole catalog.
                  _kbUri = new Uri(reader.ReadElementString());
               }
               else
               if (string.CompareOrdinal(node, "releaseDate") == 0)
               {
                  // This is parsed with the invariant culture, so catalog dates do not depend on
                  // the machine locale. A malformed date throws.
                  _releaseDate = DateTime.Parse(reader.ReadElementString(), CultureInfo.InvariantCulture);
               }
               else
               if (string.CompareOrdinal(node, "vibList") == 0 &&
                   reader.ReadToDescendant("vib"))
               {
                  do
                  {
                     using (XmlReader subReader = reader.ReadSubtree())
                     {
                        var instance = new InstallationBundle(subReader);
                        // A bundle without an id is dropped. As a result, BundleCount counts only
                        // identifiable bundles.
                        if (instance.Id != null)
                        {
                           _bundleList.Add(instance);
                        }

                        // Closing the subtree reader leaves the outer reader on the end tag of the
                        // vib. ReadToNextSibling needs that position to find the next vib.
                        subReader.Close();
                     }
                  }
                  while (reader.ReadToNextSibling("vib"));
                  reader.Read();
               }
               else
               {
                  reader.Read();
               }
            }
            else
            {
               reader.Read();
            }
         }
      }

      /// <summary>
      /// Returns the number of assigned bundles.
      /// </summary>
      public int BundleCount
      {
         // This is a LINQ Count over the list, so it is O(1) because the List implements
         // ICollection.
         get { return BundleList.Count(); }
      }

      /// <summary>
      /// List of all installation bundles assigned with the bulletin.
      /// </summary>
      public IEnumerable<InstallationBundle> BundleList
      {
         get { return _bundleList; }
      }

      /// <summary>
      /// Gets the bulletin's category.
      /// </summary>
      public BulletinCategory Category
      {
         get { return _category; }
      }

      /// <summary>
      /// Gets the bulletin's description.
      /// </summary>
      public string Description
      {
         get { return _description; }
      }

      /// <summary>
      /// Gets the bulletin's identifier.
      /// </summary>
      public string Id
      {
         get { return _id; }
      }

      /// <summary>
      /// Gets the address of the bulletin's Knowledge Base entry.
      /// </summary>
      public Uri KBUri
      {
         get { return _kbUri; }
      }

      /// <summary>
      /// Gets the bulletin's release date.
      /// </summary>
      public DateTime ReleaseDate
      {
         get { return _releaseDate; }
      }

      /// <summary>
      /// Gets the bulletin's release type.
      /// </summary>
      public BulletinReleaseType ReleaseType
      {
         get { return _releaseType; }
      }

      /// <summary>
      /// Gets/sets the id of the bulletin that replaces this bulletin.
      /// </summary>
      public string ReplacedBy
      {
         get { return _replacedBy; }
         set { _replacedBy = value; }
      }

      /// <summary>
      /// Gets the bulletin's severity.
      /// </summary>
      public BulletinSeverity Severity
      {
         get { return _severity; }
      }

      /// <summary>
      /// Gets the bulletin's summary.
      /// </summary>
      public string Summary
      {
         get { return _summary; }
      }

      /// <summary>
      /// Gets the bulletin's urgency.
      /// </summary>
      public BulletinUrgency Urgency
      {
         get { return _urgency; }
      }

      /// <summary>
      /// Gets the bulletin's vendor.
      /// </summary>
      public string Vendor
      {
         get { return _vendor; }
      }

      #region IXmlSerializable Members

      /// <summary>
      /// Schema retrieval is not supported.
      /// </summary>
      /// <returns>Never returns.</returns>
      public XmlSchema GetSchema()
      {
         // Only the reader constructor and WriteXml are supported. The type is read-only once it
         // has been built.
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
      /// Creates an xml representation of a bulletin.
      /// </summary>
      /// <param name="writer">The writer used for serialization.</param>
      public void WriteXml(XmlWriter writer)
      {
         if (writer == null)
         {
            throw new ArgumentNullException("writer");
         }

         writer.WriteStartElement("bulletin");
         writer.WriteElementString("id", Id);
         writer.WriteElementString("vendor", Vendor);
         writer.WriteElementString("summary", Summary);
         // The enums are written in lower case to match the catalog tokens. Note that BugFix
         // becomes "bugfix" and SecurityFix becomes "securityfix", but Miscellaneous is written as
         // "miscellaneous", not "misc".
         writer.WriteElementString("severity", Severity.ToString().ToLowerInvariant());
         writer.WriteElementString("category", Category.ToString().ToLowerInvariant());
         writer.WriteElementString("urgency", Urgency.ToString().ToLowerInvariant());
         writer.WriteElementString("releaseType", ReleaseType.ToString().ToLowerInvariant());
         writer.WriteElementString("description", Description);
         // The kbUrl element is left out when the source had none, so reading it back leaves
         // KBUri unset instead of failing on an empty address.
         if (KBUri != null)
         {
            writer.WriteElementString("kbUrl", KBUri.OriginalString);
         }
         // The "o" round-trip format keeps both the ticks and the DateTime kind.
         writer.WriteElementString("releaseDate", ReleaseDate.ToString("o", DateTimeFormatInfo.InvariantInfo));
         // WriteElementString writes an empty element when ReplacedBy is null or empty.
         writer.WriteElementString("replacedBy", ReplacedBy);
         writer.WriteEndElement();
      }

      #endregion IXmlSerializable Members

      /// <summary>
      /// Matching is case-sensitive and ordinal. Any unrecognised token, including null from a
      /// missing element, maps to Unknown.
      /// </summary>
      private static BulletinCategory InterpretCategory(string category)
      {
         switch (category)
         {
            case "critical":
               return BulletinCategory.Critical;

            case "general":
               return BulletinCategory.General;

            case "security":
               return BulletinCategory.Security;

            case "enhancement":
               return BulletinCategory.Enhancement;

            case "bugfix":
               return BulletinCategory.BugFix;

            case "securityfix":
               return BulletinCategory.SecurityFix;

            // Both the short and the long spelling map to the same category.
            case "misc":
            case "miscellaneous":
               return BulletinCategory.Miscellaneous;

            default:
               return BulletinCategory.Unknown;
         }
      }

      private static BulletinReleaseType InterpretReleaseType(string releaseType)
      {
         switch (releaseType)
         {
            case "patch":
               return BulletinReleaseType.Patch;

            case "update":
               return BulletinReleaseType.Update;

            case "rollup":
               return BulletinReleaseType.Rollup;

            case "extension":
               return BulletinReleaseType.Extension;

            default:
               return BulletinReleaseType.Unknown;
         }
      }

      private static BulletinSeverity InterpretSeverity(string severity)
      {
         switch (severity)
         {
            case "critical":
               return BulletinSeverity.Critical;

            case "general":
               return BulletinSeverity.General;

            case "security":
               return BulletinSeverity.Security;

            default:
               return BulletinSeverity.Unknown;
         }
      }

      private static BulletinUrgency InterpretUrgency(string urgency)
      {
         // if <urgency /> tag is missing the value is empty and therefor not explicitly defined as Unknown
         if (string.IsNullOrEmpty(urgency))
         {
            // An empty string maps to None, whereas an unrecognised non-empty token maps to
            // Unknown.
            return BulletinUrgency.None;
         }

         switch (urgency)
         {
            case "none":
               return BulletinUrgency.None;

            case "critical":
               return BulletinUrgency.Critical;

            case "important":
               return BulletinUrgency.Important;

            case "moderate":
               return BulletinUrgency.Moderate;

            case "low":
               return BulletinUrgency.Low;

            default:
               return BulletinUrgency.Unknown;
         }
      }
   }
}
