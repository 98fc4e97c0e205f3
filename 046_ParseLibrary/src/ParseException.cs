namespace ParseLibrary
{
    using System;
    // You could use this, or you could report the errors and deal with it yourself.
    // Not using this has the benefit of the .Parse() call succeeding and allows you
    // to get a complete picture of everything that went wrong.
    public class ParseException : ApplicationException
    {
        public ParseException(Token t) : base(t.ErrorNumber.ToString() + ": " + t.ErrorMessage)
        {
            Token = t;
        }

        public Token Token { get; private set; }
    }
}
