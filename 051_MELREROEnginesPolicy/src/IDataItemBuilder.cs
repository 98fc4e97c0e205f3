using System.Collections.Generic;

namespace MELRERO.Engines.Policy
{
    /// <summary>
    /// Defines a service that builds policy data items from capabilities.
    /// </summary>
    public interface IDataItemBuilder
    {
        /// <summary>
        /// Builds the data items for the given capabilities.
        /// </summary>
        /// <param name="capabilities">a list of capabilities to build data items for.</param>
        /// <returns>List of data items, empty if unspecified.</returns>
        IReadOnlyList<PolicyDataItemWriter> BuildDataItems(IEnumerable<Capability> capabilities);
    }
}
