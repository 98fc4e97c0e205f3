using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELRERO.Data.Protect;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    /// Defines details on the target that uses a resource in the application programming interface.
    /// </summary>
    public sealed class UsedBy
    {
        readonly    string          _name;
        readonly    SummaryType     _usageType;

        /// <summary>
        /// Internal only; clients receive instances of this type and never create them.
        /// </summary>
        internal UsedBy(string name, SummaryType usageType)
        {
            _name       = name;
            _usageType  = usageType;
        }
        /// <summary>
        /// Gets the name of the target item using a resource.
        /// </summary>
        /// <value>
        /// The name of the target using the current resource.
        /// </value>
        public string Name => _name;
        /// <summary>
        /// Gets the type of target that is using this resource.
        /// </summary>
        /// <value>
        /// The target of the reference.
        /// </value>
        [JsonConverter(typeof(StringEnumConverter))]
        public SummaryType UsageType => _usageType;
        /// <summary>
        /// Wraps the list without adding paging links.
        /// </summary>
        internal static Results<UsedBy> ToResults(IReadOnlyList<UsedBy> usedBy)
        {
            return Results.Create(usedBy);
        }
    }
}
