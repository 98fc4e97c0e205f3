using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Data.SqlClient;
using System.Data;
using System.Runtime.CompilerServices;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Favorites.DbAccess
{
    /// <summary>
    /// This is a generated class and is not intended for modification!
    /// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class LinkFavoriteGroupsAccessor : MutableAccessorBase
    {
        #region Internal data capsule

        internal struct DataCapsule
        {
            internal Nullable<int> LfgID;
            internal Nullable<int> LfgfavKey;
            internal Nullable<int> LfggrpKey;
        }

        #endregion
        #region Constants and fields

        internal LinkFavoriteGroupsAccessor.DataCapsule _data;

        private const int NumberOfColumns = 3;

        private const int LfgIDColumnIndex = 0;
        private const int LfgfavKeyColumnIndex = 1;
        private const int LfggrpKeyColumnIndex = 2;

        #endregion

        #region Constructors

        public LinkFavoriteGroupsAccessor()
        {
        }

        #endregion

        #region Column properties

        internal Int32 LfgID
        {
            get { return _data.LfgID.Value; }
            set { _data.LfgID = value; }
        }

        internal Int32 LfgfavKey
        {
            get { return _data.LfgfavKey.Value; }
            set { _data.LfgfavKey = value; }
        }

        internal Int32 LfggrpKey
        {
            get { return _data.LfggrpKey.Value; }
            set { _data.LfggrpKey = value; }
        }

        #endregion

        #region Protected methods

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

            _data.LfgID = reader.GetInt32(LfgIDColumnIndex);
            _data.LfgfavKey = reader.GetInt32(LfgfavKeyColumnIndex);
            _data.LfggrpKey = reader.GetInt32(LfggrpKeyColumnIndex);
		}

		protected override String[] ValidateNullFields()
		{
			var nullFields = new List<string>();

            if (_data.LfgfavKey == null)
                nullFields.Add("lfgfavKey");
            if (_data.LfggrpKey == null)
                nullFields.Add("lfggrpKey");

			return nullFields.ToArray();
		}

        #endregion
    }
}
