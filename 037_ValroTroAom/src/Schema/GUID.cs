/*
 * Turns a GUID string into the uppercase hyphenated form, or creates a new random GUID when the
 * input is exactly "*".
 */
using System;

namespace ValroTro.Aom.Schema
{
    public class GUID
    {
        public static void CreateGUIDStringFromString(string theString, out string theResult)
        {
            theResult = "";
            if (theString == null)
                throw new ArgumentNullException("theString");

            string _input = theString.ToUpper();

            if (theString == "*")
            {
                _input = Guid.NewGuid().ToString();
                theResult = _input;
                theResult = theResult.ToUpper();
                return;
            }

            // Strip any enclosing brackets
            _input = _input.Replace("{", "");
            // Bracket characters are removed wherever they appear before parsing. The Guid
            // constructor then throws FormatException for any input it cannot read.
            _input = _input.Replace("(", "");
            _input = _input.Replace("[", "");
            _input = _input.Replace("}", "");
            _input = _input.Replace(")", "");
            _input = _input.Replace("]", "");

            // convert to CLR guid
            Guid g = new Guid(_input);

            // write back
            theResult = g.ToString().ToUpper();
        }
    }
}
