/*
 * Kinds of token, including markers for line breaks, indentation changes, uneven indentation and
 * the document's start and end.
 */
namespace ParseLibrary
{
    public enum TokenType
    {
        Invalid,
        Token,
        Comment,
        String,
        Int,
        DateTime,
        NewLine,
        Indent,
        Dedent,
        UnevenIndent,
        StartOfDocument,
        EndOfDocument
    };
}
