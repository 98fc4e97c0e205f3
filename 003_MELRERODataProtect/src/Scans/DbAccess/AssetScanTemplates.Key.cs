using System.CodeDom.Compiler;
using System.Globalization;

namespace MELRERO.Data.Protect.Scans.DbAccess
{
    /// <summary>
    /// This is a stock key class, that is used for passing key data.
    /// Should be used for all single object operations.
    /// CodeSmith uses reflection to determine if it's used.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class AssetScanTemplatesKey : MELRERO.Data.DbAccessLayer.KeyBase
    {
        // Primary key members
        private readonly int _id;

        /// <summary>
        /// Default constructor.
        /// </summary>
		internal AssetScanTemplatesKey(int id)
        {
            _id = id;
        }

        /// <summary>
        /// Gets the property for a primary key member, named Id.
        /// </summary>
        internal int Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Converts the object to string.
        /// </summary>
        /// <returns>A string that contains a format string, name and value.</returns>
        public override string ToString()
        {
			return string.Format(CultureInfo.InvariantCulture, "Id='{0}'", _id);
        }
    }
}
