// Stand-in for the DevExpress library (DevExpress.XtraEditors.DXErrorProvider), written from the callers.
// Built over System.Windows.Forms.ErrorProvider; validation rules check the editors' values.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Svg;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }
    public enum ValidationMode { Manual, Auto }
    public enum ConditionOperator { None, Equals, NotEquals, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, BeginsWith, EndsWith, Contains, NotContains, Like, NotLike, IsBlank, IsNotBlank, AnyOf, NotAnyOf }
    public enum CompareControlOperator { None, Equals, NotEquals, Less, Greater, GreaterOrEqual, LessOrEqual }

    public class GetErrorIconEventArgs : EventArgs
    {
        public GetErrorIconEventArgs(ErrorType type) { ErrorType = type; }
        public ErrorType ErrorType { get; }
        public Image ErrorIcon { get; set; }
        public SvgImage ErrorSvgIcon { get; set; }
    }
    public delegate void GetErrorIconEventHandler(GetErrorIconEventArgs e);

    /// <summary>Shows error icons beside controls, with a text and an error type.</summary>
    public class DXErrorProvider : ErrorProvider, ISupportInitialize
    {
        private readonly Dictionary<Control, KeyValuePair<string, ErrorType>> _errors = new Dictionary<Control, KeyValuePair<string, ErrorType>>();
        public DXErrorProvider() { BlinkStyle = ErrorBlinkStyle.NeverBlink; }
        public DXErrorProvider(IContainer container) : this() { container?.Add(this); }
        public DXErrorProvider(ContainerControl parentControl) : this() { ContainerControl = parentControl; }

        public static event GetErrorIconEventHandler GetErrorIcon;

        public bool HasErrors { get { foreach (var e in _errors.Values) if (!string.IsNullOrEmpty(e.Key) && e.Value != ErrorType.None) return true; return false; } }
        public bool HasErrorsOfType(ErrorType type) { foreach (var e in _errors.Values) if (!string.IsNullOrEmpty(e.Key) && e.Value == type) return true; return false; }

        public new void SetError(Control control, string errorText) { SetError(control, errorText, ErrorType.Default); }
        public void SetError(Control control, string errorText, ErrorType errorType)
        {
            if (control == null) return;
            if (string.IsNullOrEmpty(errorText) || errorType == ErrorType.None) _errors.Remove(control);
            else _errors[control] = new KeyValuePair<string, ErrorType>(errorText, errorType);
            if (GetErrorIcon != null && !string.IsNullOrEmpty(errorText))
            {
                var args = new GetErrorIconEventArgs(errorType);
                GetErrorIcon(args);
                var img = args.ErrorIcon ?? args.ErrorSvgIcon?.Render(new Size(16, 16), null);
                if (img is Bitmap bmp) { try { Icon = Icon.FromHandle(bmp.GetHicon()); } catch (Exception) { } }
            }
            base.SetError(control, errorType == ErrorType.None ? string.Empty : errorText ?? string.Empty);
            // This branch is empty, so an error on a BaseEdit only shows the ErrorProvider icon
            // beside the control, unlike DevExpress, where the editor itself takes the error text
            // and shows the icon inside its box.
            if (control is BaseEdit be && errorType != ErrorType.None) { }
        }
        public new string GetError(Control control) { return control != null && _errors.TryGetValue(control, out var e) ? e.Key : string.Empty; }
        public ErrorType GetErrorType(Control control) { return control != null && _errors.TryGetValue(control, out var e) ? e.Value : ErrorType.None; }
        public void ClearErrors()
        {
            foreach (var c in new List<Control>(_errors.Keys)) base.SetError(c, string.Empty);
            _errors.Clear();
            Clear();
        }
        public IList<Control> GetControlsWithError() { return new List<Control>(_errors.Keys); }
        public IList<Control> GetControlsWithError(ErrorType type)
        {
            var list = new List<Control>();
            foreach (var kv in _errors) if (kv.Value.Value == type) list.Add(kv.Key);
            return list;
        }
        private object _dataSource;
        private readonly HashSet<Binding> _hooked = new HashSet<Binding>();

        /// <summary>The data object the container's controls are bound to; an IDXDataErrorInfo object tells the error of each bound property.</summary>
        public new object DataSource
        {
            get { return _dataSource; }
            set
            {
                if (ReferenceEquals(_dataSource, value)) return;
                if (_dataSource is INotifyPropertyChanged old) old.PropertyChanged -= OnDataPropertyChanged;
                foreach (var c in new List<Control>(_errors.Keys)) SetError(c, string.Empty, ErrorType.None);
                _dataSource = value;
                if (value is INotifyPropertyChanged now) now.PropertyChanged += OnDataPropertyChanged;
                UpdateBinding();
            }
        }

        private void OnDataPropertyChanged(object sender, PropertyChangedEventArgs e) { UpdateBinding(); }

        /// <summary>Asks the data source for the error of every property a control of the container is bound to, and shows it.</summary>
        public void UpdateBinding()
        {
            if (ContainerControl == null || _dataSource == null) return;
            UpdateBinding(ContainerControl);
        }

        private void UpdateBinding(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                foreach (Binding b in c.DataBindings)
                {
                    if (!ReferenceEquals(b.DataSource, _dataSource)) continue;
                    if (_hooked.Add(b)) b.BindingComplete += (s, e) => UpdateBinding();
                    var info = new ErrorInfo(string.Empty, ErrorType.None);
                    var dx = _dataSource as IDXDataErrorInfo;
                    if (dx != null) dx.GetPropertyError(b.BindingMemberInfo.BindingField, info);
                    else if (_dataSource is IDataErrorInfo de) { info.ErrorText = de[b.BindingMemberInfo.BindingField]; info.ErrorType = ErrorType.Default; }
                    SetError(c, info.ErrorText, string.IsNullOrEmpty(info.ErrorText) ? ErrorType.None : info.ErrorType);
                }
                UpdateBinding(c);
            }
        }

        public void BeginInit() { }
        public void EndInit() { UpdateBinding(); }
    }

    /// <summary>A check of a control's value.</summary>
    public abstract class ValidationRuleBase
    {
        public string ErrorText { get; set; } = string.Empty;
        public ErrorType ErrorType { get; set; } = ErrorType.Default;
        public object Tag { get; set; }
        public abstract bool Validate(Control control, object value);
    }
    public abstract class ValidationRule : ValidationRuleBase
    {
        public bool CaseSensitive { get; set; }
    }

    /// <summary>A rule that compares the value with one or two values.</summary>
    public class ConditionValidationRule : ValidationRule
    {
        public ConditionValidationRule() { }
        public ConditionValidationRule(string name, ConditionOperator op) { ConditionOperator = op; }
        public ConditionValidationRule(string name, ConditionOperator op, object value1) : this(name, op) { Value1 = value1; }
        public ConditionValidationRule(string name, ConditionOperator op, object value1, object value2) : this(name, op, value1) { Value2 = value2; }
        public ConditionOperator ConditionOperator { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public IList<object> Values { get; } = new List<object>();

        public override bool Validate(Control control, object value)
        {
            var s = Convert.ToString(value) ?? string.Empty;
            var cmp = CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            switch (ConditionOperator)
            {
                case ConditionOperator.IsBlank: return string.IsNullOrWhiteSpace(s);
                case ConditionOperator.IsNotBlank: return !string.IsNullOrWhiteSpace(s);
                case ConditionOperator.Equals: return Compare(value, Value1) == 0;
                case ConditionOperator.NotEquals: return Compare(value, Value1) != 0;
                case ConditionOperator.Less: return Compare(value, Value1) < 0;
                case ConditionOperator.Greater: return Compare(value, Value1) > 0;
                case ConditionOperator.LessOrEqual: return Compare(value, Value1) <= 0;
                case ConditionOperator.GreaterOrEqual: return Compare(value, Value1) >= 0;
                case ConditionOperator.Between: return Compare(value, Value1) >= 0 && Compare(value, Value2) <= 0;
                case ConditionOperator.NotBetween: return Compare(value, Value1) < 0 || Compare(value, Value2) > 0;
                case ConditionOperator.BeginsWith: return s.StartsWith(Convert.ToString(Value1) ?? string.Empty, cmp);
                case ConditionOperator.EndsWith: return s.EndsWith(Convert.ToString(Value1) ?? string.Empty, cmp);
                case ConditionOperator.Contains: return s.IndexOf(Convert.ToString(Value1) ?? string.Empty, cmp) >= 0;
                case ConditionOperator.NotContains: return s.IndexOf(Convert.ToString(Value1) ?? string.Empty, cmp) < 0;
                case ConditionOperator.AnyOf: foreach (var v in Values) if (Compare(value, v) == 0) return true; return false;
                case ConditionOperator.NotAnyOf: foreach (var v in Values) if (Compare(value, v) == 0) return false; return true;
                // Like, NotLike and None all land here, so in this stub they always pass, unlike
                // DevExpress, where Like and NotLike match the value against a pattern.
                default: return true;
            }
        }

        private int Compare(object a, object b)
        {
            if (a == null || a is DBNull) return b == null ? 0 : -1;
            if (b == null) return 1;
            try
            {
                if (a is IComparable ca && a.GetType() != b.GetType()) b = Convert.ChangeType(b, a.GetType(), System.Globalization.CultureInfo.CurrentCulture);
                if (a is string sa) return string.Compare(sa, Convert.ToString(b), CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
                if (a is IComparable c) return c.CompareTo(b);
            }
            catch (Exception) { }
            return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.Ordinal);
        }
    }

    /// <summary>A rule that compares the value with another control's value.</summary>
    public class CompareAgainstControlValidationRule : ValidationRule
    {
        public Control Control { get; set; }
        public CompareControlOperator CompareControlOperator { get; set; }
        public override bool Validate(Control control, object value)
        {
            var other = Control is BaseEdit be ? be.EditValue : (object)Control?.Text;
            int c = string.Compare(Convert.ToString(value), Convert.ToString(other), CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
            if (value is IComparable ca && other != null && value.GetType() == other.GetType()) c = ca.CompareTo(other);
            switch (CompareControlOperator)
            {
                case CompareControlOperator.Equals: return c == 0;
                case CompareControlOperator.NotEquals: return c != 0;
                case CompareControlOperator.Less: return c < 0;
                case CompareControlOperator.Greater: return c > 0;
                case CompareControlOperator.LessOrEqual: return c <= 0;
                case CompareControlOperator.GreaterOrEqual: return c >= 0;
                default: return true;
            }
        }
    }

    public class ValidationFailedEventArgs : EventArgs
    {
        public ValidationFailedEventArgs(Control control, string errorText, ErrorType errorType) { InvalidControl = control; ErrorText = errorText; ErrorType = errorType; }
        public Control InvalidControl { get; }
        public string ErrorText { get; set; }
        public ErrorType ErrorType { get; set; }
    }
    public delegate void ValidationFailedEventHandler(object sender, ValidationFailedEventArgs e);
    public class ValidationSucceededEventArgs : EventArgs
    {
        public ValidationSucceededEventArgs(Control control) { ValidControl = control; }
        public Control ValidControl { get; }
    }
    public delegate void ValidationSucceededEventHandler(object sender, ValidationSucceededEventArgs e);

    /// <summary>Validates controls by their rules and shows the failures with a DXErrorProvider.</summary>
    public class DXValidationProvider : Component, ISupportInitialize
    {
        private readonly Dictionary<Control, ValidationRuleBase> _rules = new Dictionary<Control, ValidationRuleBase>();
        private readonly DXErrorProvider _errors = new DXErrorProvider();
        private readonly List<Control> _invalid = new List<Control>();
        public DXValidationProvider() { }
        public DXValidationProvider(IContainer container) : this() { container?.Add(this); }

        public ValidationMode ValidationMode { get; set; }
        public event ValidationFailedEventHandler ValidationFailed;
        public event ValidationSucceededEventHandler ValidationSucceeded;

        public void SetValidationRule(Control control, ValidationRuleBase rule)
        {
            if (control == null) return;
            if (rule == null) { _rules.Remove(control); RemoveControlError(control); return; }
            var isNew = !_rules.ContainsKey(control);
            _rules[control] = rule;
            if (isNew) control.Validating += (s, e) => { if (ValidationMode == ValidationMode.Auto) Validate(control); };
        }
        public ValidationRuleBase GetValidationRule(Control control) { return control != null && _rules.TryGetValue(control, out var r) ? r : null; }
        public void SetIconAlignment(Control control, ErrorIconAlignment alignment) { _errors.SetIconAlignment(control, alignment); }

        /// <summary>Validates every control with a rule; true when all pass.</summary>
        public bool Validate()
        {
            bool ok = true;
            foreach (var c in new List<Control>(_rules.Keys)) ok &= Validate(c);
            return ok;
        }
        public bool Validate(Control control)
        {
            if (control == null || !_rules.TryGetValue(control, out var rule)) return true;
            var value = control is BaseEdit be ? be.EditValue : control.Text;
            if (rule.Validate(control, value))
            {
                RemoveControlError(control);
                ValidationSucceeded?.Invoke(this, new ValidationSucceededEventArgs(control));
                return true;
            }
            var args = new ValidationFailedEventArgs(control, rule.ErrorText, rule.ErrorType);
            ValidationFailed?.Invoke(this, args);
            _errors.SetError(control, args.ErrorText, args.ErrorType);
            if (!_invalid.Contains(control)) _invalid.Add(control);
            return false;
        }
        public IList<Control> GetInvalidControls() { return new List<Control>(_invalid); }
        public void RemoveControlError(Control control) { _invalid.Remove(control); _errors.SetError(control, string.Empty); }
        public void RemoveControlError(string name) { foreach (var c in new List<Control>(_invalid)) if (c.Name == name) RemoveControlError(c); }
        public void Reset() { foreach (var c in new List<Control>(_invalid)) RemoveControlError(c); }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
