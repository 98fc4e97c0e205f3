using System.Collections.Generic;

namespace ChangeTracking
{
#pragma warning disable 1591
    /// <summary>Used to produce a summary of changes made to an object</summary>
    public class ChangeSummary
    {
        /// <summary>A detailed account of the changes made to an object</summary>
        public IEnumerable<string> Detail { get; set; }

        /// <summary>An overview of the changes made to an object</summary>
        public string Overview { get; set; }

        /// <summary>
        /// Shared empty instance, so both Detail and Overview are null on it; callers must not
        /// mutate it, since every user sees the same object.
        /// </summary>
        public static ChangeSummary None = new ChangeSummary();

    }
}
