/*
 * Wraps one integer identifier in a KeyBase-derived key that is fixed once constructed and renders
 * the same text in every culture.
 */
using System.Globalization;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Deployments.DbAccess
{
    [global::System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class DeployTemplatesKey : KeyBase
    {
        #region Fields

        private readonly int _deploytID;
        #endregion

        #region Constructors

        internal DeployTemplatesKey(int deploytID)
        {
            _deploytID = deploytID;
        }
        #endregion

        #region Public Properties

        internal int DeploytID
        {
            get
            {
                return _deploytID;
            }
        }
        #endregion

        #region Public Methods

        public override string ToString()
        {
            // Invariant culture keeps the digits free of locale formatting, so an ID of 42 always
            // renders as DeploytID='42'.
            return string.Format(CultureInfo.InvariantCulture, "DeploytID='{0}'", _deploytID);
        }
        #endregion
    }
}
