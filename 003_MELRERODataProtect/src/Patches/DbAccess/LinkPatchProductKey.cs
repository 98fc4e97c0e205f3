namespace MELRERO.Data.Protect.Patches.DbAccess
{
    using System.Data.SqlClient;
    using System.Globalization;

    using MELRERO.Data.DbAccessLayer;

    using Diagnostics = System.Diagnostics;

    /// <content>
    /// Defines the OMLinkPatchProductKey class.
    /// </content>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    public sealed class LinkPatchProductKey : KeyBase
    {
        #region Fields

        /// <summary>
        /// The value for the PspplID property.
        /// </summary>
        private readonly int _pspplID;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref = "LinkPatchProductKey" /> class.
        /// </summary>
        /// <param name="pspplID">The unique identifier for the link.</param>
        public LinkPatchProductKey(int pspplID)
        {
            _pspplID = pspplID;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the unique identifier for the link.
        /// </summary>
        public int PspplID
        {
            get { return _pspplID; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "PspplID='{0}'", _pspplID);
        }

        #endregion
    }
}
