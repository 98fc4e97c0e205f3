namespace MELRERO.Engines.HypervisorPatch.Data
{
   using System;
   using System.Collections.Generic;
   using System.Globalization;
   using System.IO;
   using System.Linq;
   using System.Xml;
   using MELRERO.Core;
   using MELRERO.Engines.HypervisorPatch.Data.Properties;

   /// <summary>
   /// Container for data of a metadata file.
   /// </summary>
   public sealed class Catalog
   {
      #region fields

      /// <summary>
      /// List of Bulletins in the metadata file.
      /// </summary>
      private readonly List<Bulletin> _bulletins;

      /// <summary>
      /// The timestamp of the catalog.
      /// </summary>
      private DateTime _catalogTimestamp;

      /// <summary>
      /// The version of the catalog.
      /// </summary>
      private string _catalogVersion;

      #endregion fields

      /// <summary>
      /// Initializes a new instance of the <see cref="Catalog" /> class.
      /// </summary>
      /// <param name="catalog">The stream of the Catalog.</param>
      public Catalog(Stream catalog)
      {
         Argument.NotNull(catalog, "catalog");

         _bulletins = new List<Bulletin>();

         // The order matters because FindReplacedBy needs the complete bulletin list.
         ParseCatalog(catalog);

         FindReplacedBy();
      }

      /// <summary>
      /// List of available bulletins.
      /// </summary>
      public IReadOnlyList<Bulletin> Bulletins
      {
         get { return _bulletins; }
      }

      /// <summary>
      /// The timestamp of the catalog.
      /// </summary>
      public DateTime CatalogTimestamp
      {
         get { return _catalogTimestamp; }
      }

      /// <summary>
      /// The version of the catalog.
      /// </summary>
      public string CatalogVersion
      {
         get { return _catalogVersion; }
      }

      /// <summary>
      /// Finds the bulletin that replaces the current one.
      /// </summary>
      private void FindReplacedBy()
      {
         foreach (var bulletin in _bulletins)
         {
            Bulletin replacedByBulletin = null;

            foreach (var potentialReplacement in Bulletins)
            {
               // A candidate with fewer bundles cannot cover every bundle, so it is skipped
               // cheaply. Equals here is reference equality, because Bulletin does not override
               // it.
               if (potentialReplacement.Equals(bulletin) || (potentialReplacement.BundleCount < bulletin.BundleCount))
               {
                  continue;
               }

               bool allReplaced = true;

               foreach (var bundle in bulletin.BundleList)
               {
                  InstallationBundle matchingBundle;

                  // A noarch tzdata bundle counts as replaced by the x86_64 one, since the
                  // instance ids differ between the two architectures.
                  if (bundle.InstanceId == "tzdata@noarch")
                  {
                     matchingBundle = potentialReplacement.BundleList.FirstOrDefault(b => b.InstanceId == "tzdata@x86_64");
                  }
                  else
                  {
                     matchingBundle = potentialReplacement.BundleList.FirstOrDefault(b => b.InstanceId == bundle.InstanceId);
                  }

                  // if not found or older: don't replace
                  if (matchingBundle == null || (matchingBundle.Version < bundle.Version))
                  {
                     allReplaced = false;
                     break;
                  }
               }

               if (allReplaced)
               {
                  // if none selected or first is newer then second
                  if (replacedByBulletin == null || (replacedByBulletin.ReleaseDate > potentialReplacement.ReleaseDate))
                  {
                     // first newer then second
                     replacedByBulletin = potentialReplacement;
                  }
               }
            }

            // A successor released earlier than this bulletin is discarded. Equal dates are kept,
            // so two identical bulletins can replace each other. This is an O(n²·m) pass over the
            // catalog.
            bulletin.ReplacedBy = replacedByBulletin == null || (replacedByBulletin.ReleaseDate < bulletin.ReleaseDate) ? string.Empty : replacedByBulletin.Id;
         }
      }

      /// <summary>
      /// Parses the specified catalog.
      /// </summary>
      /// <param name="stream">The Data of catalog to parse.</param>
      private void ParseCatalog(Stream stream)
      {
         using (var reader = XmlReader.Create(stream))
         {
            ParseXmlCatalog(reader);
         }
      }

      /// <summary>
      /// Parses the specified XML catalog.
      /// </summary>
      /// <param name="reader">The reader.</param>
      private void ParseXmlCatalog(XmlReader reader)
      {
         // Each step moves forward only. The elements metadataResponse, version, timestamp and
         // then the bulletins must appear in this order, with version as the first matching
         // descendant.
         if (!reader.ReadToDescendant("metadataResponse"))
         {
            throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.NodeNotFound_1, "metadataResponse"));
         }

         if (!reader.ReadToDescendant("version"))
         {
            throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.NodeNotFound_1, "version"));
         }

         _catalogVersion = reader.ReadElementString();

         // After ReadElementString the reader already sits on the next node, which may be
         // timestamp itself; otherwise timestamp is searched among the later siblings of version.
         if (!(reader.NodeType == XmlNodeType.Element && reader.Name == "timestamp") && !reader.ReadToNextSibling("timestamp"))
         {
            throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.NodeNotFound_1, "timestamp"));
         }

         _catalogTimestamp = DateTime.Parse(reader.ReadElementString(), CultureInfo.InvariantCulture);

         // Bulletins must be siblings of version and timestamp. Bulletins nested any deeper are
         // not found.
         bool found = (reader.NodeType == XmlNodeType.Element && reader.Name == "bulletin") || reader.ReadToNextSibling("bulletin");
         while (found)
         {
            using (XmlReader subReader = reader.ReadSubtree())
            {
               var bulletin = new Bulletin(subReader);
               _bulletins.Add(bulletin);
            }

            found = reader.ReadToNextSibling("bulletin");
         }
      }
   }
}
