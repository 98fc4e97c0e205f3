using MELRERO.Data.DbAccessLayer;
using System;
using System.CodeDom.Compiler;
using System.Data.SqlClient;
using System.Globalization;

namespace MELRERO.Data.Protect.Emails.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class EmailGroupKey : MELRERO.Data.DbAccessLayer.KeyBase
    {
        private readonly Int32 _emailgrpID;

        internal EmailGroupKey(Int32 emailgrpID)
        {
            _emailgrpID = emailgrpID;
        }

        internal Int32 EmailgrpID => _emailgrpID;

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture,
                "EmailgrpID='{0}'",
                this._emailgrpID);
        }
    }
}
