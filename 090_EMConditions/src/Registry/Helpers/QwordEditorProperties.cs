/*
 * Builds a new DevExpress regex mask for a QWORD entry box, one for each base. Decimal allows one
 * to twenty digits and hexadecimal allows one to sixteen uppercase hex digits. Both use '0'
 * placeholders and show the mask as the display format.
 */
using DevExpress.XtraEditors.Mask;

namespace EMConditions.Registry.Helpers
{
    public static class QwordEditorProperties
    {
        /// <summary>
        /// Twenty digits cover ulong.MaxValue, 18446744073709551615, but the mask also lets through
        /// larger entries such as 99999999999999999999. RegistryValueConfiguration reports those in
        /// decimal mode.
        /// </summary>
        public static MaskProperties DecimalMaskProperties() 
        {
            return new MaskProperties
            {
                AutoComplete = AutoCompleteType.None,
                BeepOnError = false,
                EditMask = @"\d{1,20}",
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
                EditMask = @"[0-9A-F]{1,16}",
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
