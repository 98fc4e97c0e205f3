/*
 * Parses a decoded hypervisor catalog file into an array of supported hypervisor entries. It
 * expects a baseurl element whose following node is a products element. It then walks the product
 * elements in order, reading four attributes from each and building each entry's download URI from
 * the base URL. A structural mismatch before the first product throws InvalidOperationException
 * with the resource parsing message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.Core;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Scans;
using MELRERO.Engines.Client.Patch;
using MELRERO.Engines.Crypto;
using MELRERO.Engines.HypervisorPatch.Data;
using BlackLight = MELRERO.BusinessObjects.Properties.Resources;
using MELRERO.BusinessObjects.Properties;

namespace MELRERO.BusinessObjects.Scans
{
    public static class HypervisorScanInputBuilder
    {
        public static SupportedHypervisor[] BuildHypervisorModelFromCatalog(string hypervisorXmlPath)
        {
            Argument.NotNull(hypervisorXmlPath, "hypervisorXmlPath");
            using (Stream decodeStream = EncodedFile.GetDecodeStream(hypervisorXmlPath))
            {
                using (XmlReader xmlReader = XmlReader.Create(decodeStream))
                {
                    if (!xmlReader.ReadToDescendant("baseurl"))
                    {
                        throw new InvalidOperationException(BlackLight.HypervisorXmlParsingError);
                    }
                    string baseUrl = xmlReader.ReadElementString("baseurl");
                    // ReadElementString leaves the reader on whatever node follows baseurl, and
                    // that node must be the products element.
                    if (xmlReader.Name != "products")
                    {
                        throw new InvalidOperationException(BlackLight.HypervisorXmlParsingError);
                    }
                    if (!xmlReader.ReadToDescendant("product"))
                    {
                        throw new InvalidOperationException(BlackLight.HypervisorXmlParsingError);
                    }
                    var hypervisors = new List<SupportedHypervisor>();

                    do
                    {
                        string productId = xmlReader.GetAttribute("productId");
                        string version = xmlReader.GetAttribute("version");
                        string locale = xmlReader.GetAttribute("locale");
                        string url = xmlReader.GetAttribute("url");
                        // The URI is plain string concatenation of the base URL and the url
                        // attribute, so any separator must already be in one of them; a missing
                        // attribute yields null for that field.
                        hypervisors.Add(new SupportedHypervisor(productId, version, locale, new Uri(baseUrl + url)));
                        // Advances to the next element node, skipping text and end tags; the outer
                        // loop then stops at end of file or at the first element not named
                        // product.
                        do
                        {
                        }
                        while (xmlReader.Read() && xmlReader.NodeType != XmlNodeType.Element);
                    }
                    while (!xmlReader.EOF && xmlReader.Name == "product");

                    return hypervisors.ToArray();
                }
            }
        }
    }
}
