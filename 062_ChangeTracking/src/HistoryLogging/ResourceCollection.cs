/*
 * Wraps one category element of the log resource file and looks up message templates by their name
 * attribute. A plain lookup falls back to the library's default statement. A lookup by statement
 * and property returns an empty string when nothing matches. Dispose empties the wrapped element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using ChangeTracking.Properties;

namespace ChangeTracking.HistoryLogging
{
    public class ResourceCollection : IDisposable
    {
        private readonly XElement _element;
        private bool _disposed;

        public ResourceCollection(XElement element)
        {
            _element = element;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public string GetResource(string statement)
        {
            try
            {
                // When the named element has no value attribute, reading Value throws
                // NullReferenceException; it is caught, so the default statement is returned.
                var resource = _element.XPathSelectElement(string.Format(".//*[@name='{0}']", statement));
                if (resource != null) return resource.Attribute("value").Value;
            }
            catch (NullReferenceException)
            { }

            return global::ChangeTracking.Properties.Resources.DefaultLogStatement;
        }

        public string GetResource(string statement, ChangeSet map)
        {
            // Matches a property element named after map.Name nested anywhere under the element
            // named by the statement; only the first match is used.
            IEnumerable<XElement> resources = _element.XPathSelectElements(
                string.Format(".//*[@name='{0}']/.//*[@name='{1}']", statement, map.Name));

            if (resources.Any())
            {
                return resources.First().Attribute("value").Value;
            }

            return string.Empty;
        }

        public bool PropertiesPresent(HistoryStatement statement)
        {
            // The enum is formatted by its member name; true only when that element has direct
            // Property children.
            return _element.XPathSelectElements(string.Format(".//*[@name='{0}']/Property", statement)).Any();
        }

        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // RemoveAll empties the element in place, so every holder of this same
                    // XElement sees it emptied.
                    _element.RemoveAll();
                }
            }
            _disposed = true;
        }
    }
}
