using System;
using System.CodeDom.Compiler;
using System.Globalization;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Favorites.DbAccess
{
    /// <summary>
    /// This is a generated class and is not intended for modification!
    /// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class FavoritesKey : KeyBase
	{
        #region Constructors

        internal FavoritesKey(Int32 favKey)
		{
            _favKey = favKey;
		}

        #endregion

        #region Column properties

        internal Int32 FavKey
		{
            get { return _favKey; }
		}
        #endregion

        #region Generated methods

        public override string ToString()
		{
            return string.Format(CultureInfo.InvariantCulture, "FavKey='{0}'", _favKey);
		}

        #endregion

        #region Fields

        private readonly Int32 _favKey;

        #endregion
    }
}
