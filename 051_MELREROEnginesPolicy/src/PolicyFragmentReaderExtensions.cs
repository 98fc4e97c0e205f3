using System;
using System.Collections.Generic;
using System.Xml;
using MELRERO.Core.Xml;

namespace MELRERO.Engines.Policy {
    /// <summary>
    /// Extensions on XmlReader for Manifest Fragment: the reading side of
    /// <see cref="PolicyFragmentWriterExtensions"/>.
    /// </summary>
    internal static class PolicyFragmentReaderExtensions {
        /// <summary>Reads a required attribute of the current element.</summary>
        internal static string ReadAttribute(this XmlReader reader, string name) {
            string value = reader.GetAttribute(name);
            if (value == null) {
                throw new XmlException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "The '{0}' element has no '{1}' attribute.", reader.Name, name));
            }

            return value;
        }

        /// <summary>Reads a required attribute of the current element and converts it.</summary>
        internal static T ReadAttribute<T>(this XmlReader reader, string name, Func<string, T> convert) {
            return convert(reader.ReadAttribute(name));
        }

        /// <summary>
        /// Moves to the next element start, which must be named <paramref name="name"/>; the reader is
        /// left on it.
        /// </summary>
        internal static void ReadElement(this XmlReader reader, string name) {
            do {
                if (!reader.Read()) {
                    throw new XmlException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Expected element '{0}' but the document ended.", name));
                }
            } while (reader.NodeType != XmlNodeType.Element);

            reader.ThrowIfElementNotNamed(name);
        }

        /// <summary>
        /// Reads a list that WriteList wrote: the <paramref name="name"/>Items element (the current
        /// one, or else the next) and, for each <paramref name="name"/> child, the item that
        /// <paramref name="body"/> reads with the reader on that child. The reader is left on the
        /// end of the list.
        /// </summary>
        internal static IReadOnlyList<T> ReadList<T>(this XmlReader reader, string name, Func<T> body) {
            string listName = name + "Items";
            if (reader.NodeType != XmlNodeType.Element || !string.Equals(reader.LocalName, listName, StringComparison.Ordinal)) {
                reader.ReadElement(listName);
            }

            var items = new List<T>();
            if (reader.IsEmptyElement) {
                return items;
            }

            int listDepth = reader.Depth;
            reader.Read();
            while (true) {
                reader.MoveToContent();
                if (reader.NodeType == XmlNodeType.EndElement && reader.Depth == listDepth) {
                    return items;
                }

                if (reader.NodeType == XmlNodeType.Element && reader.Depth == listDepth + 1 && string.Equals(reader.LocalName, name, StringComparison.Ordinal)) {
                    int itemDepth = reader.Depth;
                    items.Add(body());

                    // Step past what the body left of the item: all of it when it did not move,
                    // the rest when it stopped inside it.
                    if (reader.NodeType == XmlNodeType.Element && reader.Depth == itemDepth) {
                        reader.Skip();
                    } else {
                        while (reader.Depth > itemDepth && reader.Read()) {
                        }

                        if (reader.NodeType == XmlNodeType.EndElement && reader.Depth == itemDepth) {
                            reader.Read();
                        }
                    }
                } else if (reader.NodeType == XmlNodeType.Element) {
                    reader.Skip();
                } else if (!reader.Read()) {
                    throw new XmlException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "The '{0}' list is not closed.", listName));
                }
            }
        }
    }
}
