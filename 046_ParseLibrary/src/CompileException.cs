/*
 * Builds an exception whose message lists parse errors, one line per error. The token-based
 * constructor flattens each token's Errors into one sequence and hands it to the error-based
 * constructor, which formats the whole message before the base constructor runs.
 */
using System.Collections.Generic;
using System.Linq;

namespace ParseLibrary
{
	public class CompileException : System.ApplicationException
	{
		public CompileException(string message) : base(message){}

		public CompileException(IEnumerable<Token> tokensWithErrors, string optionalFileName) : this(tokensWithErrors.SelectMany(x=>x.Errors), optionalFileName){ }

		public CompileException(IEnumerable<ParseError> errors, string optionalFileName) 
			: base(ErrorTokensToString(errors, optionalFileName))
		{ }

		private static string ErrorTokensToString(IEnumerable<ParseError> parseErrors, string optionalFileName)
		{
			var message = new System.Text.StringBuilder();
			message.AppendLine("Errors occurred while parsing");
			foreach (var parseError in parseErrors)
			{
				// Quotes at most the first 30 characters of the error text, so a 100-character
				// token shows only its first 30.
				var shortText = new string(parseError.Text.Take(30).ToArray());
				// With a file name each line takes the compiler-style file(line,pos): error form
				// with a fixed code; without one it falls back to plain line and pos text.
				var fileAndPos =
					!string.IsNullOrEmpty(optionalFileName) ?
					$"{optionalFileName}({parseError.LineNumber},{parseError.LinePos}): error ECA0001: {parseError.ErrorMessage} '{shortText}'"
					:
					$"line:{parseError.LineNumber} pos:{parseError.LinePos} {parseError.ErrorMessage} '{shortText}'";

				message.AppendLine(fileAndPos);
			}
			return message.ToString();
		}


	}
}
