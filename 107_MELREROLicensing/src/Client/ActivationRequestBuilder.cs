using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

using MELRERO.Licensing.Common;

namespace MELRERO.Licensing.Client
{
    /// <summary>
    /// Writes the request that a customer without a connection to the activation service sends in
    /// by hand: the product, this machine's id and the keys asked for (none for a trial). The
    /// licence that answers it comes from the service only.
    /// </summary>
    public static class ActivationRequestBuilder
    {
        /// <summary>Writes the request as an XML file.</summary>
        public static void CreateOfflineActivationRequest(IReadOnlyCollection<ActivationKey> activationKeys, bool trial, string filePath, ProductSpecification productSpecification)
        {
            File.WriteAllText(filePath, CreateRequest(activationKeys, trial, productSpecification).ToString(), Encoding.UTF8);
        }

        /// <summary>Writes the same request as Base64 text, to be pasted from a machine on an isolated network.</summary>
        public static void CreateIsolatedNetworkActivationRequest(IReadOnlyCollection<ActivationKey> activationKeys, bool trial, string filePath, ProductSpecification productSpecification)
        {
            byte[] request = Encoding.UTF8.GetBytes(CreateRequest(activationKeys, trial, productSpecification).ToString(SaveOptions.DisableFormatting));
            File.WriteAllText(filePath, Convert.ToBase64String(request, Base64FormattingOptions.InsertLineBreaks), Encoding.ASCII);
        }

        private static XDocument CreateRequest(IReadOnlyCollection<ActivationKey> activationKeys, bool trial, ProductSpecification product)
        {
            if (activationKeys == null)
                throw new ArgumentNullException(nameof(activationKeys));
            if (product == null)
                throw new ArgumentNullException(nameof(product));
            MachineId machine = MachineId.Calculate();
            return new XDocument(
                new XElement("ActivationRequest",
                    new XAttribute("Trial", trial),
                    new XElement("Product",
                        new XAttribute("Brand", product.Brand ?? string.Empty),
                        new XAttribute("Name", product.ProductName ?? string.Empty),
                        new XAttribute("Version", product.Version?.ToString() ?? string.Empty),
                        new XAttribute("Class", product.ProductClass)),
                    new XElement("Machine",
                        new XAttribute("Id", machine.ToString()),
                        new XAttribute("Checksum", BitConverter.ToString(machine.GetMachineIdChecksum()).Replace("-", string.Empty)),
                        new XAttribute("Name", Environment.MachineName)),
                    new XElement("ActivationKeys", activationKeys.Select(key => new XElement("Key", key.Key)))));
        }
    }
}
