/*
 * Escapes text for XML element content: XmlDocument stores it as inner text and the markup read
 * back is escaped, so a<b becomes a&lt;b.
 */
using System.Xml;

namespace ParseLibrary.Utilities
{
    public class XmlUtilities
    {
        public static string XmlEscape(string unescaped)
        {
            XmlDocument doc = new XmlDocument();
            XmlNode node = doc.CreateElement("root");
            node.InnerText = unescaped;
            return node.InnerXml;
        }
    }
}
