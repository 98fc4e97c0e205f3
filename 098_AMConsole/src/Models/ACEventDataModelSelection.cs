/*
 * Serializable wrapper that carries a list of event records as one object.
 */
namespace AMConsole.Models
{
    using System;
    using System.Collections.ObjectModel;

    [Serializable]
    public sealed class ACEventDataModelSelection
    {
        /// <summary>
        /// The collection is created once and has no setter, so callers add and remove items rather
        /// than replace the list.
        /// </summary>
        public Collection<ACEventDataModel> Events { get; } = new Collection<ACEventDataModel>();
    }
}
