namespace MELRERO.Data.Protect.PowerShell.DbAccess
{
    using System;
    using System.CodeDom.Compiler;
    using System.Globalization;

    using MELRERO.Data.DbAccessLayer;

    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class PowerShellScriptKey : KeyBase
    {
        #region Construction

        internal PowerShellScriptKey(int id)
        {
            _id = id;
        }

        #endregion

        #region Properties

        internal int Id
        {
            get { return _id; }
        }
        #endregion

        #region Methods

        public override String ToString()
        {
            return String.Format(CultureInfo.InvariantCulture, "Id='{0}'",_id );
        }

        #endregion

        #region Fields

        private readonly Int32 _id;

        #endregion
    }
}
