/*
 * Records one error or warning with its number and message; line, column and text are read live
 * from the token it concerns.
 */
namespace ParseLibrary
{
	public class ParseError
	{
		public ParseError(ErrorNumber errorNumber, string errorMessage, Token token)
		{
			ErrorNumber  = errorNumber;
			ErrorMessage = errorMessage;
			_token = token;
		}

		public ErrorNumber ErrorNumber  { get; private set; }
		public string      ErrorMessage { get; private set; }
		public int LineNumber => _token.LineNumber;
		public int LinePos => _token.LinePos;
		public string Text => _token.Text;
		Token _token;
	}
}
