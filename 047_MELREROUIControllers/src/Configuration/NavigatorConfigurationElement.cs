/*
 * Stores the collapsed tree nodes of eight navigator trees as string attributes of one
 * configuration element. Each attribute holds a tab-joined list, and the internal properties
 * convert it through TabDelimitedStringCollection. Reading parses the stored string into a new
 * collection, and writing serializes a collection back into the attribute. The static
 * ConfigurationProperty descriptors name the attributes, and the Properties override tells the
 * configuration system which of them the element accepts.
 */
using System.Configuration;

namespace MELRERO.UI.Controllers.Configuration
{
    /// <summary>
    /// Configuration element for hold navigator data.
    /// </summary>
    public sealed class NavigatorConfigurationElement : ConfigurationElement
    {
        /// <summary>
        /// The string literal, not the field name, is the attribute name in the saved
        /// configuration, so changing a literal leaves earlier saved values unread under the new
        /// name. The Nix fields' literals do not match their field names.
        /// </summary>
        private static readonly ConfigurationProperty _assetPowerAndCalmeRioTemplateCollapsedNodes = new ConfigurationProperty("assetPowerAndCalmeRioTemplateCollapsedNodes", typeof(string));

        private static readonly ConfigurationProperty _machineGroupCollapsedNodes = new ConfigurationProperty("machineGroupCollapsedNodes", typeof(string));

        private static readonly ConfigurationProperty _nixPatchDeployConfigurationCollapsedNodes = new ConfigurationProperty("linuxPatchDeployConfigurationCollapsedNodes", typeof(string));

        private static readonly ConfigurationProperty _nixPatchGroupCollapsedNodes = new ConfigurationProperty("linuxPatchGroupCollapsedNodes", typeof(string));

        private static readonly ConfigurationProperty _nixPatchScanConfigurationCollapsedNodes = new ConfigurationProperty("linuxPatchScanConfigurationCollapsedNodes", typeof(string));

        private static readonly ConfigurationProperty _patchDeployTemplateCollapsedNodes = new ConfigurationProperty("patchDeployTemplateCollapsedNodes", typeof(string));

        private static readonly ConfigurationProperty _patchGroupCollapsedNodes = new ConfigurationProperty("patchGroupCollapsedNodes", typeof(string));

        private static readonly ConfigurationProperty _patchScanTemplateCollapsedNodes = new ConfigurationProperty("patchScanTemplateCollapsedNodes", typeof(string));

        /// <summary>
        /// Each getter returns a freshly parsed collection, so adding to or removing from it
        /// changes nothing stored until the whole collection is assigned back. For example, a
        /// stored value of A, tab, B reads as two entries. Assigning null is ignored and leaves the
        /// previous value in place. An empty collection is stored as an empty string, and an entry
        /// containing a tab makes the assignment throw ConfigurationErrorsException.
        /// </summary>
        internal TabDelimitedStringCollection AssetPowerAndCalmeRioTemplateCollapsedNodes { get { return TabDelimitedStringCollection.ConvertFrom(this[_assetPowerAndCalmeRioTemplateCollapsedNodes]); } set { if (value != null) { this[_assetPowerAndCalmeRioTemplateCollapsedNodes] = TabDelimitedStringCollection.ConvertTo(value); } } }

        internal TabDelimitedStringCollection MachineGroupCollapsedNodes { get { return TabDelimitedStringCollection.ConvertFrom(this[_machineGroupCollapsedNodes]); } set { if (value != null) { this[_machineGroupCollapsedNodes] = TabDelimitedStringCollection.ConvertTo(value); } } }

        internal TabDelimitedStringCollection NixPatchDeployConfigurationCollapsedNodes { get { return TabDelimitedStringCollection.ConvertFrom(this[_nixPatchDeployConfigurationCollapsedNodes]); } set { if (value != null) { this[_nixPatchDeployConfigurationCollapsedNodes] = TabDelimitedStringCollection.ConvertTo(value); } } }

        internal TabDelimitedStringCollection NixPatchGroupCollapsedNodes { get { return TabDelimitedStringCollection.ConvertFrom(this[_nixPatchGroupCollapsedNodes]); } set { if (value != null) { this[_nixPatchGroupCollapsedNodes] = TabDelimitedStringCollection.ConvertTo(value); } } }

        internal TabDelimitedStringCollection NixPatchScanConfigurationCollapsedNodes { get { return TabDelimitedStringCollection.ConvertFrom(this[_nixPatchScanConfigurationCollapsedNodes]); } set { if (value != null) { this[_nixPatchScanConfigurationCollapsedNodes] = TabDelimitedStringCollection.ConvertTo(value); } } }

        internal TabDelimitedStringCollection PatchDeployTemplateCollapsedNodes { get { return TabDelimitedStringCollection.ConvertFrom(this[_patchDeployTemplateCollapsedNodes]); } set { if (value != null) { this[_patchDeployTemplateCollapsedNodes] = TabDelimitedStringCollection.ConvertTo(value); } } }

        internal TabDelimitedStringCollection PatchGroupCollapsedNodes { get { return TabDelimitedStringCollection.ConvertFrom(this[_patchGroupCollapsedNodes]); } set { if (value != null) { this[_patchGroupCollapsedNodes] = TabDelimitedStringCollection.ConvertTo(value); } } }

        internal TabDelimitedStringCollection PatchScanTemplateCollapsedNodes { get { return TabDelimitedStringCollection.ConvertFrom(this[_patchScanTemplateCollapsedNodes]); } set { if (value != null) { this[_patchScanTemplateCollapsedNodes] = TabDelimitedStringCollection.ConvertTo(value); } } }

        /// <summary>
        /// A new attribute must be listed here as well as declared above, because the configuration
        /// system recognizes only the properties in this collection when it loads the element. A
        /// new collection instance is built on every access.
        /// </summary>
        protected override ConfigurationPropertyCollection Properties => new ConfigurationPropertyCollection
        {
            _machineGroupCollapsedNodes,
            _patchGroupCollapsedNodes,
            _patchScanTemplateCollapsedNodes,
            _patchDeployTemplateCollapsedNodes,
            _assetPowerAndCalmeRioTemplateCollapsedNodes,
            _nixPatchGroupCollapsedNodes,
            _nixPatchScanConfigurationCollapsedNodes,
            _nixPatchDeployConfigurationCollapsedNodes
        };
    }
}
