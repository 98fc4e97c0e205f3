using System;

namespace AM.Dialogs
{
    /// <summary>
    /// What the user picked in the change-history selection dialog: all entries, those older than
    /// a date, or those up to and including a version.
    /// </summary>
    public class SelectResult
    {
        public SelectOption Option { get; set; }

        /// <summary>Used when Option is OlderThanDateTime.</summary>
        public DateTime OlderThan { get; set; }

        /// <summary>Used when Option is UpToAndIncludingVersion.</summary>
        public string UpToVersion { get; set; }
    }
}
