using System;
using System.Globalization;
using System.Text;

namespace ValroTro.Aom.Xml
{
	/// <summary>
	/// Description of XmlHelpers.
	/// </summary>
	public class Helpers
	{
		public Helpers()
		{
		}

		/// <summary>
		/// Encodes a string so that it's safe to be inside an Xml element or attribute
		/// Currently changes double quotes, less than signs and greater than signs
		/// </summary>
		/// <param name="source">The string to encode</param>
		/// <returns>The encoded string</returns>
		public static string EncodeXMLCompatibleString(string source) {
			if (source == null) {
				throw new ArgumentNullException("source");
			}

			// "&" must be replaced first, or the ampersands added by the later replacements would
			// be encoded a second time.
			return source
				.Replace("&", "&amp;")
				.Replace("\"", "&quot;")
				.Replace("<", "&lt;")
				.Replace(">", "&gt;")
				.Replace("'", "&apos;");
		}

		/// <summary>
		/// Reverses what EncodeXMLCompatableString does
		/// </summary>
		/// <param name="source">A string that may contain elements from EncodeXMLCompatableString</param>
		/// <returns>A string that doesn't contian any characters that would need to be encoded with EncodeXMLCompatibleString</returns>
		public static string UnencodeXMLCompatibleString(string source) {
			if (source == null) {
				throw new ArgumentNullException("source");
			}

			// "&amp;" is decoded last so that text such as "&amp;lt;" becomes "&lt;" and not "<".
			return source
				.Replace("&quot;", "\"")
				.Replace("&lt;", "<")
				.Replace("&gt;", ">")
				.Replace("&apos;", "'")
				.Replace("&amp;", "&");
		}

		#region Illegal XML character encoding
		/// <summary>
		/// The tilde is treated as illegal so that a literal "~" is escaped as well; otherwise it
		/// could be mistaken for the start of an escape when unescaping.
		/// </summary>
		private static bool IsLegalXmlCharacter(char c) {
		// Character	Status
		// #x9 | #xA | #xD	Legal
		// [#x20-#xD7FF] | [#xE000-#xFFFD]	Legal
		// #tilde	Illegal
			return (c == 0x9 || c == 0xA || c == 0xD
					|| (c >= 0x20 && c <= 0xD7FF)
					|| (c >= 0xE000 && c <= 0xFFFD))
				&& c != '~';
		}

		/// <summary>
		/// Escapes all characters outside of those defined in the XML Specification.
		/// All characters outside of [#x9 | #xA | #xD] | [#x20-#xD7FF] | [#xE000-#xFFFD]] and #tilde
		/// are escaped to ~#hhh, where hhh is the hex value of the character
		/// Warning: Does not handle characters > 0xFFFF
		/// </summary>
		/// <param name="s">String that might contain illegal characters</param>
		/// <returns>String with illegal characters escaped</returns>
		public static string EscapeToLegalXml(string s) {
			StringBuilder builder = null;
			
			for (int i = 0, n = s.Length; i < n; i++) {
				char c = s[i];

				if (!IsLegalXmlCharacter(c)) {
					if (builder == null) {
						// The builder is created only at the first character that needs escaping,
						// seeded with the characters before it; a string needing no escape is
						// returned as the same instance.
						builder = new StringBuilder(s, 0, i, i * 4);
					}

					builder.Append("~#x");
					// The hex code has no padding, e.g. char 0x1 becomes "~#x1;" and "~" becomes
					// "~#x7E;".
					builder.Append(Convert.ToUInt16(c).ToString("X"));
					builder.Append(';');
				} else if (builder != null) {
					builder.Append(c);
				}
			}

			if (builder == null)
				return s;
			else
				return builder.ToString();
		}

		/// <summary>
		/// Unescape a string that might contain text escaped by EscapeToLegalXml
		/// </summary>
		/// <param name="s">String that might contain illegal characters</param>
		/// <returns>String with illegal characters unescaped</returns>
		public static string UnescapeFromLegalXml(string s) {
			// Returns null or empty input unchanged.
			if (String.IsNullOrEmpty(s))
				return s;

			if ( ! s.Contains("~#x") )
				return s;

			StringBuilder builder = new StringBuilder(s.Length);

			int oldIndex = 0;
			for (int newIndex = s.IndexOf("~#x", oldIndex);
			newIndex != -1;
			newIndex = s.IndexOf("~#x", oldIndex))
			{
				int tilde_semicolon_index = s.IndexOf(";", newIndex);
				if (tilde_semicolon_index == -1) {
					break;
				}
				
				// correction to avoid out of memory with illegal string lengths
				if ( tilde_semicolon_index - newIndex > 7)
				{
					// do nothing
				}
				// just to be safe, don't convert if hex string is empty
				else if (tilde_semicolon_index - (newIndex + 3) != 0) {
					ushort result;
					if (ushort.TryParse(s.Substring(newIndex + 3, tilde_semicolon_index - (newIndex + 3)), NumberStyles.AllowHexSpecifier, null, out result)) {
						char c = (char)result;
						
						// Only characters the escaper would have escaped are decoded; anything
						// else is left as written.
						if (!IsLegalXmlCharacter(c)) {
							builder.Append(s.Substring(oldIndex, newIndex - oldIndex));
							builder.Append(c);
							oldIndex = tilde_semicolon_index + 1;
							continue;
						}
					}
				}

				// Copies text up to and including the "~", then searches again one character
				// later, so no matching escape can loop forever.
				builder.Append(s.Substring(oldIndex, newIndex + 1 - oldIndex));
				oldIndex = newIndex + 1;
			}
			builder.Append(s.Substring(oldIndex, s.Length - oldIndex));

			return builder.ToString();
		}

		#endregion
	}
}
