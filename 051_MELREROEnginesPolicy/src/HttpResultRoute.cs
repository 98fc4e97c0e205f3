using System;
using System.Collections.Generic;
using System.Xml;
using MELRERO.Core;

namespace MELRERO.Engines.Policy
{
    /// <summary>
    /// Represents an Http route to upload the results.
    /// </summary>
    public sealed class HttpResultRoute : ResultRoute
    {
        /// <summary>
        /// The headers list is held as given and not copied.
        /// </summary>
        private readonly IReadOnlyList<string> _headers;
        private readonly ResultHttpMethod _httpVerb;
        private readonly Uri _resultUri;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="documentType">type of document to which outputs HTTP PUT sends to.</param>
        /// <param name="resultUri">fully qualified URI to which output PUT sends to.</param>
        /// <param name="headers">HTTP headers to include in the HTTP PUT statements.</param>
        /// <param name="httpVerb">whether the HTTP verb is PUT or POST.</param>
        public HttpResultRoute(Guid documentType, Uri resultUri, IReadOnlyList<string> headers, ResultHttpMethod httpVerb)
            : base(documentType)
        {
            // The verb is a value type and needs no check, so only the reference arguments are
            // validated.
            Argument.NotNull(resultUri, "resultUri");
            Argument.NotNull(headers, "headers");

            _httpVerb = httpVerb;
            _resultUri = resultUri;
            _headers = headers;
        }

        /// <summary>
        /// Gets the headers to include in the PUT request to the <see cref="ResultUri"/>.
        /// </summary>
        public IReadOnlyList<string> Headers
        {
            get { return _headers; }
        }

        /// <summary>
        /// Gets the HTTP verb to be used to upload results to the URI.
        /// </summary>
        public ResultHttpMethod HttpVerb
        {
            get { return _httpVerb; }
        }

        /// <summary>
        /// Gets the Uri to issue a PUT request to.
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
            writer.WriteAttributeString("documentId", XmlConvert.ToString(DocumentType));
            writer.WriteAttributeString("type", "Http");
            writer.WriteAttributeString("uri", ResultUri.ToString());
            // Only Post and Put are written, and any other ResultHttpMethod value is written as
            // "Put". The reader maps anything but "Post" back to Put.
            writer.WriteAttributeString("verb", HttpVerb == ResultHttpMethod.Post ? "Post" : "Put");
            writer.WriteList("header", Headers, x =>
            {
                // The header is escaped so that reserved characters round-trip. FromXmlReader
                // unescapes it again.
                writer.WriteString(Uri.EscapeDataString(x));
            });
        }
    }
}
