using System;
using System.CodeDom.Compiler;
using System.Globalization;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Console.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class ConsoleIdentityKey : KeyBase
    {
        private readonly System.Int32 _consoleID;

        internal ConsoleIdentityKey(System.Int32 consoleID)
        {
            _consoleID = consoleID;
        }

        internal System.Int32 ConsoleID
        {
            get { return _consoleID; }
        }

        public override string ToString()
        {
            return String.Format(CultureInfo.InvariantCulture, "ConsoleID='{0}'", _consoleID);
        }
    }
}
