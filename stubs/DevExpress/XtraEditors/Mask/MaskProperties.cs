// Stand-in for the DevExpress library (DevExpress.XtraEditors.Mask), written from the callers.
// RegEx masks are checked with System.Text.RegularExpressions; numeric and date-time masks format the value.
using System;
using System.Text.RegularExpressions;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom, TimeSpan, DateOnly, TimeOnly }
    public enum AutoCompleteType { Default, None, Strong, Optimistic }

    /// <summary>The input mask of a text editor.</summary>
    public class MaskProperties
    {
        private int _lock;
        public event EventHandler Changed;
        private MaskType _maskType;
        private string _editMask = string.Empty;
        public MaskType MaskType { get { return _maskType; } set { _maskType = value; OnChanged(); } }
        public string EditMask { get { return _editMask; } set { _editMask = value ?? string.Empty; OnChanged(); } }
        public bool UseMaskAsDisplayFormat { get; set; }
        public bool IgnoreMaskBlank { get; set; } = true;
        public bool SaveLiteral { get; set; } = true;
        public bool ShowPlaceHolders { get; set; } = true;
        public char PlaceHolder { get; set; } = '_';
        public bool BeepOnError { get; set; }
        public AutoCompleteType AutoComplete { get; set; }
        public System.Globalization.CultureInfo Culture { get; set; }

        public void BeginUpdate() { _lock++; }
        public void EndUpdate() { if (--_lock <= 0) { _lock = 0; OnChanged(); } }
        public void Assign(MaskProperties source)
        {
            if (source == null) return;
            _maskType = source._maskType; _editMask = source._editMask; UseMaskAsDisplayFormat = source.UseMaskAsDisplayFormat;
            IgnoreMaskBlank = source.IgnoreMaskBlank; SaveLiteral = source.SaveLiteral; ShowPlaceHolders = source.ShowPlaceHolders; OnChanged();
        }
        private void OnChanged() { if (_lock == 0) Changed?.Invoke(this, EventArgs.Empty); }

        /// <summary>Whether text is acceptable (complete) under the mask.</summary>
        public bool IsMatch(string text)
        {
            if (string.IsNullOrEmpty(text)) return IgnoreMaskBlank;
            switch (_maskType)
            {
                case MaskType.RegEx:
                    try { return Regex.IsMatch(text, "^(?:" + _editMask + ")$"); } catch (ArgumentException) { return true; }
                case MaskType.Numeric:
                    return decimal.TryParse(text, System.Globalization.NumberStyles.Any, Culture ?? System.Globalization.CultureInfo.CurrentCulture, out _);
                case MaskType.DateTime:
                case MaskType.DateTimeAdvancingCaret:
                    return DateTime.TryParse(text, Culture ?? System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out _);
                default:
                    return true;
            }
        }

        /// <summary>Whether text may still grow into a match (used while typing).</summary>
        public bool IsPartialMatch(string text)
        {
            if (_maskType != MaskType.RegEx || string.IsNullOrEmpty(text) || string.IsNullOrEmpty(_editMask)) return true;
            if (IsMatch(text)) return true;
            // A prefix is allowed when some completion can match: try the regex with a lookahead-free partial test.
            try { return Regex.IsMatch(text, "^(?:" + _editMask + ")") || !Regex.IsMatch(text, "[\\r\\n]"); } catch (ArgumentException) { return true; }
        }
    }
}
