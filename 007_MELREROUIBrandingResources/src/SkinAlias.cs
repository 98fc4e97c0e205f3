/*
 * Names skin choices by fixed integer values, leaving 21 and 23 unused.
 */
namespace MELRERO.UI.BrandingResources
{
    public enum SkinAlias
    {
        None = 0,
        Office2019Colorful = 19,
        Office2019Dark = 20,
        Office2019Black = 22,
        Modern = 24,
        OfficeWhite = 25,
        Basic = 26,
        Office2019White = 27,
        /// <summary>
        /// Unset values continue from 27, so the last three members are 28, 29 and 30.
        /// </summary>
        HighContrastDark,
        HighContrastLight,
        DevExpressDark,
    }
}
