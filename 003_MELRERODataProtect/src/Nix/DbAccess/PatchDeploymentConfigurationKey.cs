using System;
using System.Data.SqlClient;
using System.CodeDom.Compiler;
using System.Globalization;

namespace MELRERO.Data.Protect.Nix.DbAccess
{
    /// <summary>
    /// Represents the Key class for Nix.PatchDeploymentConfiguration.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class PatchDeploymentConfigurationKey : MELRERO.Data.DbAccessLayer.KeyBase
    {
        #region Member fields and constructor
        private readonly Int32 _id;

        /// <summary>
        /// Constructor
        /// </summary>
        internal PatchDeploymentConfigurationKey(Int32 id)
        {
            _id = id;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the Id part of the key.
        /// </summary>
        internal Int32 Id
        {
            get
            {
                return _id;
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Returns a string representation of the parameters that make up the primary key.
        /// </summary>
        /// <returns>The parameter values.</returns>
        public override string ToString()
        {
            return String.Format(CultureInfo.InvariantCulture, "Id='{0}'", _id);
        }
        #endregion
    }
}
