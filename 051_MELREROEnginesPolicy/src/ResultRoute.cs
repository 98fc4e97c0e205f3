using System;
using System.Xml;

namespace MELRERO.Engines.Policy
{
    /// <summary>
    /// Describes how the results should be handled.
    /// </summary>
    public abstract class ResultRoute
    {
        /// <summary>
        /// The document type is fixed at construction and written as the documentId attribute by
        /// every subclass.
        /// </summary>
        private readonly Guid _documentType;

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultRoute"/> class.
        /// </summary>
        /// <param name="documentType">Document type for this result route.</param>
        internal ResultRoute(Guid documentType)
        {
            _documentType = documentType;
        }

        /// <summary>
        /// Gets the document type that this route applies to.
        /// </summary>
        public Guid DocumentType
        {
            get { return _documentType; }
        }

        /// <summary>
        /// Writes a ResultRoute to XML.
        /// </summary>
        /// <param name="writer">the xml writer</param>
        internal abstract void WriteXml(XmlWriter writer);
    }
}
