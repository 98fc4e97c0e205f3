namespace MELRERO.Engines.HypervisorPatch.Data
{
   using System;
   using System.Xml;
   using MELRERO.Core;

   /// <summary>
   /// Representation of a single installed bulletin on a hypervisor.
   /// </summary>
   public sealed class InstalledBulletin
   {
      #region fields

      /// <summary>
      /// ID of the bulletin.
      /// </summary>
      private readonly string _id;

      /// <summary>
      /// Date of installation of the bulletin.
      /// </summary>
      private readonly DateTime _installDate;

      /// <summary>
      /// True if the bulletin has installed Bundles which are newer than the ones of the bulletin itself, otherwise false.
      /// </summary>
      private readonly bool _newerBundles;

      /// <summary>
      /// Date of release of the bulletin.
      /// </summary>
      private readonly DateTime _releaseDate;

      /// <summary>
      /// Summary of the bulletin.
      /// </summary>
      private readonly string _summary;

      #endregion fields

      /// <summary>
      /// Initializes a new instance of the <see cref="InstalledBulletin" /> class.
      /// </summary>
      /// <param name="resultVersion">The version of the xml result.</param>
      /// <param name="reader">The reader used to parse the xml result.</param>
      public InstalledBulletin(System.Version resultVersion, XmlReader reader)
      {
         // resultVersion is checked but not used while parsing.
         if (reader == null)
         {
            throw new ArgumentNullException("reader");
         }

         if (resultVersion == null)
         {
            throw new ArgumentNullException("resultVersion");
         }

         // This skips the bulletin root element, so only its child elements are matched.
         reader.Read(); // discard root element

         while (!reader.EOF)
         {
            if (reader.NodeType == XmlNodeType.Element)
            {
               string node = reader.Name;
               if (string.CompareOrdinal(node, "id") == 0)
               {
                  _id = reader.ReadElementString();
               }
               else
               if (string.CompareOrdinal(node, "summary") == 0)
               {
                  _summary = reader.ReadElementString();
               }
               else
               if (string.CompareOrdinal(node, "releaseDate") == 0)
               {
                  // Unlike the catalog dates, this uses current-culture parsing. An invalid date
                  // becomes DateTime.MinValue instead of throwing.
                  if (!DateTime.TryParse(reader.ReadElementString(), out _releaseDate))
                  {
                     _releaseDate = DateTime.MinValue;
                  }
               }
               else
               if (string.CompareOrdinal(node, "installDate") == 0)
               {
                  if (!DateTime.TryParse(reader.ReadElementString(), out _installDate))
                  {
                     _installDate = DateTime.MinValue;
                  }
               }
               else
               if (string.CompareOrdinal(node, "newerVibs") == 0)
               {
                  // Only "true" or "false" in any case is accepted. Anything else, or a missing
                  // element, leaves the value false.
                  if (!bool.TryParse(reader.ReadElementString(), out _newerBundles))
                  {
                     _newerBundles = false;
                  }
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
      /// Gets the ID of the bulletin.
      /// </summary>
      public string Id
      {
         get { return _id; }
      }

      /// <summary>
      /// Gets the date of installation of the bulletin.
      /// </summary>
      public DateTime InstallDate
      {
         get { return _installDate; }
      }

      /// <summary>
      /// Gets a value indicating whether true if the bulletin has installed Bundles which are newer than the ones of the bulletin itself, otherwise false.
      /// </summary>
      public bool NewerBundles
      {
         get { return _newerBundles; }
      }

      /// <summary>
      /// Gets the date of release of the bulletin.
      /// </summary>
      public DateTime ReleaseDate
      {
         get { return _releaseDate; }
      }

      /// <summary>
      /// Gets the summary of the bulletin.
      /// </summary>
      public string Summary
      {
         get { return _summary; }
      }
   }
}
