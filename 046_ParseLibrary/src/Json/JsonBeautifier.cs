/*
 * Reformats JSON text into an indented, multi-line layout in one left-to-right pass over its
 * characters, without building a tree. Whitespace outside strings is dropped and rebuilt: a line
 * break plus four spaces per depth follows each opening bracket and comma, and each closing
 * bracket goes on its own line one level shallower. A quoted flag turns all of this off inside
 * string literals.
 */
namespace ParseLibrary.Json
{
	using System.Linq;
	using System.Text;
	using ParseLibrary.Utilities;
	
	public class JsonBeautifier
	{
		const string INDENT_STRING = "    ";
		public static string Beautify(string str)
		{
			var indent       = 0;
			var quoted       = false;
			var sb           = new StringBuilder();
			var newLineAdded = false;
			var shouldIndent = false;
			for(var i = 0; i < str.Length; i++) 
			{
				var ch = str[i];

				// An opening bracket defers its line break to the next non-whitespace character,
				// so an empty pair such as {} stays on one line and the depth only rises when
				// content follows.
				if (shouldIndent)
				{
					// For an empty pair the closer is appended here and the switch is skipped, so
					// indent is neither raised nor lowered.
					if (ch == '}' || ch == ']')
					{
						sb.Append(ch);
						newLineAdded = true;
						shouldIndent = false;
						continue;
					}
					else 
					{
						if (!char.IsWhiteSpace(ch))
						{
							sb.AppendLine();
							Enumerable.Range(0,++indent).ForEach((item) => sb.Append(INDENT_STRING));
							newLineAdded = true;
							shouldIndent = false;
						}
					}
				}
				
				switch (ch)
				{
					case  '[' :
					case  '{' :
						sb.Append(ch);
						if (quoted)
						{
							break;
						}
						shouldIndent = true;
						newLineAdded = true;
						break;
					case ']' :
					case '}' :
						if (!quoted)
						{
							sb.AppendLine();
							Enumerable.Range(0,--indent).ForEach((item) => sb.Append(INDENT_STRING));
							newLineAdded = true;
						}
						sb.Append(ch);
						break;

					case '"' :
						sb.Append(ch);
						var noClose = false;
						var pos     = i;
						// Counts the backslashes just before this quote: one backslash flips
						// noClose so the quote is escaped and quoted stays unchanged, while two
						// cancel out.
						while (pos > 0 && str[--pos] == '\\')
						{
							noClose = !noClose;
						}
						if (noClose == false)
						{
							quoted = !quoted;
							if (quoted == false)
							{
								newLineAdded = true;
							}
						}
						break;

					case ','  :
						sb.Append(ch);
						if (!quoted)
						{
							sb.AppendLine();
							Enumerable.Range(0,indent).ForEach((item) => sb.Append(INDENT_STRING));
							newLineAdded = true;
						}
						break;

					case ':' :
						sb.Append(ch);
						if (!quoted)
						{
							sb.Append(" ");
							newLineAdded = true;
						}
						break;

					case  '\t' :
					case  '\n' :
					case  '\r' :
					case  ' '  :
						if (quoted == false)
						{
							newLineAdded = true;
						}
						if (quoted)
						{
							sb.Append(ch);
						}
						break;

					default :
						newLineAdded = false;
						sb.Append(ch);
						break;
				}
			}

			return sb.ToString();
		}
	}
}
