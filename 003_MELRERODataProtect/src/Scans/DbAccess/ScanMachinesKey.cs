namespace MELRERO.Data.Protect.Scans.DbAccess
{
    using System.CodeDom.Compiler;
    using System.Globalization;

    using MELRERO.Data.DbAccessLayer;

    /// <summary>
    /// Definition of the ScanMachines Primary Key.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class ScanMachinesKey : KeyBase
    {
        /// <summary>
        /// Value for the SmachID Key of the ScanMachines table
        /// </summary>
        private readonly int _smachID;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScanMachinesKey"/> class.
        /// </summary>
        /// <param name="smachID">Primary Key</param>
        internal ScanMachinesKey(int smachID)
        {
            _smachID = smachID;
        }

        /// <summary>
        /// Gets the value of the Primary Key.
        /// </summary>
        internal int SmachID
        {
            get
            {
                return _smachID;
            }
        }

        /// <summary>
        /// Custom ToString method for a ScanMachinesKey object.
        /// </summary>
        /// <returns>The value of the primary key as a string.</returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "SmachID='{0}'", _smachID);
        }
    }
}
