using MELRERO.Data.DbAccessLayer;
using System;
using System.CodeDom.Compiler;
using System.Data.SqlClient;
using System.Globalization;

namespace MELRERO.Data.Protect.Emails.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class EmailRecipientKey : MELRERO.Data.DbAccessLayer.KeyBase
    {
        private readonly Int32 _emailrecID;

        internal EmailRecipientKey(Int32 emailrecID)
        {
            _emailrecID = emailrecID;
        }

        internal Int32 EmailrecID => _emailrecID;

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture,
                "EmailrecID='{0}'",
                this._emailrecID);
        }
    }
}
