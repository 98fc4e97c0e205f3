#region Using directives

using System;
using System.CodeDom.Compiler;
using System.Data.SqlClient;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;

using MELRERO.Data.DbAccessLayer;

#endregion Using directives

namespace MELRERO.Data.Protect.SmartFilters . DbAccess
{

    #region SmartFilterRuleKey code

    /// <summary>
    /// Key class for SmartFilterRule table.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class SmartFilterRuleKey : KeyBase
    {
        #region Members

        private readonly int _id;

        #endregion Members

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the SmartFilterRuleKey class.
        /// </summary>
        /// <param name="id">A <see cref="int"/> value.</param>
        internal SmartFilterRuleKey(int id)
        {
            _id = id;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the value of id.
        /// </summary>
        internal int Id
        {
            get { return _id; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Converts the object to a string.
        /// </summary>
        /// <returns>String representation of the key.</returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "Id='{0}'", _id);
        }

        #endregion Methods
    }
    #endregion SmartFilterRuleKey code
}
