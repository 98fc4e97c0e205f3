using DevExpress.Skins;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    ///     Provides code to enable an abstract type to get a skin.
    /// </summary>
    internal sealed class SkinProvider : ISkinProvider
    {
        private readonly string _skinName;

        /// <summary>
        /// The name is stored as given and is not checked against the installed skins.
        /// </summary>
        internal SkinProvider(string skinName)
        {
            _skinName = skinName;
        }

        /// <summary>
        ///     Gets the name of the <see cref="Skin" />.
        /// </summary>
        /// <value>
        ///     The name of the <see cref="Skin" />.
        /// </value>
        public string SkinName => _skinName;
    }
}
