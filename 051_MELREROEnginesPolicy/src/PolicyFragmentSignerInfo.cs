using System.Linq;
using System.Xml;

namespace MELRERO.Engines.Policy {
    /// <summary>
    /// Methods to read and write signer information in a Xml stream.
    /// </summary>
    internal static class PolicyFragmentSignerInfo {
        /// <summary>
        /// Reads fields from a Xml stream containing trusted signers.
        /// </summary>
        internal static SignerInfo FromXmlReader(XmlReader reader) {
            // Each trustedSigner contributes only its subject attribute; any other attribute is
            // dropped.
            var items = reader.ReadList("trustedSigner", () => reader.GetAttribute("subject"))
                .ToArray();
            // An empty list falls back to the parameterless SignerInfo, so no signers and an empty
            // list read back the same way.
            if (items.Length != 0) {
                return new SignerInfo(items);
            }

            return new SignerInfo();
        }

        /// <summary>
        /// Writes the fields of a <see cref="SignerInfo" /> to a <see cref="XmlWriter" />.
        /// </summary>
        internal static void WriteXml(XmlWriter writer, SignerInfo signerInfo) {
            // Produces trustedSignerItems with one trustedSigner element per subject, mirroring
            // FromXmlReader.
            writer.WriteList("trustedSigner", signerInfo.TrustedSigners, x => writer.WriteAttributeString("subject", x));
        }
    }
}
