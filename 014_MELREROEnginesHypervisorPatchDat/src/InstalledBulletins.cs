namespace MELRERO.Engines.HypervisorPatch.Data
{
   using System.Collections.Generic;
   using System.Globalization;
   using System.IO;
   using System.Text;
   using System.Xml;
   using MELRERO.Core;
   using MELRERO.Engines.HypervisorPatch.Data.Properties;

   /// <summary>
   /// Container for all installed bulletins installed on a hypervisor. Does not contain any scanned bulletins.
   /// </summary>
   public sealed class InstalledBulletins
   {
      #region fields

      /// <summary>
      /// List of errors occured during installed bulletin scan.
      /// </summary>
      private readonly List<HypervisorError> _errorCollection;

      /// <summary>
      /// List of installed bulletins.
      /// </summary>
      private readonly List<InstalledBulletin> _installedBulletins;

      /// <summary>
      /// Version of the xml result.
      /// </summary>
      private readonly System.Version _resultVersion;

      #endregion fields

      /// <summary>
      /// Initializes a new instance of the <see cref="InstalledBulletins" /> class.
      /// </summary>
      /// <param name="xmlResult">The XML result.</param>
      public InstalledBulletins(string xmlResult)
      {
         Argument.NotNullOrEmpty(xmlResult, "xmlResult");

         _installedBulletins = new List<InstalledBulletin>();
         _errorCollection = new List<HypervisorError>();

         // The string is re-encoded as UTF-8 bytes so that XmlReader can read it from a stream.
         using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(xmlResult)))
         {
            using (XmlReader reader = XmlReader.Create(stream))
            {
               // The root esxupdate-response element and its version element are both required. A
               // missing one throws, unlike a missing bulletin, which is simply skipped.
               if (!reader.ReadToDescendant("esxupdate-response"))
               {
                  throw new System.InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.NodeNotFound_1, "esxupdate-response"));
               }

               if (!reader.ReadToDescendant("version"))
               {
                  throw new System.InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.NodeNotFound_1, "version"));
               }

               // This throws if the version text does not have the System.Version form, for
               // example "1.2".
               _resultVersion = new System.Version(reader.ReadElementString());

               // Every bulletin or error element at any depth is collected. ReadSubtree plus Close
               // advances past each one, so their inner elements are not visited twice.
               do
               {
                  if (reader.NodeType == XmlNodeType.Element)
                  {
                     string node = reader.Name;
                     if (string.CompareOrdinal(node, "bulletin") == 0)
                     {
                        using (XmlReader subReader = reader.ReadSubtree())
                        {
                           var instance = new InstalledBulletin(_resultVersion, subReader);
                           _installedBulletins.Add(instance);
                           subReader.Close();
                        }
                     }
                     else
                     if (string.CompareOrdinal(node, "error") == 0)
                     {
                        using (XmlReader subReader = reader.ReadSubtree())
                        {
                           // an error occured during install scanning of the bulletin
                           var errorInstance = new HypervisorError(subReader);
                           _errorCollection.Add(errorInstance);
                           subReader.Close();
                        }
                     }
                  }
               }
               while (reader.Read());
            }
         }
      }

      /// <summary>
      /// Gets the list of installed bulletins.
      /// </summary>
      public IEnumerable<InstalledBulletin> Bulletins
      {
         get { return _installedBulletins; }
      }

      /// <summary>
      /// Gets the list of errors that occured during install time scan.
      /// </summary>
      public IEnumerable<HypervisorError> Errors
      {
         get { return _errorCollection; }
      }

      /// <summary>
      /// Gets the version of the xml result.
      /// </summary>
      public System.Version ResultVersion
      {
         get { return _resultVersion; }
      }
   }
}
