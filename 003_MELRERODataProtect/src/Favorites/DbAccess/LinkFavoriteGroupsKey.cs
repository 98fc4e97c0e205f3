#pragma warning disable 1591

namespace MELRERO.Data.Protect.Favorites.DbAccess
{
    using MELRERO.Data.DbAccessLayer;
    using System.Diagnostics.CodeAnalysis;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute(@"DbalGenerator", @"2.19.34467.0")]
    internal sealed class LinkFavoriteGroupsKey : KeyBase
    {
        private readonly int _lfgID;

        internal LinkFavoriteGroupsKey(int lfgID)
        {
            this._lfgID = lfgID;
        }
        
        internal int LfgID
        {
            get { return _lfgID; }
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, @"LfgID='{0}'", _lfgID);
        }
    }
}
#pragma warning restore 1591
