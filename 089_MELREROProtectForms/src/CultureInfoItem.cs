using System.ComponentModel;
using System.Globalization;
using MELRERO.Core;
using DevExpress.XtraEditors.Controls;

namespace MELRERO.Protect.Forms
{
    /// <summary>
    /// Represents a culture info item.
    /// </summary>
    public sealed class CultureInfoItem : CheckedListBoxItem
    {
        #region Fields

        private readonly CultureInfo _culture;
        private readonly string _nativeName;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CultureInfoItem" /> class.
        /// </summary>
        /// <param name="nativeName">The native name.</param>
        /// <param name="culture">The culture.</param>
        public CultureInfoItem([Localizable(true)] string nativeName, CultureInfo culture)
        {
            // Neither argument is checked; the name is shown as supplied and is not derived from
            // the culture.
            _nativeName = nativeName;
            _culture = culture;
        }

        #endregion

        #region Public Properties

        /// <summary>Gets the culture.</summary>
        public CultureInfo Culture => _culture;

        /// <summary>Gets the description.</summary>
        public override string Description => _nativeName;

        #endregion
    }
}
