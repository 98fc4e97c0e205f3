using System;

namespace ValroTro.Aom.Tasks
{
    /// <summary>
    /// Defines how, when, if and why a task should be run, when Service has been triggered to operate 
    /// in a task based fashion. 
    /// </summary>
    public enum SchedulingType
    {
        /// <summary>
        /// scheduling should never run. It has not been initialized.
        /// </summary>
        None = 0,
        /// <summary>
        /// Task shall be triggered by the passing of a set period of time.
        /// </summary>
        Time = 1,
        /// <summary>
        /// Task shall be triggered when the clock reaches the defined DateTime object.
        /// </summary>
        DateTime = 2,
        /// <summary>
        /// Task scheduling should never run. It has been disabled programatticaly. 
        /// </summary>
        Never = 3
    }
}
