using System;
using System.Collections.Generic;
using System.Xml;
using MELRERO.Core;

namespace MELRERO.Engines.Policy
{
    /// <summary>Supply the route to upload results from the Azure IoT Edge device into an Azure Storage Container.</summary>
    public sealed class AzureResultRoute : ResultRoute
    {
        /// <summary>
        /// Held as given and not copied, so changes the caller makes to the list show in this
        /// route.
        /// </summary>
        private readonly IReadOnlyList<string> _headers;
        private readonly Uri _resultUri;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="documentType">type of document to which outputs HTTP PUT sends to.</param>
        /// <param name="resultUri">fully qualified URI to which output PUT sends to.</param>
        /// <param name="headers">HTTP headers to include in the HTTP PUT statements.</param>
        public AzureResultRoute(Guid documentType, Uri resultUri, IReadOnlyList<string> headers)
            : base(documentType)
        {
            // Both are checked at construction, so WriteXml can use ResultUri and Headers without
            // null checks.
            Argument.NotNull(resultUri, "resultUri");
            Argument.NotNull(headers, "headers");
            _headers = headers;
            _resultUri = resultUri;
        }

        /// <summary>
        /// Gets the headers to include in the PUT request to the <see cref="ResultUri"/>.
        /// </summary>
        public IReadOnlyList<string> Headers
        {
            get { return _headers; }
        }

        /// <summary>
        /// Gets the Uri to issue a PUT request to the Azure Container.
        /// </summary>
        public Uri ResultUri
        {
            get { return _resultUri; }
        }

        /// <summary>
        /// Writes the result route to XML
        /// </summary>
        /// <param name="writer">the writer to write to</param>
        internal override void WriteXml(XmlWriter writer)
        {
            // The attribute names and the "AzureBlob" type string must match what
            // ResultRouteExtensions.FromXmlReader reads back.
            writer.WriteAttributeString("documentId", XmlConvert.ToString(DocumentType));
            writer.WriteAttributeString("type", "AzureBlob");
            writer.WriteAttributeString("uri", ResultUri.ToString());
            writer.WriteList("header", Headers, x =>
            {
                // Each header is percent-escaped so it survives as element text, and the reader
                // reverses this with Uri.UnescapeDataString.
                writer.WriteString(Uri.EscapeDataString(x));
            });
        }
    }
}
