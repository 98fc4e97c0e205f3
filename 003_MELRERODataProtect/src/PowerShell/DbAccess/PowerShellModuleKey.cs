using System;
using System.CodeDom.Compiler;
using System.Globalization;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.PowerShell.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class PowerShellModuleKey : KeyBase
    {
        private readonly int _id;

        internal PowerShellModuleKey(int id)
        {
            _id = id;
        }

        internal int Id
        {
            get
            {
                return _id;
            }
        }

        public override string ToString()
        {
            return String.Format(CultureInfo.InvariantCulture, "Id='{0}'", _id);
        }
    }
}
