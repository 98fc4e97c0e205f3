using MELRERO.Core;
using MELRERO.Engines.Policy.Agent;
using MELRERO.Engines.Policy.Capabilities.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace MELRERO.Engines.Policy.Capabilities.Asset
{
    /// <summary>
    /// Asset Scan Operation.
    /// </summary>
    /// <seealso cref="Operation" />
    public sealed class AssetScan : AssetOperation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AssetScan" /> class.
        /// </summary>
        /// <param name="taskName">Name of the task.</param>
        /// <param name="userVisible">if set to <c>true</c>  operation is configured to be shown to the user.</param>
        /// <param name="categoryIds">The asset categories to scan for.</param>
        /// <param name="scanForHardwareAssets">if set to <c>true</c> agent should collect hardware inventory.</param>
        /// <param name="scanForSoftwareAssets">if set to <c>true</c> agent should collect software inventory.</param>
        /// <param name="scanAllHardware">if set to <c>true</c> agent should collect all asset categories; others are ignored.</param>
        /// <exception cref="ArgumentNullException"><paramref name="categoryIds"/> is <c>null</c>.</exception>
        public AssetScan(string taskName, bool userVisible, IEnumerable<int> categoryIds, bool scanForHardwareAssets,
            bool scanForSoftwareAssets, bool scanAllHardware) : base(taskName, AgentEngineId.AssetEngine,
            AgentEngineId.AssetScanOperation, userVisible,
            new Operation[]
            {
                new UpdateBinariesOperation(),
                new UpdateAssetData()
            })
        {
            Argument.NotNull(categoryIds, nameof(categoryIds));
            // The category ids are copied when the scan is built, so later changes to the caller's
            // sequence have no effect.
            _categoryIds = categoryIds.ToArray();
            _scanAllHardware = scanAllHardware;
            _scanForSoftwareAssets = scanForSoftwareAssets;
            _scanForHardwareAssets = scanForHardwareAssets;
            _extraParameters = new Dictionary<string, string>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AssetScan" /> class.
        /// </summary>
        /// <param name="taskName">Name of the task.</param>
        /// <param name="userVisible">if set to <c>true</c>  operation is configured to be shown to the user.</param>
        /// <param name="categoryIds">The asset categories to scan for.</param>
        /// <param name="scanForHardwareAssets">if set to <c>true</c> agent should collect hardware inventory.</param>
        /// <param name="scanForSoftwareAssets">if set to <c>true</c> agent should collect software inventory.</param>
        /// <param name="scanAllHardware">if set to <c>true</c> agent should collect all asset categories; others are ignored.</param>
        /// <param name="extraParameters">The extra parameters.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="categoryIds"/> is <c>null</c>.or
        /// <paramref name="extraParameters"/> is <c>null</c>.
        /// </exception>
        public AssetScan(string taskName, bool userVisible, IEnumerable<int> categoryIds, bool scanForHardwareAssets,
            bool scanForSoftwareAssets, bool scanAllHardware, IDictionary<string, string> extraParameters) : base(
            taskName, AgentEngineId.AssetEngine, AgentEngineId.AssetScanOperation, userVisible,
            new Operation[]
            {
                new UpdateBinariesOperation(),
                new UpdateAssetData()
            })
        {
            Argument.NotNull(categoryIds, nameof(categoryIds));
            Argument.NotNull(extraParameters, nameof(extraParameters));
            _categoryIds = categoryIds.ToArray();
            _scanAllHardware = scanAllHardware;
            _scanForSoftwareAssets = scanForSoftwareAssets;
            _scanForHardwareAssets = scanForHardwareAssets;
            // The dictionary is copied, so later changes by the caller do not change what is
            // serialized.
            _extraParameters = new Dictionary<string, string>(extraParameters);
        }

        /// <summary>
        /// Gets the categories.
        /// </summary>
        /// <value>
        /// The categories.
        /// </value>
        public IReadOnlyList<int> CategoryIds
        {
            get
            {
                return _categoryIds;
            }
        }

        /// <summary>
        /// Gets a value indicating whether to scan for all hardware assets.
        /// </summary>
        /// <value>
        ///   <c>true</c> if we scan for all hardware assets; otherwise, <c>false</c>.
        /// </value>
        public bool ScanAllHardware
        {
            get
            {
                return _scanAllHardware;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="AssetScan" /> is scan for hardware assets.
        /// </summary>
        /// <value>
        ///   <c>true</c> if scan for hardware assets; otherwise, <c>false</c>.
        /// </value>
        public bool ScanHardwareAssets
        {
            get
            {
                return _scanForHardwareAssets;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="AssetScan" /> is scan for software assets.
        /// </summary>
        /// <value>
        ///   <c>true</c> if scan for software assets; otherwise, <c>false</c>.
        /// </value>
        public bool ScanSoftwareAssets
        {
            get
            {
                return _scanForSoftwareAssets;
            }
        }

        /// <exception cref="System.ArgumentNullException"><paramref name="output"/> is <c>null</c>.</exception>
        public override void WriteTo(Stream output, SerializationInfo serializationInfo)
        {
            Argument.NotNull(output, nameof(output));
            // This writer uses UTF-16 with no XML declaration, unlike the patch tasks, which use
            // UTF-8. The engine must read it that way.
            XmlWriterSettings settings = new XmlWriterSettings
            {
                OmitXmlDeclaration = true,
                Indent = true,
                Encoding = System.Text.Encoding.Unicode
            };
            using (XmlWriter writer = XmlWriter.Create(output, settings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("assetTask");
                writer.WriteStartElement("assetScanTemplate");

                // The templateId attribute is written only when the key is present. Other extra
                // parameters are stored but never written.
                if (_extraParameters.ContainsKey("templateId"))
                {
                    writer.WriteAttributeString("templateId", _extraParameters["templateId"]);
                }

                writer.WriteStartElement("hardware");
                writer.WriteAttributeString("enable", XmlConvert.ToString(_scanForHardwareAssets));
                // The categories element exists only when hardware scanning is enabled. When "all"
                // is true, the id list is left out even if ids were given.
                if (ScanHardwareAssets)
                {
                    writer.WriteStartElement("categories");
                    writer.WriteAttributeString("all", XmlConvert.ToString(_scanAllHardware));
                    if (!ScanAllHardware)
                    {
                        foreach (int id in _categoryIds)
                        {
                            writer.WriteElementString("category", XmlConvert.ToString(id));
                        }
                    }

                    // close categories
                    writer.WriteEndElement();
                }

                // close hardware
                writer.WriteEndElement();

                writer.WriteStartElement("software");
                writer.WriteAttributeString("enable", XmlConvert.ToString(_scanForSoftwareAssets));
                writer.WriteEndElement();

                writer.WriteStartElement("vm");
                // The vm section is always written and always disabled.
                writer.WriteAttributeString("enable", XmlConvert.ToString(false));
                writer.WriteEndElement();

                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        private readonly int[] _categoryIds;

        private readonly Dictionary<string, string> _extraParameters;

        private readonly bool _scanAllHardware;

        private readonly bool _scanForHardwareAssets;

        private readonly bool _scanForSoftwareAssets;
    }
}
