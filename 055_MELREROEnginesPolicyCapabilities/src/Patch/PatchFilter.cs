namespace MELRERO.Engines.Policy.Capabilities.Patch {
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Xml;
    using MELRERO.Core;

    /// <summary>
    ///   Provides a filter to limit the set of applicable patches.
    /// </summary>
    public sealed class PatchFilter {
        /// <summary>
        /// Holds a filter mode plus the Q numbers it applies to.
        /// </summary>
        private readonly FilterOperation _filterOperation;
        private readonly string[] _qNumbers;

        /// <summary>
        ///   Provides a filter to limit the set of applicable patches.
        /// </summary>
        /// <param name="operation">The type of filter operation to be applied.</param>
        /// <param name="qNumbers">List of Q Numbers that are applicable for the filter operation.</param>
        public PatchFilter(FilterOperation operation, IEnumerable<string> qNumbers) {
            // A null list is rejected, but an empty list is allowed. With ScanSelected or
            // SkipSelected, an empty list writes an empty element.
            Argument.NotNull(qNumbers, nameof(qNumbers));
            this._filterOperation = operation;
            // Copies the sequence into an array, so later changes to the caller's collection are
            // not seen.
            this._qNumbers = qNumbers.ToArray();
        }

        /// <summary>
        ///   The type of filter operation to be applied.
        /// </summary>
        public FilterOperation FilterOperation {
            get {
                return this._filterOperation;
            }
        }

        /// <summary>
        ///   List of Q Numbers that are applicable for the filter operation.
        /// </summary>
        public IReadOnlyList<string> QNumbers {
            get {
                return this._qNumbers;
            }
        }

        /// <summary>
        /// Writes the filter as XML into a document that is already open. The caller owns the
        /// writer and the element around it.
        /// </summary>
        internal void WriteTo(XmlWriter writer) {
            Argument.NotNull(writer, nameof(writer));

            // ScanAll is the no-filter case, so it adds no element at all to the output.
            if (this._filterOperation == FilterOperation.ScanAll) {
                return; // don't need to write anything
            }

            switch (this._filterOperation) {
                case FilterOperation.ScanSelected:
                    writer.WriteStartElement("ScanFors"); // start Scan For node
                    break;
                case FilterOperation.SkipSelected:
                    writer.WriteStartElement("ScanIgnores"); // start Scan Ignore node
                    break;
                // Any operation value not handled above throws, so no partial element is ever left
                // open.
                default:
                    // Should not hit this condition in well-formed code.
                    throw new System.InvalidOperationException(
                            string.Format(
                                CultureInfo.CurrentCulture, 
                                Properties.Resources.InvalidFilterOperation_1,
                                this._filterOperation));
            }
            {
                foreach (string id in this._qNumbers) {
                    writer.WriteStartElement("QNumber");
                    // Each Q number is written as it is stored, with no check on format and no
                    // removal of duplicates.
                    writer.WriteAttributeString("ID", id);
                    writer.WriteEndElement();
                }
            }
            // Closes whichever element was opened above, either ScanFors or ScanIgnores.
            writer.WriteEndElement(); // close Scan For node
        }
    }
}
