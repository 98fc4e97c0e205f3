/*
 * Result holder with internal setters, so only this assembly fills in the text, optional full
 * document, errors and JSON.
 */
namespace ParseLibrary.Utilities
{
    using System.Collections.Generic;

    public
    class HierarchySerializerResult
    {
        public string Text { get; internal set; }
        public string OptionalFullDocument { get; internal set; }
        public List<ParseError> Errors { get; internal set; }
        public string Json { get; internal set; }
    }
}
