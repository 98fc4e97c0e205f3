/*
 * Turns indentation-sensitive text into a lazy token stream and gives a parser a cursor over it
 * with backtracking. Tokenize is an iterator pulled on demand by MoveNext; each token it yields is
 * cached in ProcessedTokens, so RememberPosition and RestorePosition can rewind to an earlier
 * index and replay without rescanning. The scanning helpers share state: c is the current
 * character, sb collects the characters of the token in progress, pos counts consumed characters,
 * and a stack of space counts turns leading spaces into Indent, Dedent and UnevenIndent tokens.
 * MoveNext skips comments, invalid tokens and uneven indents, though they stay in the cache.
 */
namespace ParseLibrary
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Numerics;
	using System.Text;

	public class Tokenizer
	{
		public const int IndentSize = 4;

		/// <summary>
		/// Lines are rejoined with the platform newline, which the newline handling accepts as
		/// either \n or \r\n.
		/// </summary>
		public Tokenizer(string[] lines)
			: this(string.Join(Environment.NewLine, lines))
		{
		}
        
		/// <summary>
		/// The base entry 0 makes unindented lines depth zero; the first MoveNext pulls
		/// StartOfDocument so Current is usable straight after construction.
		/// </summary>
		public Tokenizer(string text)
		{
			indents.Push(0);
			ProcessedTokens = new List<Token>();
			Enumerator      = Tokenize(text).GetEnumerator();
			MoveNext();
		}

		public override string ToString()
			=> $"tokenPosition[ {tokenPosition}] {Current}";

		readonly Stack<int>   indents    = new Stack<int>();
		CharEnumerator cs;
		int            pos;
		int            lineStartPos;
		int            lineNumber = 1;
		readonly StringBuilder sb         = new StringBuilder();
		char                   c;
		/// <summary>
		/// Appends the current character before advancing, so sb always holds exactly the
		/// characters consumed since the last token was created; at the end c becomes '\0', which
		/// every scanning loop treats as end of text.
		/// </summary>
		char NextChar()
		{
			sb.Append(cs.Current);
			if (!cs.MoveNext())
			{
				c = '\0';
			}
			else
			{
				c = cs.Current;
			}
			pos++;
			return c;
		}

		/// <summary>
		/// The start offset is pos minus the buffer length and the column is that offset minus the
		/// line start; depth is the stack size less the base entry. E.g. "foo" ending at pos 12 on
		/// a line starting at 8 gives offset 9 and column 1.
		/// </summary>
		Token CreateToken(TokenType tt)
		{
			var   t          = sb.ToString();
			var docPos       = pos - t.Length;
			var token        = new Token(tt, t, docPos, lineNumber, docPos - lineStartPos, indents.Count - 1);
			sb.Clear();
			return token;
		}

		Token CreateToken(TokenType tt, string text)
		{
			var   t          = sb.ToString();
			var docPos       = pos - t.Length;
			var token        = new Token(tt, t, text, docPos, lineNumber, docPos - lineStartPos, indents.Count - 1);
			if (tt == TokenType.Comment)
			{
				token.Highlight = Highlight.Comment;
			}else
			if (tt == TokenType.String)
			{
				token.Highlight = Highlight.Literal;
			}
			sb.Clear();
			return token;
		}

		Token CreateInvalidToken(string errorMessage)
		{
			var t            = CreateToken(TokenType.Invalid);
			t.AddError(ErrorNumber.InvalidToken, errorMessage, true);
			return t;
		}

		/// <summary>
		/// A buffer that looks numeric must parse fully as a BigInteger: "12" is Int, "12ab" or
		/// "-x" is Invalid, and "-" alone or "abc" stays a plain Token.
		/// </summary>
		TokenType DeduceType()
		{
			var txt = sb.ToString();
			if (CouldBeInt(txt))
			{
				var success = BigInteger.TryParse(txt , NumberStyles.AllowLeadingSign , provider , out var  result);
				if (success)
				{
					return TokenType.Int;
				}
				return TokenType.Invalid;
			}
			return TokenType.Token;
		}

		bool CouldBeInt(string t)
		{
			if (String.IsNullOrEmpty(t))
			{
				return false;
			}
			// A leading '-' only counts when followed by more characters; a single character must
			// be a digit.
			if (t.Length >= 2)
			{
				if ((t[0] != '-' && (t[0] < '0' || t[0] > '9')))
				{
					return false;
				}
			}else
			if (t[0] < '0' || t[0] > '9')
			{
				return false;
			}
			return true;
		}

		IEnumerable<Token> Tokenize(string doc)
		{
			cs = doc.GetEnumerator();

			if (cs.MoveNext())
			{
				c  = cs.Current;
			}
			else
			{
				c = '\0';
			}
			// Created with an empty buffer, so its raw text is empty and its offset 0.
			yield return CreateToken(TokenType.StartOfDocument);
			while (true)
			{
				switch (c)
				{
					case ' ':
						// Spaces inside a line are consumed and discarded; only spaces after a
						// line break count as indentation.
						Spaces(true);
						continue;

					case '\n':
					case '\r':
					{
						foreach (var t in NewLine())
						{
							yield return t;
						}
						continue;
					}

					case '#':
						yield return TokenizeComment();
						continue;

					case '"':
						yield return TokenizePlainString();
						continue;

					case '\\':
						yield return TokenizeStringWithEscapes();
						continue;

					case '\0':
						// Emits a Dedent for each open level before EndOfDocument, so indents and
						// dedents balance.
						while (indents.Count > 1) // eat final added indents
						{
							yield return CreateToken(TokenType.Dedent);
							indents.Pop();
						}
						yield return CreateToken(TokenType.EndOfDocument);

						yield break;

					// A bare word runs until a space, line break or end; tabs and '#' do not end
					// it. A quote turns the word so far into the tag of a raw string, and '-' or
					// ':' after at least two characters starting with a digit switches to date and
					// time scanning.
					default:
						var hitSplitChar = false;
						do
						{
							NextChar();
							switch (c)
							{
								case '\0':
								case ' ':
								case '\n':
								case '\r':
									yield return CreateToken(DeduceType());
									hitSplitChar = true;
									break;
								case '"':
									yield return TokenizeRawString();
									hitSplitChar = true;
									break;
								case '-':
								case ':':
									if (sb.ToString().Length > 1)
									{
										if (char.IsDigit(sb.ToString()[0]))
										{
											yield return TokenizeDateTime();
											hitSplitChar = true;   
										}
									}
									break;
							}
						} while (!hitSplitChar);
						break;
				}
			}
		}
		
		/// <summary>
		/// Entered with c on the first '-' or ':'; consumes digits, 'T', ':' and '-', requires
		/// whitespace or end of text next, then chooses the format from the separators: 'T' means
		/// date and time, ':' a time with or without seconds, '-' a date.
		/// </summary>
		Token TokenizeDateTime()
		{
			NextChar();
			while (char.IsDigit(c) || c == 'T' || c == ':' || c == '-')
			{
				NextChar();
			}

			if (!char.IsWhiteSpace(c) && c != '\0')
			{
				return CreateInvalidToken("DateTime was expected to end with whitespace");
			}

			var text = sb.ToString();
			DateTime result;
			if (text.Contains("T"))
			{
				if (!DateTime.TryParseExact(text, Utilities.DateTimeUtilities.DateTimeFormat, null, DateTimeStyles.None, out result))
				{
					return CreateInvalidToken("Invalid date time format, expected " + Utilities.DateTimeUtilities.DateTimeFormat);
				}
			}
			else if (text.Contains(":"))
			{
				if (!DateTime.TryParseExact(text, Utilities.DateTimeUtilities.TimeFormat, null, DateTimeStyles.None, out result) &&
				    !DateTime.TryParseExact(text, Utilities.DateTimeUtilities.HoursMinutesFormat, null, DateTimeStyles.None, out result))
				{
					return CreateInvalidToken("Invalid date time format, expected " + Utilities.DateTimeUtilities.TimeFormat + " or " + Utilities.DateTimeUtilities.HoursMinutesFormat);
				}
			}
			else if (text.Contains("-"))
			{
				if (!DateTime.TryParseExact(text, Utilities.DateTimeUtilities.DateFormat, null, DateTimeStyles.None, out result))
				{
					return CreateInvalidToken("Invalid date time format, expected " + Utilities.DateTimeUtilities.DateFormat);
				}
			}
			else
			{
				return CreateInvalidToken("DateTime should contain either : or -");
			}

			return CreateToken(TokenType.DateTime);
		}

		/// <summary>
		/// The processed text drops the '#' and one following space if present, e.g. "# note" gives
		/// "note"; the line break is left for the main loop.
		/// </summary>
		Token TokenizeComment()
		{
			NextChar();
			while (c != '\r' && c != '\n' && c != '\0')
			{
				NextChar();
			}
			var text = sb.ToString();
			if (text.Length >= 2 && text[1] == ' ') //take out leading space is there is one
			{
				text = text.Substring(2);
			}
			else
			{
				text = text.Substring(1);
			}
			return CreateToken(TokenType.Comment, text );
		}

		/// <summary>
		/// Reads to the next double quote with no escape handling, counting lines inside the
		/// string; reaching the end first gives an Invalid token.
		/// </summary>
		Token TokenizePlainString()
		{
			NextChar();
			var hitEnd = false;
			while (!hitEnd)
			{
				if (c == '"' || c == '\0')
				{
					hitEnd = true;
				}else
				if (c == '\r')
				{
					lineNumber++;
					NextChar();
					if (c == '\n')
					{
						NextChar();
					}
				}else
				if (c == '\n')
				{
					lineNumber++;
					NextChar();
				}
				else
				{
					NextChar();
				}
			}
			if (c == '"')
			{
				NextChar();
				var text = sb.ToString();
				// Drops the opening and closing quote, e.g. raw "ab" in quotes yields ab.
				text = text.Substring(1, (text.Length  - 2));
				
				return CreateToken(TokenType.String, text );
			}
			return CreateToken(TokenType.Invalid);
		}

		/// <summary>
		/// Starts on a backslash that must be followed by a quote; decoded characters go into
		/// stringToken while sb still collects the raw characters for RawText.
		/// </summary>
		Token TokenizeStringWithEscapes()
		{
			NextChar();
			if (c != '"')
			{
				return CreateInvalidToken("A string with escapes should start with character sequence: \\\" ");
			}
			var stringToken = new StringBuilder();
			var hitEnd      = false;
			NextChar();
			do
			{
				switch (c)
				{
					case '\0':
					case '"':
						hitEnd = true;
						break;
                        
					case '\r':
						lineNumber++;
						NextChar();
						if (c == '\n')
						{
							NextChar();
						}
						break;
                        
					case '\n':
						lineNumber++;
						NextChar();
						break;

					case '\\':
						{
							NextChar();
							switch (c)
							{
								case '"':
								case '\\':
								case '/':
									stringToken.Append(c);
									break;
								case 'b':
									stringToken.Append('\b');
									break;
								case 'f':
									stringToken.Append('\f');
									break;
								case 'n':
									stringToken.Append('\n');
									break;
								case 'r':
									stringToken.Append('\r');
									break;
								case 't':
									stringToken.Append('\t');
									break;
								case 'u':
									string codepointString = String.Empty;
									for (int i = 0; i < 4; i++)
									{
										NextChar();
										if ((c >= '0' && c <= '9') || c == 'a' || c == 'A' || c == 'b' || c == 'B' || c == 'c' ||
										    c == 'C' || c == 'd' || c == 'D' || c == 'e' || c == 'E' || c == 'f' ||
										    c == 'F')
										{
											codepointString += c;
										}
										else
										{
											return CreateToken(TokenType.Invalid);
										}
									}
									var codepoint = Convert.ToUInt32(codepointString, 16);
									stringToken.Append(Convert.ToChar(codepoint));
									break;

								default:
									return CreateInvalidToken("Unexpected escape character after \\.  '" + c +"'");
							}
							// Each escape ends on its last character, so one more step moves past
							// it.
							NextChar();
							break;
						}
					default:
						stringToken.Append(c);
						NextChar();
						break;
				}
			} while (!hitEnd);

			if (c == '"')
			{
				NextChar();
				return CreateToken(TokenType.String, stringToken.ToString());
			}
			
			return CreateInvalidToken("Document should not end with a string that has no closing double-quote character" );
		}
		
		/// <summary>
		/// Handles tagged strings such as abc"hello"abc: the tag before the quote must start with a
		/// letter and contain no whitespace, control, separator or bracket characters, and the
		/// string ends at the first quote immediately followed by the same tag.
		/// </summary>
		Token TokenizeRawString()
		{
			var beginToken = sb.ToString();
			if (!Char.IsLetter(beginToken[0]))
			{
				return CreateToken(TokenType.Invalid);
			}
			
			foreach (var chr in beginToken)
			{
				if (Char.IsWhiteSpace(chr) || Char.IsControl(chr) || Char.IsSeparator(chr) || "{}[]()".Contains(chr))
				{
					return CreateToken(TokenType.Invalid);
				}
			}

			int i                   = 0;

			beginToken = "\"" + beginToken;
			i          = 0;
			NextChar(); //get first char aftr tag
			while (true)
			{
				if (c == '\0')
				{
					break;
				}
				if (c == beginToken[i])
				{
					i++;
					if (i == beginToken.Length) //match
					{
						break; 
					}
					NextChar();
				}
				else
				{
					// On a mismatch the match restarts, and the current character may itself begin
					// a new match if it is a quote.
					i = 0;
					if (c == beginToken[i])
					{
						i++;
					}
					if (c == '\r')
					{
						lineNumber++;
						NextChar();
						if (c == '\n')
						{
							NextChar();
						}
					}else
					if (c == '\n')
					{
						lineNumber++;
						NextChar();
					}
					else
					{
						NextChar();
					}
				}
			}

			if (i == beginToken.Length)
			{
				NextChar(); // eat last char of syncTag
				 
				var val = sb.ToString();
				// Strips the leading tag plus quote and the trailing quote plus tag, both
				// beginToken.Length long; 13 raw characters with a 4-character marker leave the 5
				// of hello.
				val = val.Substring(beginToken.Length, val.Length - beginToken.Length * 2);
				return CreateToken(TokenType.String, val );
			}
			return CreateToken(TokenType.Invalid);
		}
		
		/// <summary>
		/// Returns how many spaces were consumed; with ignore set they are also removed from the
		/// token buffer.
		/// </summary>
		int Spaces(bool ignore)
		{
			var spaces = 0;
			while (c == ' ')
			{
				spaces++;
				c = NextChar();
			}
			if (ignore)
			{
				sb.Clear();
			}
			return spaces;
		}

		/// <summary>
		/// Treats \n, \r or \r\n as one line break; lineStartPos is set before the NewLine token is
		/// made, and the following spaces are measured as the new line's indentation.
		/// </summary>
		IEnumerable<Token> NewLine()
		{
			var oldC = c;
			NextChar();
			if (oldC == '\r' && c == '\n')
			{
				NextChar();
			}
			lineStartPos = pos;
			lineNumber++;
			yield return CreateToken(TokenType.NewLine);
			foreach (var token in TokenizeIndents())
			{
				yield return token;
			}
		}

		/// <summary>
		/// Blank lines, comment lines and the end of text leave the stack unchanged. A deeper line
		/// pushes one level and yields a single Indent however many spaces were added; a shallower
		/// one pops a Dedent per level until the top is not greater, then adds UnevenIndent if it
		/// falls between levels, e.g. stack 0, 4, 8 and a 6-space line give one Dedent and one
		/// UnevenIndent.
		/// </summary>
		IEnumerable<Token> TokenizeIndents()
		{
			var newIndentSpaces = Spaces(false);
			if (c == '\r' || c == '\n' || c == '#' || c == '\0')
			{
				// empty line or comment line or end of doc should not effect indent
				sb.Clear();
				yield break;
			}

			if (indents.Peek() != newIndentSpaces)
			{
				if (indents.Peek() < newIndentSpaces)
				{
					indents.Push(newIndentSpaces);
					yield return CreateToken(TokenType.Indent); //1 indent is 1 level (lots of formats have indent widths of 2 or 4)
				}
				while (newIndentSpaces < indents.Peek())
                {
                    indents.Pop();
                    yield return CreateToken(TokenType.Dedent);
                }
                if (indents.Peek() != newIndentSpaces)
                {
                    yield return CreateToken(TokenType.UnevenIndent);
                }
			}
			sb.Clear();
		}

		public List<Token> ProcessedTokens { get; private set; }
		IEnumerator<Token> Enumerator { get; set; }
		int tokenPosition = -1;
		/// <summary>
		/// A position is an index into ProcessedTokens; restoring one makes later MoveNext calls
		/// replay cached tokens before pulling new ones.
		/// </summary>
		public int RememberPosition()
		{
			return tokenPosition;
		}

		public void RestorePosition(int x)
		{
			tokenPosition = x;
		}

		/// <summary>
		/// Consumes the current token only when its type matches and, if optionalString is given,
		/// its processed Text equals it.
		/// </summary>
		public bool Accept(TokenType type, string optionalString = null)
		{
			if (optionalString != null)
			{
				if (Type == type && Current.Text == optionalString)
				{
					MoveNext();
					return true;
				}
			}else
			if (Type == type)
			{
				MoveNext();
				return true;
			}
			return false;
		}

		public bool MoveNext()
		{
			if (!MoveNextInternal())
			{
				return false;
			}
			EatFluff();
			return true;
		}

		/// <summary>
		/// Pulls from the iterator only when the cursor is on the last cached token, otherwise
		/// steps through the cache; once the iterator is exhausted it returns false and the cursor
		/// stays on the final token.
		/// </summary>
		bool MoveNextInternal()
		{
			if (tokenPosition + 1 == ProcessedTokens.Count)
			{
				if (Enumerator.MoveNext() == false)
				{
					return false;
				}
				ProcessedTokens.Add(Enumerator.Current);
				tokenPosition++;
				return true;
			}
			tokenPosition++;
			return true;
		}

		/// <summary>
		/// A fixed culture keeps integer parsing independent of the machine's regional settings.
		/// </summary>
		static CultureInfo provider  = new CultureInfo("en-US");

		/// <summary>
		/// The stream always ends with EndOfDocument, which is none of these types, so the loop
		/// stops at the end.
		/// </summary>
		public void EatFluff()
		{
			while (Type == TokenType.UnevenIndent ||
			       Type == TokenType.Comment          ||
			       Type == TokenType.Invalid   )
			{
				MoveNextInternal();
			}
		}

		public Token Current => ProcessedTokens[tokenPosition];

		public string    Text => Current.Text;
		public TokenType Type => Current.Type;
	}
}
