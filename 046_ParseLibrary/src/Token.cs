/*
 * Represents one lexical token: raw and processed text, document offset, line, column, indent
 * depth, plus the diagnostics and highlight attached to it. Every error and warning is appended to
 * Errors, while ErrorNumber and ErrorMessage summarise only the first one unless a caller asks to
 * replace it.
 */
namespace ParseLibrary
{
	using System;
	using System.Collections.Generic;

	public class Token
	{
		public Token(TokenType type, string rawText, string              text,   int docPos, int lineNumber, int linePos, int indent)
		{
			Text           = text;
			RawText        = rawText;
			DocumentPosition = docPos;
			LineNumber     = lineNumber;
			LinePos        = linePos;
			LineIndent     = indent;
			Type           = type;
			// Invalid and UnevenIndent tokens carry an error from the moment they are created.
			if (Type == TokenType.Invalid)
			{
				AddError(ErrorNumber.InvalidToken , "Invalid"      );
			}
			if (Type == TokenType.UnevenIndent)
			{
				AddError(ErrorNumber.UnevenIndent , "Uneven indent");
			}
		}

		/// <summary>
		/// For tokens needing no decoding, so Text equals RawText.
		/// </summary>
		public Token(TokenType type, string rawText, int docPos, int lineNumber, int linePos, int indent) : this(type, rawText, rawText, docPos, lineNumber, linePos, indent)
		{
		}

		public          List<ParseError> Errors { get; } = new List<ParseError>();
		public override string           ToString()
		{
			if (ErrorNumber != ErrorNumber.None)
			{
				return "ERROR:" + ErrorNumber + " line: " + LineNumber + " linePos:" + LinePos + " type:" + Type + " text:" + Text;
			}
			return "line: " + LineNumber + " linePos:" + LinePos + " type:" + Type + " text:" + Text;
		}

		public TokenType Type { get; private set; }
		public string Text { get; private set; }
		public string RawText { get; private set; }
		public int LineNumber { get; private set; }
		public int LinePos { get; private set; }
		public int LineIndent { get; private set; }
		public int DocumentPosition { get; private set; }
		public ErrorNumber ErrorNumber { get; private set; }
		public string ErrorMessage { get; private set; }
		Highlight highlight;
		public Highlight Highlight
		{
			get => highlight;
			set
			{
				// A value not greater than the current one is ignored, so the highlight only ever
				// rises.
				if (value > highlight)
				{
					highlight = value;
				}
			}
		}

		public void AddError(ErrorNumber errorNumber, string errorMessage, bool replaceFirstError = false)
		{
			Errors.Add(new ParseError(errorNumber , errorMessage , this));
			// replaceFirstError overrides an existing summary; the tokenizer uses it so its
			// specific message replaces the generic "Invalid" added by the constructor.
			if (ErrorNumber == ErrorNumber.None || replaceFirstError)
			{
				ErrorNumber  = errorNumber;
				ErrorMessage = errorMessage;
				Highlight    = Highlight.Error;
			}
		}

		public void AddWarning(ErrorNumber errorNumber, string message)
		{
			Errors.Add(new ParseError(errorNumber , message , this));
			// A warning fills the summary only when nothing is recorded yet, and never overrides
			// an earlier error.
			if (ErrorNumber == ErrorNumber.None)
			{
				ErrorNumber  = errorNumber;
				ErrorMessage = message;
				Highlight    = Highlight.Warning;
			}
		}
		
		public Instance Instance { get; set; }
	}
}
