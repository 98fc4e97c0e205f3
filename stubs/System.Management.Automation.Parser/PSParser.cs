// Stand-in for the PowerShell 2.0 tokenizer API (System.Management.Automation.PSParser, PSToken,
// PSParseError), which the PowerShellStandard.Library reference package does not carry. It splits
// a script into tokens and reports the errors a tokenizer can see: unterminated strings, comments
// and here-strings, and unbalanced or mismatched (), {}, [] groups.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;

namespace System.Management.Automation
{
    /// <summary>The kind of a token.</summary>
    public enum PSTokenType
    {
        Unknown, Command, CommandParameter, CommandArgument, Number, String, Variable, Member, LoopLabel,
        Attribute, Type, Operator, GroupStart, GroupEnd, Keyword, Comment, StatementSeparator, NewLine,
        LineContinuation, Position
    }

    /// <summary>A token of a script, with its place in the text (lines and columns are 1-based).</summary>
    public sealed class PSToken
    {
        internal PSToken(string content, PSTokenType type, int start, int length, int startLine, int startColumn, int endLine, int endColumn)
        {
            Content = content;
            Type = type;
            Start = start;
            Length = length;
            StartLine = startLine;
            StartColumn = startColumn;
            EndLine = endLine;
            EndColumn = endColumn;
        }

        /// <summary>
        /// For String and Variable tokens the content keeps the quotes and the '$' in this stub, so
        /// "$name" stays "$name", where PowerShell's PSToken.Content gives "name" and gives strings
        /// without their quotes.
        /// </summary>
        public string Content { get; private set; }
        public PSTokenType Type { get; private set; }
        public int Start { get; private set; }
        public int Length { get; private set; }
        public int StartLine { get; private set; }
        public int StartColumn { get; private set; }
        public int EndLine { get; private set; }
        public int EndColumn { get; private set; }
    }

    /// <summary>An error found while tokenizing, with the token it was found at.</summary>
    public sealed class PSParseError
    {
        internal PSParseError(PSToken token, string message)
        {
            Token = token;
            Message = message;
        }

        public PSToken Token { get; private set; }
        public string Message { get; private set; }
    }

    /// <summary>Splits PowerShell script text into tokens.</summary>
    public sealed class PSParser
    {
        private static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "begin", "break", "catch", "class", "continue", "data", "do", "dynamicparam", "else", "elseif", "end",
            "exit", "filter", "finally", "for", "foreach", "from", "function", "if", "in", "param", "process",
            "return", "switch", "throw", "trap", "try", "until", "using", "var", "while"
        };

        private readonly string text;
        private readonly Collection<PSToken> tokens = new Collection<PSToken>();
        private readonly Collection<PSParseError> errors = new Collection<PSParseError>();
        private readonly Stack<PSToken> groups = new Stack<PSToken>();
        private int pos;
        private bool expectCommand = true;

        private PSParser(string script)
        {
            text = script ?? string.Empty;
        }

        /// <summary>Tokenizes the script; errors are returned in <paramref name="errors"/>, never thrown.</summary>
        public static Collection<PSToken> Tokenize(string script, out Collection<PSParseError> errors)
        {
            // This stub reports only what its tokenizer sees, which is unterminated text and
            // unbalanced groups. PowerShell's Tokenize runs its parser and also returns syntax
            // errors, so "if (1)" with no block gets a missing-statement-block error there but
            // none here.
            var parser = new PSParser(script);
            parser.Run();
            errors = parser.errors;
            return parser.tokens;
        }

