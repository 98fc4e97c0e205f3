using System.Linq;

namespace ParseLibrary
{
    /// <summary>
    /// The Resolved File is a block of text, typically from a resource, that an application
    /// may want to display or store.
    /// 
    /// The OptionalResolvedFileName is an optional file name.  If not set, the application
    /// using this information is responsible to determine the reported file name, if any.
    /// </summary>
    public class ResolvedFile
    {
        /// <summary>
        /// Both properties start as null until they are set.
        /// </summary>
        public ResolvedFile() { }

        public string Content { get; set; }

        /// <summary>
        /// Default to null as normal.  If not null, this overrides the name provided by the
        /// Validation tool.  If lined up with the same Difference message, the difference
        /// will be reported against this file name.
        /// As relative, this would allow you to tag with a comparison that this file belongs under, 
        /// for easy finding and diff'ing across trees.
        /// As absolute, this would mean the difference always gets reported against a specific file.
        /// </summary>
        public string OptionalResolvedFileName { get; set; } = null;
    }
}
