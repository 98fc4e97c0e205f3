/*
 * Wraps the parser's token list with position-based lookups for editing support: the token under a
 * document offset, the first token after an offset, the instance that encloses a position by
 * indentation, and placeholder tokens in a range. Lookups binary-search the list and so depend on
 * tokens being in ascending DocumentPosition order, and character reads go to the owning parser's
 * Text, which must be the text the tokens came from. When no instance exists at a position,
 * FindInstanceOrDummyAtPos reparses a modified copy of the text instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ParseLibrary.Utilities;

#pragma warning disable 1591

namespace ParseLibrary
{
	public class TokenList : IEnumerable<Token>
	{
		public List<Token> Tokens { get; private set; }

		public TokenList(Parser parser, List<Token> tokens)
		{
			this.parser = parser;
			this.Tokens = tokens;
		}

		Parser parser;

		public Token FindFirstOnLine(int line)
		{
			foreach (var token in Tokens)
			{
				if(token.Type == TokenType.Token && token.LineNumber == line)
				{
					return token;
				}
			}
			return null;
		}

		/// <summary>
		/// Tests whether docPos lies in t's raw-text span, with the flags deciding whether the
		/// start and end boundaries count; for a token at 10 with raw text "abc", both flags match
		/// 10 to 13, neither matches only 11 and 12.
		/// </summary>
		bool Match(bool matchIfPosAtStartOfToken, bool matchIfPosAtEndOfToken, Token t, int docPos)
		{
			if (matchIfPosAtStartOfToken)
			{
				if (docPos < t.DocumentPosition)
				{
					return false;
				}
			}
			else
			{
				if(docPos <= t.DocumentPosition)
				{
					return false;
				}
			}
			if (matchIfPosAtEndOfToken)
			{
				if (docPos > t.DocumentPosition + t.RawText.Length)
				{
					return false;
				}
			}else
			if (docPos >= t.DocumentPosition + t.RawText.Length)
			{
				return false;
			}
			return true;
		}

		public Token FindToken(int docPos, bool matchIfPosAtStartOfToken, bool matchIfPosAtEndOfToken, bool anyType)
		{
			// Unless anyType is set, only content tokens are searched, keeping newline, indent and
			// comment tokens out.
			var list = Tokens.Where((x) =>
				{return anyType || x.Type == TokenType.Token || x.Type == TokenType.String || x.Type == TokenType.Int || x.Type == TokenType.DateTime;})
			                 .ToList();

			// The delegate returns 0 on a hit, -1 when docPos lies after the token and 1 when
			// before; a -1 result is treated as no match.
			var pos = list.BinarySearch((t) =>
			{
				if (Match(matchIfPosAtStartOfToken, matchIfPosAtEndOfToken, t, docPos))
				{
					return 0;
				}
				if(docPos > t.DocumentPosition)
				{
					return -1;
				}
				return 1;
			});
			if (pos == -1)
			{
				return null;
			}
			var tok = list[pos];

			return tok;
		}

		public int FindTokenIndexAfterPos(string text, int docPos)
		{
			// Leading whitespace is skipped so a position in the gap before a token resolves to
			// that token; the span here uses Text length rather than RawText length.
			while (docPos < text.Length && Char.IsWhiteSpace(text[docPos]))
			{
				docPos++;
			}
			var pos = Tokens.BinarySearch((t) =>
			{
				if (docPos >= t.DocumentPosition && docPos < t.DocumentPosition + t.Text.Length)
				{
					return 0;
				}
				if(docPos >= t.DocumentPosition)
				{
					return -1;
				}
				return 1;
			});
			return pos;
		}

		// locate lines backwards from start pos
		IEnumerable<int> ReverseStartOfLine(int startPos)
		{
			// Yields each line-start offset before startPos, nearest first, ending with 0; a start
			// beyond the text is clamped to its last character.
			int pos = startPos;
			if (pos > parser.Text.Length && parser.Text.Length > 0)
			{
				pos = parser.Text.Length - 1;
			}
			while (pos > 0)
			{
				if (parser.Text[pos - 1] == '\n')
				{
					yield return pos;
				}
				pos--;
			}
			yield return 0;
		}

		/// <summary>
		/// If only whitespace precedes pos on its line, the parent is the nearest earlier line
		/// whose first token starts left of pos's column and belongs to a CompositeInstance, else
		/// the root instance; otherwise the instance of the token at or just before pos is
		/// returned.
		/// </summary>
		public Instance FindParentInstanceOfPosition(int pos, out Token token)
		{
			token = null;
			int lineStart = pos;
			if (lineStart > parser.Text.Length && parser.Text.Length > 0)
			{
				lineStart = parser.Text.Length - 1;
			}
			// Walks back over whitespace on the same line; e.g. text "a\n" plus four spaces with
			// pos 6 stops at lineStart 2, giving posOnLine 4.
			while (lineStart > 0 && 
			       parser.Text[lineStart - 1] != '\n' && 
			       char.IsWhiteSpace(parser.Text[lineStart - 1]))
			{
				lineStart--;
			}
			var posOnLine = (pos - lineStart);
			if (lineStart == 0 || parser.Text[lineStart - 1] == '\n')
			{
				// we know pos is at start of line

				// search for lines backwards from start of current line
				// the first line with a token token starting with text 
				//      AND less idented that your position is your parent

				// if pos is all the way to the left, we know that it's the parent of all lines without indent
				if (posOnLine != 0)
				{
					//so we can skip this step
					foreach (var tp in ReverseStartOfLine(lineStart - 1))
					{
						// LinePos below posOnLine means that line starts less indented than pos.
						var pos2 = FindTokenIndexAfterPos(parser.Text, tp);
						if (pos2 != -1)
						{
							var t = parser.Tokens.Tokens[pos2];
							if (t != null && t.LinePos < posOnLine)
							{
								if (t.Instance is CompositeInstance inst)
								{
									token = t;
									return inst;
								}
							}
						}
					}
				}
				var r = parser.RootInstance;
				if(r != null)
				{
					token = r.Token;
				}
				return r;
			}
			
			Token t2 = null;
			// Steps left until a token covers the offset, start excluded and end included, so a
			// position just after a word still finds it.
			while (t2 == null && lineStart >= 0)
			{
				t2 = parser.Tokens.FindToken(lineStart, false, true, false);
				lineStart--;
			}

			if (t2 != null)
			{
				token = t2;
				return t2.Instance;
			}
			return null;
		}

		/// <summary>
		/// When the token at pos has no instance, or no token is there, a copy of the document is
		/// parsed with a "&lt;dummy&gt;" token inserted at the token start, padded with one 'a' per
		/// raw character, or at pos; tokenIndex then indexes that temporary parse's tokens, not
		/// this list.
		/// </summary>
		public Instance FindInstanceOrDummyAtPos(int pos, out Token token, out int tokenIndex)
		{
			tokenIndex = -1;
			token      = this.FindToken(pos, true, true, false);

			var instance = token?.Instance;

			if (instance == null)
			{
				//try again, create dummy and insert it, then reparse and search again
				var parser = new Parser(this.parser.Schema);

				var text = "<dummy>";
				if (token != null)
				{
					text += new string('a', token.RawText.Length);
				}
				if (token != null)
				{
					parser.Parse(this.parser.Text.Insert(token.DocumentPosition, text + " "), this.parser.OptionalFileNameOfDocument);
				}
				else
				{
					parser.Parse(this.parser.Text.Insert(pos, text + " "), this.parser.OptionalFileNameOfDocument);
				}
				var tempToken = parser.Tokens.FindToken(pos, true, true, false);
				if (tempToken != null)
				{
					instance = tempToken.Instance;
					tokenIndex     = parser.Tokens.Tokens.IndexOf(tempToken);
					if (token == null)
					{
						token = tempToken;
					}
				}
			}
			else
			{
				tokenIndex = Tokens.IndexOf(token);
			}
			return instance;
		}

		public Token FindPlaceholderInCharRange(int start, int end)
		{
			int pos = start;
			while (pos < end)
			{
				

				var posOnToken = FindTokenIndexAfterPos(parser.Text, pos);
				if (posOnToken == -1)
				{
					return null;
				}
				var t    = Tokens[posOnToken];
				// A placeholder is a token whose text starts with '<' and whose raw text ends with
				// '>', like the dummy token above.
				if (t.Text.StartsWith("<") && t.RawText.EndsWith(">"))
				{
					return t;
				}

				// Moves at least one character so a token with empty raw text cannot stall the
				// loop.
				pos = t.DocumentPosition + Math.Max(t.RawText.Length, 1);
			}
				
			return null;
		}

		public IEnumerator<Token> GetEnumerator()
		{
			return Tokens.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return Tokens.GetEnumerator();
		}
	}
}
