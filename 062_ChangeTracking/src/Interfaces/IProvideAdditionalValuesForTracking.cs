using ChangeTracking.HistoryLogging;
using System;
using System.Collections.Generic;
using UEM;

namespace ChangeTracking.Interfaces
{
    /// <summary>
    /// Any comparer that implements this, allows a user to generate additional change tracking lines based on any number of Action values
    /// </summary>
    public interface IProvideAdditionalValuesForTracking
    {
        /// <summary>
        /// Returned change sets are tracked alongside the comparer's own, with unchanged ones
        /// skipped when statements are built.
        /// </summary>
        IEnumerable<ChangeSet> AddUpdateTrackingValues(UEM.Action oldAction, UEM.Action newAction);
    }
}
