using System.ComponentModel;
using DevExpress.XtraEditors.Controls;
using MELRERO.Data.CatalogData;

namespace MELRERO.Protect.Forms
{
    /// <summary>Represents a content culture info item.</summary>
    public sealed class ContentCultureInfoItem : CheckedListBoxItem
    {
        #region Fields

        private readonly ContentCultureInfo _culture;
        private readonly string _nativeName;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentCultureInfoItem"/> class.
        /// </summary>
        /// <param name="nativeName">The native name.</param>
        /// <param name="culture">The culture.</param>
        public ContentCultureInfoItem([Localizable(true)] string nativeName, ContentCultureInfo culture)
        {
            // Neither argument is checked, so a null name or culture is stored as given.
            _nativeName = nativeName;
            _culture = culture;
        }

        #endregion

        #region Public Properties

        /// <summary>Gets the culture.</summary>
        public ContentCultureInfo Culture => _culture;

        /// <summary>Gets the description.</summary>
        public override string Description => _nativeName;

        #endregion
    }
}
