/*
 * Builds a new DevExpress regex mask for a DWORD entry box, one for each base. Decimal allows one
 * to ten digits and hexadecimal allows one to eight uppercase hex digits. Both use '0'
 * placeholders and show the mask as the display format.
 */
using DevExpress.XtraEditors.Mask;

namespace EMConditions.Registry.Helpers
{
    public static class DwordEditorProperties
    {
        /// <summary>
        /// Ten digits cover uint.MaxValue, 4294967295, but the mask also lets through larger
        /// entries such as 9999999999. RegistryValueConfiguration reports those in decimal mode.
        /// </summary>
        public static MaskProperties DecimalMaskProperties() 
        {
            return new MaskProperties
            {
                AutoComplete = AutoCompleteType.None,
                BeepOnError = false,
                EditMask = @"\d{1,10}",
                IgnoreMaskBlank = true,
                MaskType = MaskType.RegEx,
                PlaceHolder = '0',
                SaveLiteral = true,
                ShowPlaceHolders = true,
                UseMaskAsDisplayFormat = true
            };

        }

        public static MaskProperties HexadecimalMaskProperties() 
        {
            return new MaskProperties
            {
                AutoComplete = AutoCompleteType.None,
                BeepOnError = false,
                EditMask = @"[0-9A-F]{1,8}",
                IgnoreMaskBlank = true,
                MaskType = MaskType.RegEx,
                PlaceHolder = '0',
                SaveLiteral = true,
                ShowPlaceHolders = true,
                UseMaskAsDisplayFormat = true
            };
        }
    }
}
