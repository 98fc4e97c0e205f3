using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using MELRERO.Core;
using MELRERO.Engines.Policy.Capabilities.Properties;

namespace MELRERO.Engines.Policy.Capabilities.Patch
{
    /// <summary>
    /// Configures scan options for an individual patch scan.
    /// </summary>
    public sealed class PatchScanOptions
    {
        private readonly PatchFilter _patchFilter;
        private readonly PatchHistory _patchHistory;
        private readonly ProductFilter _productFilter;
        private readonly int _scanTemplateId;
        private readonly int _threads;
        private readonly List<ScanForVendorSeverity> _vendorSeveritiesFilter;

        /// <summary>
        /// Initialize a new instance of the PatchScanOptions class with the specified options.
        /// </summary>
        /// <param name="productFilter">A <see cref="ProductFilter"/> to use when determining necessary product updates.</param>
        /// <param name="patchFilter">A <see cref="PatchFilter"/> to use when determining necessary product updates.</param>
        /// <param name="vendorSeveritiesFilter">A collection of scan for vendor severity filter entries.</param>
        /// <param name="threads">Number of threads to use.</param>
        /// <param name="history">Patch history type.</param>
        /// <param name="scanTemplateId">Scan definitions id.</param>
        public PatchScanOptions(ProductFilter productFilter, PatchFilter patchFilter,
            IEnumerable<ScanForVendorSeverity> vendorSeveritiesFilter, int threads, PatchHistory history, int scanTemplateId)
        {
            Argument.NotNull(productFilter, nameof(productFilter));
            Argument.NotNull(patchFilter, nameof(patchFilter));
            Argument.NotNull(vendorSeveritiesFilter, nameof(vendorSeveritiesFilter));

            _productFilter = productFilter;
            _patchFilter = patchFilter;
            // The list is copied, so later changes to the caller's sequence do not change the
            // scan.
            _vendorSeveritiesFilter = new List<ScanForVendorSeverity>(vendorSeveritiesFilter);
            _threads = threads;
            _patchHistory = history;
            _scanTemplateId = scanTemplateId;
        }

        /// <summary>
        /// Gets the patch filter.
        /// </summary>
        public PatchFilter PatchFilter => _patchFilter;

        /// <summary>
        /// Gets the type of patch history to include in the scan.
        /// </summary>
        public PatchHistory PatchHistory => _patchHistory;

        /// <summary>
        /// Gets the product filter.
        /// </summary>
        public ProductFilter ProductFilter => _productFilter;

        /// <summary>
        /// Gets the scan definitions id.
        /// </summary>
        public int ScanTemplateId => _scanTemplateId;

        /// <summary>
        /// Gets the number of threads to use for patch scanning.
        /// </summary>
        public int Threads => _threads;

        /// <summary>
        /// Gets a collection of <see cref="ScanForVendorSeverity"/> filter entries.
        /// </summary>
        public IReadOnlyList<ScanForVendorSeverity> VendorSeveritiesFilter => _vendorSeveritiesFilter;

        internal void WriteTo(XmlWriter writer)
        {
            Argument.NotNull(writer, nameof(writer));

            // The scan parameters are written in this namespace; the nested product and patch
            // filters follow in the same Parameters element.
            writer.WriteStartElement("HFNetChkScan", "http://www.patchscan.example/SchemaHFNetChk6Scan");
            writer.WriteStartElement("Parameters");
            writer.WriteElementString("outputformat", "raw");
            // OnlyMissing writes no history element, so the engine's default applies; any
            // undefined enum value throws here in the middle of writing.
            switch (_patchHistory)
            {
                case PatchHistory.MissingAndInstalled:
                    writer.WriteElementString("history", "0");
                    break;
                case PatchHistory.MissingInstalledAndEffectivelyInstalled:
                    writer.WriteElementString("history", "5");
                    break;
                case PatchHistory.OnlyMissing:
                    break;
                default:
                    throw new InvalidOperationException(String.Format(CultureInfo.CurrentCulture,
                        Resources.InvalidHistoryType_1, _patchHistory));
            }
            writer.WriteElementString("threads", XmlConvert.ToString(_threads));
            // Scanning everything with no listed Q numbers uses scan type 2 and no severity
            // filter; in every other case severities are written, even if the list is empty.
            if (_patchFilter.FilterOperation == FilterOperation.ScanAll && _patchFilter.QNumbers.Count == 0)
            {
                writer.WriteElementString("scantype", "2");
            }
            else
            {
                writer.WriteStartElement("severities");
                // Entries are grouped by patch type in order of first appearance, so one patchType
                // element holds all of its severity levels; duplicate pairs are written twice.
                foreach (var group in _vendorSeveritiesFilter.GroupBy(ptsp => ptsp.PatchType, ptsp => ptsp.VendorSeverity))
                {
                    writer.WriteStartElement("patchType");
                    writer.WriteAttributeString("number", XmlConvert.ToString(group.Key));
                    foreach (var severity in group)
                    {
                        writer.WriteStartElement("severity");
                        // The level is the enum member name, not its number.
                        writer.WriteAttributeString("level", severity.ToString());
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            _productFilter.WriteTo(writer);
            _patchFilter.WriteTo(writer);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
    }
}
