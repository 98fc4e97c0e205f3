using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PlugInActions.Controllers;

namespace EMConditions.Helpers
{
    /// <summary>
    /// Makes an edit box take a MAC address: six pairs of hex digits joined by the separator
    /// given (e.g. 00:1A:2B:3C:4D:5E). When the box is left, twelve hex digits typed with any or
    /// no separators are rewritten in that form, in upper case; the page checks the result.
    /// </summary>
    public class MacAddressControlController
    {
        private readonly BaseEdit _Edit;
        private readonly string _Separator;
        private readonly Regex _Pattern;

        public MacAddressControlController(Control view, BaseEdit edit, ValidPage page, string separator)
        {
            _Edit = edit;
            _Separator = separator ?? string.Empty;
            _Pattern = new Regex("^[0-9A-F]{2}(" + Regex.Escape(_Separator) + "[0-9A-F]{2}){5}$", RegexOptions.IgnoreCase);

            _Edit.Leave += Edit_Leave;
            page.AddEditor(_Edit, ValidationType.Custom, "Enter a MAC address, for example 00" + _Separator + "1A" + _Separator + "2B" + _Separator + "3C" + _Separator + "4D" + _Separator + "5E.",
                ValidationOptions.Default, Validate);
        }

        private void Validate(object sender, ValidationArgs args)
        {
            string value = args.Value ?? (_Edit.EditValue == null ? null : _Edit.EditValue.ToString());
            args.Valid = !string.IsNullOrEmpty(value) && _Pattern.IsMatch(value.Trim());
        }

        private void Edit_Leave(object sender, EventArgs e)
        {
            string text = _Edit.EditValue == null ? string.Empty : _Edit.EditValue.ToString();
            string digits = Regex.Replace(text, "[^0-9A-Fa-f]", string.Empty);

            // Only a full address is rewritten; anything else is left for the check to report.
            if (digits.Length != 12 || Regex.Replace(text, "[0-9A-Fa-f:\\-. ]", string.Empty).Length != 0)
            {
                return;
            }

            var formatted = new StringBuilder();
            for (int i = 0; i < 12; i += 2)
            {
                if (i > 0)
                {
                    formatted.Append(_Separator);
                }

                formatted.Append(digits.Substring(i, 2).ToUpperInvariant());
            }

            _Edit.EditValue = formatted.ToString();
        }
    }
}
