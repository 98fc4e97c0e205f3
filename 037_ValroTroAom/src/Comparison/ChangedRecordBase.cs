using System;
using ValroTro.Aom.Schema;

namespace ValroTro.Aom.Comparison
{
    /// <summary>
    /// Base class for all changed record exception
    /// </summary>
    public class ChangedRecordBase
    {
#pragma warning disable 1591
        public readonly string Path;
#pragma warning restore 1591
        /// <summary>
        /// Constructor
        /// </summary>
        public ChangedRecordBase(string path)
        {
            // A null path becomes an empty string, so Path is never null.
            if (path != null)
                Path = path;
            else
                Path = "";
        }

    }

}
