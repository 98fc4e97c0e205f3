/*
 * Holds a JSON text, its source name and a read cursor, and provides low-level scanning helpers
 * over them. FromFile reads a file and passes its text to FromText, which builds a parser whose
 * constructor creates the root JsonRObject, handing it the parser itself, and then returns that
 * root. The internal helpers move or inspect pos and report problems as InvalidJsonException with
 * the current position, or InvalidJsonStringException for string literals.
 */
namespace ParseLibrary.Json
{
	using System;

	public class JsonParser
    {
        public static JsonRObject FromFile(String name)
        {
            var json = System.IO.File.ReadAllText(name);
            return FromText(json, name);
        }
     
        public static JsonRObject FromText(String text, string sourceName = null)
        {
            var parseJson = new JsonParser(text, sourceName);
            return parseJson.Root;

        }

        /// <summary>
        /// The fields are assigned first so they are already in place when this parser is passed to
        /// the JsonRObject constructor.
        /// </summary>
        private JsonParser(String text, string sourceName)
        {
            this.sourceName = sourceName;
            this.json = text;
            this.pos = 0;
            this.root = new JsonRObject(this);          
        }

        #region low-level parsing functions
        internal char AdvanceToNonWhitespace()
        {
            return AdvanceTo(delegate(char c)
                {
                    return !Char.IsWhiteSpace(c);
                });
        }

        /// <summary>
        /// Moves pos until pred holds and returns that character without consuming it; running off
        /// the end throws instead of returning.
        /// </summary>
        internal char AdvanceTo(Predicate<char> pred)
        {
            while (pos < json.Length && !pred(json[pos]))
            {
                Advance();
            }
            if (pos >= json.Length)
            {
                ThrowInvalid();
            }
            return json[pos];
        }

        /// <summary>
        /// Scans from pos without moving it and returns the first matching index, or -1 if none
        /// before the end; pos must be inside the text because the first character is read before
        /// any bounds check.
        /// </summary>
        internal int Find(Predicate<char> pred)
        {
            int loc = pos;
            while (!pred(json[loc]))
            {
                loc++;
                if (loc >= json.Length)
                {
                    return -1;
                }
            }

            return loc;
        }

        /// <summary>
        /// pos may equal json.Length, one past the last character, so consuming the final character
        /// is allowed; only going beyond that throws.
        /// </summary>
        internal void Advance()
        {
            pos++;

            if (pos > json.Length)
            {
                ThrowInvalid();
            }
        }

        /// <summary>
        /// Skips whitespace and requires the next character to be c, leaving pos on it; AdvanceOver
        /// also steps past it.
        /// </summary>
        internal void AdvanceTo(char c)
        {
            var found = AdvanceToNonWhitespace();
            if (found != c)
            {
                ThrowInvalid();
            }
        }

        internal void AdvanceOver(char c)
        {
            AdvanceTo(c);
            Advance();
        }

        internal void ThrowInvalid()
        {
            throw new InvalidJsonException(sourceName, json, pos);
        }

        /// <summary>
        /// Decodes the literal whose opening quote is at begin in the given text, independently of
        /// pos, and returns the decoded value with the index of the closing quote; moving pos past
        /// it is left to the caller.
        /// </summary>
        internal Tuple<string, int> ParseJsonString(string json, int begin)
        {
            if (json[begin] != '"')
            {
                throw new InvalidJsonStringException("Doesn't start with double-quote", sourceName, json, begin);
            }
            var sb = new System.Text.StringBuilder();
            var i  = begin + 1;
            for (; i < json.Length; i++)
            {
                var c = json[i];
                
                if (c == '"')
                {
                    break;
                }

                if (c == '\\')
                {
                    i++;
                    if (i == json.Length)
                    {
                        throw new InvalidJsonStringException("String contains escape sequence that isn't completed before end of doc", sourceName, json, begin);
                    }
                    c = json[i];
                    switch(c)
                    {
                        case '"':
                        case '/':
                        case '\\':
                            sb.Append(c);
                            break;
                        case 'u':
                            i++;
                            // i now points at the first hex digit; the check requires the four
                            // digits plus at least one later character for the closing quote.
                            if (i + 4 >= json.Length)
                            {
                                throw new InvalidJsonStringException("String contains escape sequence that isn't completed before end of doc", sourceName, json, begin);
                            }

                            string inputHex = json.Substring(i, 4);
                            // Convert.ToUInt32 throws a FormatException for characters that are
                            // not hex digits.
                            uint codepoint = Convert.ToUInt32(inputHex, 16);
                            sb.Append(Convert.ToChar(codepoint));
                            // Leaves i on the last hex digit so the loop's own increment moves
                            // past it.
                            i += 3;
                            break;
                        case 'r':
                            sb.Append('\r');
                            break;
                        case 'n':
                            sb.Append('\n');
                            break;
                        case 't':
                            sb.Append('\t');
                            break;
                        case 'b':
                            sb.Append('\b');
                            break;
                        case 'f':
                            sb.Append('\f');
                            break;
                        default:
                            throw new InvalidJsonStringException("Invalid escape sequence", sourceName, json, i);
                    }
                }
                else
                {
                    sb.Append(c);
                }
            }

            // The loop only stops before the end by breaking on an unescaped quote, so reaching
            // the length means the literal never closed.
            if (i == json.Length)
            {
                throw new InvalidJsonStringException("End of doc reached without finding terminating double-quote", sourceName, json, begin);
            }
            return Tuple.Create(sb.ToString(), i);
        }
        #endregion

      

        internal string sourceName;
        internal String json;
        internal int pos;

        private JsonRObject root;
        public JsonRObject Root
        {
            get
            {
                return root;
            }
        }

    }
}
