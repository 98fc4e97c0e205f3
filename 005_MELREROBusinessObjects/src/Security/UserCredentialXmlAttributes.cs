/*
 * Holds the four credential values that are exchanged as XML attributes: uid, name, user name and
 * password. It reads and writes them on the current element without moving past it.
 * UserCredentialXmlSerializer stores the password here as base64 text of its encrypted bytes.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using MELRERO.Core;
using MELRERO.Core.Xml;

namespace MELRERO.BusinessObjects.Security
{
    public sealed class UserCredentialXmlAttributes : IXmlSerializable
    {
        public const string XmlAttributeName = "name";

        public const string XmlAttributePassword = "password";

        public const string XmlAttributeUid = "uid";

        public const string XmlAttributeUsername = "userName";

        public string Name { get; set; }

        public string Password { get; set; }

        public Guid Uid { get; set; }

        public string Username { get; set; }

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// All values are read into locals before any property is set, so a failure such as an
        /// unparseable uid leaves the object unchanged. The reader stays on the element, and
        /// ExtractAttributes moves past it.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            Guid uid = XmlConvert.ToGuid(reader.GetAttributeAsString(XmlAttributeUid));
            string name = reader.GetAttributeAsString(XmlAttributeName);
            string username = reader.GetAttributeAsString(XmlAttributeUsername);
            string password = reader.GetAttributeAsString(XmlAttributePassword);

            Uid = uid;
            Name = name;
            Username = username;
            Password = password;
        }

        public void WriteXml(XmlWriter writer)
        {
            Argument.NotNull(writer, "writer");

            writer.WriteAttributeString(XmlAttributeUid, XmlConvert.ToString(Uid));
            writer.WriteAttributeString(XmlAttributeName, Name);
            writer.WriteAttributeString(XmlAttributeUsername, Username);
            writer.WriteAttributeString(XmlAttributePassword, Password);
        }
    }
}
