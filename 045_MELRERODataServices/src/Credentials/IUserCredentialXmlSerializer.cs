/*
 * Converts user credentials to and from XML through XmlReader and XmlWriter; reading needs the
 * CredentialUser and may yield null.
 */
using System.Xml;

#nullable enable

namespace MELRERO.Data.Services.Credentials
{
	public interface IUserCredentialXmlSerializer
	{
		UserCredential? Deserialize(XmlReader xmlReader, CredentialUser credentialUser);

		void Serialize(UserCredential userCredential, XmlWriter xmlWriter);

		void Serialize(EnvelopedCmsUserCredential envelopedCmsUserCredential, XmlWriter xmlWriter);
	}
}
