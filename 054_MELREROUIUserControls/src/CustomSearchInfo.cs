/*
 * Supplies a fixed search string through SearchInfoBase; the text is taken at construction and
 * never changes.
 */
using DevExpress.Utils;



namespace MELRERO.UI.UserControls
{
    public sealed class CustomSearchInfo : SearchInfoBase
    {
        #region Properties

        readonly string _searchText;

        public CustomSearchInfo(string searchText) { _searchText = searchText; }

        #endregion
        #region Overrides

        public override string SearchText => _searchText;
        #endregion

    }
}
