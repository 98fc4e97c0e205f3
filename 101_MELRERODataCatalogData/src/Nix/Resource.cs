/*
 * Loads the key/value string pairs from resources.xml into a dictionary, one entry per resource
 * element.
 */
using System.Collections.Generic;
using MELRERO.Core.Xml;
using MELRERO.Engines.Packaging;

namespace MELRERO.Data.CatalogData.Nix
{
    internal static class Resource
    {
        internal static IReadOnlyDictionary<string, string> Parse(SecurePackageAccessor containerAccessor)
        {
            var items = new Dictionary<string, string>();
            using (var notificationsStream = containerAccessor.OpenPart("resources.xml"))
            using (var reader = Core.Xml.XmlReaderExtensions.CreateContentOnly(notificationsStream))
            {
                reader.ReadToDescendant("resources");
                reader.MustBeOnElement("resources");
                reader.ReadToDescendant("resource");
                while (reader.IsOnElement("resource"))
                {
                    string key = reader.GetAttributeAsString("key");
                    string value = reader.GetAttributeAsString("value");

                    // Dictionary.Add throws on a repeated key, so two resource elements with the
                    // same key, compared case-sensitively, abort the whole parse.
                    items.Add(key, value);

                    reader.ReadToNextSibling("resource");
                }
            }

            return items;
        }
    }
}
