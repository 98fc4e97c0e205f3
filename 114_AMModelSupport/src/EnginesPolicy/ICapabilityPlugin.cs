using System.Collections.Generic;

namespace MELRERO.Engines.Policy
{
    /// <summary>
    /// A product capability exported through MEF: the capability it adds to agent policies and
    /// the installer packages the agent needs for it.
    /// </summary>
    public interface ICapabilityPlugin
    {
        /// <summary>Null when the plug-in has nothing to add.</summary>
        Capability GetCapability();

        IEnumerable<ManifestItem> GetManifestItems();
    }
}