        private void Run()
        {
            while (pos < text.Length)
            {
                char c = text[pos];
                int start = pos;
                if (c == '\r' || c == '\n')
                {
                    pos += (c == '\r' && Peek(1) == '\n') ? 2 : 1;
                    Add(start, PSTokenType.NewLine);
                    expectCommand = true;
                }
                else if (char.IsWhiteSpace(c))
                {
                    pos++;
                }
                else if (c == '`' && (Peek(1) == '\n' || Peek(1) == '\r'))
                {
                    pos += (Peek(1) == '\r' && Peek(2) == '\n') ? 3 : 2;
                    Add(start, PSTokenType.LineContinuation);
                }
                else if (c == '<' && Peek(1) == '#')
                {
                    int end = text.IndexOf("#>", pos + 2, StringComparison.Ordinal);
                    pos = end < 0 ? text.Length : end + 2;
                    var token = Add(start, PSTokenType.Comment);
                    if (end < 0)
                        Error(token, "Missing closing '#>' at the end of the block comment.");
                }
                else if (c == '#')
                {
                    while (pos < text.Length && text[pos] != '\r' && text[pos] != '\n')
                        pos++;
                    Add(start, PSTokenType.Comment);
                }
                else if (c == '@' && (Peek(1) == '\'' || Peek(1) == '"') && IsLineEndAt(pos + 2))
                {
                    ReadHereString(start, Peek(1));
                }
                else if (c == '\'' || c == '"')
                {
                    ReadString(start, c);
                }
                else if (c == '$' && pos + 1 < text.Length && (IsWordChar(text[pos + 1]) || text[pos + 1] == '{' || "_?^$".IndexOf(text[pos + 1]) >= 0))
                {
                    ReadVariable(start);
                }
                else if (c == '(' || c == '{' || c == '[' || (c == '@' || c == '$') && (Peek(1) == '(' || Peek(1) == '{'))
                {
                    pos += (c == '@' || c == '$') ? 2 : 1;
                    // A type literal such as "[int]" comes out here as GroupStart, CommandArgument
                    // and GroupEnd, where PowerShell gives one Type token; this stub never emits
                    // Type, Attribute, LoopLabel or Position tokens.
                    groups.Push(Add(start, PSTokenType.GroupStart));
                    expectCommand = c != '[';
                }
                else if (c == ')' || c == '}' || c == ']')
                {
                    pos++;
                    var token = Add(start, PSTokenType.GroupEnd);
                    CloseGroup(token, c);
                    expectCommand = false;
                }
                else if (c == ';')
                {
                    pos++;
                    Add(start, PSTokenType.StatementSeparator);
                    expectCommand = true;
                }
                else if (c == '|')
                {
                    pos += Peek(1) == '|' ? 2 : 1;
                    Add(start, PSTokenType.Operator);
                    expectCommand = true;
                }
                else if (char.IsDigit(c) || (c == '.' && char.IsDigit(Peek(1))))
                {
                    while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '.'))
                        pos++;
                    Add(start, PSTokenType.Number);
                    expectCommand = false;
                }
                else if (c == '-' && char.IsLetter(Peek(1)))
                {
                    pos++;
                    while (pos < text.Length && (IsWordChar(text[pos]) || text[pos] == ':'))
                        pos++;
                    Add(start, expectCommand ? PSTokenType.Command : AfterValue() ? PSTokenType.Operator : PSTokenType.CommandParameter);
                    expectCommand = false;
                }
                else if (c == '.' && IsWordChar(Peek(1)) && AfterValue() && pos > 0 && !char.IsWhiteSpace(text[pos - 1]))
                {
                    pos++;
                    while (pos < text.Length && IsWordChar(text[pos]))
                        pos++;
                    Add(start, PSTokenType.Member);
                }
                else if (IsWordChar(c) || c == '.' || c == '\\' || c == '/' || c == ':')
                {
                    while (pos < text.Length && (IsWordChar(text[pos]) || "-.\\/:".IndexOf(text[pos]) >= 0))
                        pos++;
                    string word = text.Substring(start, pos - start);
                    PSTokenType type = Keywords.Contains(word) ? PSTokenType.Keyword
                        : expectCommand ? PSTokenType.Command : PSTokenType.CommandArgument;
                    Add(start, type);
                    expectCommand = type == PSTokenType.Keyword;
                }
                else
                {
                    pos++;
                    while (pos < text.Length && "=!<>+-*/%,&".IndexOf(text[pos]) >= 0 && "=!<>+-*/%,&".IndexOf(c) >= 0)
                        pos++;
                    Add(start, PSTokenType.Operator);
                    expectCommand = c == '=' || c == ',' || c == '&';
                }
            }

            while (groups.Count > 0)
            {
                PSToken open = groups.Pop();
                Error(open, string.Format("Missing closing '{0}' for the '{1}' opened here.", Closer(open.Content), open.Content));
            }
        }

        private void ReadString(int start, char quote)
        {
            pos++;
            bool closed = false;
            while (pos < text.Length)
            {
                char c = text[pos];
                if (quote == '"' && c == '`' && pos + 1 < text.Length)
                {
                    pos += 2;
                    continue;
                }
                pos++;
                if (c == quote)
                {
                    if (Peek(0) == quote)
                    {
                        pos++;
                        continue;
                    }
                    closed = true;
                    break;
                }
            }
            var token = Add(start, PSTokenType.String);
            if (!closed)
                Error(token, string.Format("The string starting here is missing the terminator: {0}.", quote));
            expectCommand = false;
        }

        private void ReadHereString(int start, char quote)
        {
            string terminator = quote + "@";
            int search = pos + 2;
            int end = -1;
            while (search < text.Length)
            {
                int lineStart = text.IndexOf('\n', search);
                if (lineStart < 0)
                    break;
                lineStart++;
                if (string.CompareOrdinal(text, lineStart, terminator, 0, 2) == 0)
                {
                    end = lineStart + 2;
                    break;
                }
                search = lineStart;
            }
            pos = end < 0 ? text.Length : end;
            var token = Add(start, PSTokenType.String);
            if (end < 0)
                Error(token, string.Format("The here-string starting here is missing the terminator: {0}.", terminator));
            expectCommand = false;
        }

        private void ReadVariable(int start)
        {
            pos++;
            if (text[pos] == '{')
            {
                int end = text.IndexOf('}', pos);
                pos = end < 0 ? text.Length : end + 1;
                var braced = Add(start, PSTokenType.Variable);
                if (end < 0)
                    Error(braced, "Missing closing '}' of the variable name.");
            }
            else if ("?^$".IndexOf(text[pos]) >= 0)
            {
                pos++;
                Add(start, PSTokenType.Variable);
            }
            else
            {
                while (pos < text.Length && (IsWordChar(text[pos]) || text[pos] == ':'))
                    pos++;
                Add(start, PSTokenType.Variable);
            }
            expectCommand = false;
        }

        private void CloseGroup(PSToken token, char closer)
        {
            if (groups.Count == 0)
            {
                Error(token, string.Format("Unexpected token '{0}' in expression or statement.", closer));
                return;
            }
            PSToken open = groups.Pop();
            if (Closer(open.Content) != closer)
                Error(token, string.Format("Missing closing '{0}' for the '{1}' opened at line {2}, column {3}.", Closer(open.Content), open.Content, open.StartLine, open.StartColumn));
        }

        /// <summary>True when the last token ends a value, so a following -name is an operator.</summary>
        private bool AfterValue()
        {
            if (tokens.Count == 0)
                return false;
            PSTokenType last = tokens[tokens.Count - 1].Type;
            return last == PSTokenType.Variable || last == PSTokenType.Number || last == PSTokenType.String
                || last == PSTokenType.GroupEnd || last == PSTokenType.Member;
        }

        private static char Closer(string opener)
        {
            char last = opener[opener.Length - 1];
            return last == '(' ? ')' : last == '{' ? '}' : ']';
        }

        private PSToken Add(int start, PSTokenType type)
        {
            int startLine, startColumn, endLine, endColumn;
            Position(start, out startLine, out startColumn);
            Position(pos, out endLine, out endColumn);
            var token = new PSToken(text.Substring(start, pos - start), type, start, pos - start, startLine, startColumn, endLine, endColumn);
            tokens.Add(token);
            return token;
        }

        private void Error(PSToken token, string message)
        {
            errors.Add(new PSParseError(token, message));
        }

        private void Position(int offset, out int line, out int column)
        {
            line = 1;
            int lineStart = 0;
            for (int i = 0; i < offset && i < text.Length; i++)
            {
                if (text[i] == '\n')
                {
                    line++;
                    lineStart = i + 1;
                }
            }
            column = offset - lineStart + 1;
        }

        private bool IsLineEndAt(int offset)
        {
            int i = offset;
            while (i < text.Length && (text[i] == ' ' || text[i] == '\t'))
                i++;
            return i >= text.Length || text[i] == '\r' || text[i] == '\n';
        }

        private char Peek(int ahead)
        {
            int i = pos + ahead;
            return i < text.Length ? text[i] : '\0';
        }

        private static bool IsWordChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_';
        }
    }
}
