using System;
using System.Collections.Generic;
using System.Xml;

namespace MELRERO.Engines.Policy {
    /// <summary>
    /// Extensions on XmlWriter for Manifest Fragment.
    /// </summary>
    internal static class PolicyFragmentWriterExtensions {
        /// <param name="writer">
        /// The Xml-writer that is writing the manifest fragment.
        /// </param>
        /// <param name="name">
        /// The root name of the collection. It is suffixed with "Items" and wrapped as a new element within the current element.
        /// Each item in the collection is wrapped in an element using singular <paramref name="name"/>.
        /// </param>
        /// <param name="collection">
        /// A collection of items to evaluate to write to the Manifest Fragment.
        /// </param>
        /// <param name="body">
        /// Delegate to write element content for each item.
        /// </param>
        internal static void WriteList<Element>(this XmlWriter writer, string name, IEnumerable<Element> collection, Action<Element> body) {
            // Example: name "trigger" gives <triggerItems><trigger>…</trigger>…</triggerItems>. An
            // empty collection still writes an empty triggerItems element, which the reader
            // depends on.
            writer.WriteStartElement(name + "Items");
            foreach (Element element in collection) {
                writer.WriteStartElement(name);
                // The body writes attributes or children into the element that was just opened; it
                // must not close that element itself.
                body(element);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }
    }
}
