/*
 * Serves log message resources from one XML file, named after the resource name plus ".en-US.xml",
 * inside a given directory, through a single global instance created by InitResourceManager. On
 * construction the CommonPropertiesMap items are read into a property-name map. Category elements
 * are loaded only when first asked for by id, then cached per name. ClearLogResources empties both
 * caches and reloads the map from the same file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Xml.Linq;
using System.Xml.XPath;

namespace ChangeTracking.HistoryLogging
{
    public class CachedLogResourceManager : ResourceManager
    {
        public static CachedLogResourceManager GlobalInstance { get; private set; }
        private readonly Dictionary<string, string> _mapDirectory;
        private readonly Dictionary<string, ResourceCollection> _resourceDirectory;
        private readonly string _resourceFilePath;

        private CachedLogResourceManager(string resourceDirectory, string resourceName)
        {
            // Both checks run before any field is set, so a missing directory or culture file
            // stops construction and GlobalInstance stays null.
            if (!Directory.Exists(resourceDirectory)) throw new DirectoryNotFoundException();

            _resourceFilePath =
                Path.Combine(resourceDirectory,
                             string.Format("{0}.{1}.xml", resourceName, "en-US"));
            if (!File.Exists(_resourceFilePath))
                throw new FileNotFoundException("Resource file with specified culture could not be found");

            _resourceDirectory = new Dictionary<string, ResourceCollection>();

            _mapDirectory = new Dictionary<string, string>();
            LoadMap();
        }

        private void LoadMap()
        {
            foreach (var element in
                XDocument.Load(new StreamReader(_resourceFilePath)).XPathSelectElements("//CommonPropertiesMap/Item"))
            {
                // A PropertyName that appears twice makes Add throw, which fails construction or the reload.
                _mapDirectory.Add(element.Attribute("PropertyName").Value, element.Attribute("PropertyValue").Value);
            }
        }

        public static void InitResourceManager(string resourceDirectory, string resourceName)
        {
            // Only the first call creates the instance; later calls with other arguments are
            // ignored.
            if (GlobalInstance == null) GlobalInstance = new CachedLogResourceManager(resourceDirectory, resourceName);
        }

        public void ClearLogResources()
        {
            // After clearing, categories reload on demand, and the property map is rebuilt from the
            // resource file.
            _resourceDirectory.Clear();
            _mapDirectory.Clear();
            LoadMap();
        }

        public string GetMapEntry(string property)
        {
            // An unmapped property comes back unchanged; for example, "Foo" with no map entry
            // returns "Foo".
            return _mapDirectory.ContainsKey(property) ? _mapDirectory[property] : property;
        }

        public ResourceCollection GetResourceObject(string name)
        {
            if (! _resourceDirectory.ContainsKey(name))
            {
                // Each cache miss reads and parses the whole file again. When no Category has that
                // id the element is null, and the ResourceCollection wrapping it is cached all the
                // same.
                var resources = XDocument.Load(new StreamReader(_resourceFilePath)).XPathSelectElement(string.Format(".//Category[@id='{0}']", name));
                _resourceDirectory.Add(name, new ResourceCollection(resources));
            }
            
            return _resourceDirectory[name];
        }
    }
}
