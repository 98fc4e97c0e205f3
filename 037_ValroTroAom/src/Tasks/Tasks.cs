using System;
using ValroTro.Aom.BranchManagement;
using ValroTro.Aom.Events;

namespace ValroTro.Aom.Tasks
{
    /// <summary>
    /// Defines the current state of the task scheduling.
    /// </summary>
    public enum SchedulingState
    {
        /// <summary>
        /// The values are explicit, so they stay fixed even if members are reordered.
        /// </summary>
        None = 0,

        Queued = 1,
        Pending = 2,

        Executing = 3,
        Completed = 4,
        NeverExecuted = 5,
        /// <summary>
        /// Unknown is the highest value and is not part of the normal sequence that runs from
        /// Queued through Completed.
        /// </summary>
        Unknown = 6 //No scheduling, possibly task expired.

    }


    /// <summary>
    /// Delegate allowing interested external client logic to connect to the onInvokeMethod event, responding to
    /// fully trigger APPLICATION_WARRANTY_BOOL_INVOKE_METHOD or SERVICE_WARRANTY_BOOL_INVOKE_METHOD
    /// Warranties. Hence triggering a respective Method.  
    /// </summary>
    /// <param name="sender">The source of the invokation.</param>
    /// <param name="eventArgs">Arguments used to scope validity of invokation. Also used to return values.</param>
    public delegate void onInvokeMethodDelegate(AomObjectBase sender, MethodArgs eventArgs);



}
