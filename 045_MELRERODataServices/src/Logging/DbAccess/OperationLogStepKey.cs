namespace MELRERO.Data.Services.Logging.DbAccess
{
    #region Using Directives
    using System;
    using System.CodeDom.Compiler;
    using System.Globalization;

    using MELRERO.Data.DbAccessLayer;
    #endregion

    //
    // Key class (from OperationLogStepKey.cs)
    //
    [GeneratedCode(@"DbalGenerator", @"2.19.34467.0")]
    internal sealed class OperationLogStepKey : KeyBase
    {
        #region Construction


        /// <summary>
        /// Initializes a new instance of the <see cref="OperationLogStepKey"/> class.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        [GeneratedCode(@"DbalGenerator", @"2.19.34432.2")]
        internal OperationLogStepKey(Int32 id)
        {
            _id = id;
        }

        #endregion

        #region Properties


        /// <summary>
        /// Gets stored value of the id property (column name: "id")
        /// </summary>
        [GeneratedCode(@"DbalGenerator", @"2.19.34432.2")]
        internal Int32 Id
        {
            get
            {
                return _id;
            }
        }
        #endregion

        #region Overriden Methods


        /// <summary>
        /// Returns a string that represents current instance.
        /// </summary>
        /// <returns>
        /// A string that represents current instance.
        /// </returns>
        [GeneratedCode(@"DbalGenerator", @"2.19.34432.2")]
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "Id='{0}'", _id);
        }
        #endregion

        #region Member Fields

        //
        // Primary key(s).
        //
        private readonly Int32 _id;

        #endregion
    }
}
