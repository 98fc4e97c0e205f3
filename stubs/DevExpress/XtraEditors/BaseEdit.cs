// Stand-in for the DevExpress library (DevExpress.XtraEditors.BaseEdit), written from the callers.
// An editor holds EditValue, raises EditValueChanging/EditValueChanged, validates, and shows an error icon.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Base of all editors.</summary>
    public class BaseEdit : BaseControl, IProcessInplaceEditValueChanged
    {
        /// <summary>The settings object; CreateRepositoryItem sets it.</summary>
        protected RepositoryItem fProperties;
        private object _editValue, _oldEditValue;
        private string _errorText = string.Empty;
        private Timer _bufferTimer;
        private static readonly ErrorProvider _errors = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };

        public BaseEdit()
        {
            CreateRepositoryItem();
            if (fProperties == null) fProperties = new RepositoryItem();
            fProperties.SetOwner(this);
            TabStop = true;
        }

        /// <summary>Creates the settings object of this editor kind.</summary>
        protected virtual void CreateRepositoryItem() { fProperties = new RepositoryItem(); }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties => fProperties;
        public virtual string EditorTypeName => "BaseEdit";
        public bool InplaceType { get; set; }
        public bool IsEditorActive => Focused || ContainsFocus;
        public bool EnterMoveNextControl { get; set; }
        public bool IsModified { get; set; }
        public object OldEditValue => _oldEditValue;
        public bool IsLoading => Properties.IsLoading;
        public bool ReadOnly { get { return Properties.ReadOnly; } set { Properties.ReadOnly = value; } }
        public virtual bool IsNeededKey(KeyEventArgs e) { return false; }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler Modified;
        public event CustomDisplayTextEventHandler CustomDisplayText { add { Properties.CustomDisplayText += value; } remove { Properties.CustomDisplayText -= value; } }
        public event ConvertEditValueEventHandler FormatEditValue { add { Properties.FormatEditValue += value; } remove { Properties.FormatEditValue -= value; } }
        public event ConvertEditValueEventHandler ParseEditValue { add { Properties.ParseEditValue += value; } remove { Properties.ParseEditValue -= value; } }
        public event InvalidValueExceptionEventHandler InvalidValue { add { Properties.InvalidValue += value; } remove { Properties.InvalidValue -= value; } }
        public event EventHandler PropertiesChanged { add { Properties.PropertiesChanged += value; } remove { Properties.PropertiesChanged -= value; } }

        /// <summary>The value edited.</summary>
        [Bindable(true)]
        public virtual object EditValue
        {
            get { return _editValue; }
            set { SetEditValue(value, false); }
        }

        /// <summary>Sets the value, raising EditValueChanging (which may cancel) and EditValueChanged.</summary>
        protected internal bool SetEditValue(object value, bool byUser)
        {
            if (Equals(_editValue, value) && (_editValue == null || _editValue.GetType() == value?.GetType())) return true;
            var args = new ChangingEventArgs(_editValue, value);
            Properties.RaiseEditValueChanging(this, args);
            EditValueChanging?.Invoke(this, args);
            if (args.Cancel) { OnEditValueRejected(); return false; }
            _oldEditValue = _editValue;
            _editValue = args.NewValue;
            if (byUser)
            {
                IsModified = true;
                Properties.RaiseModified(this);
                Modified?.Invoke(this, EventArgs.Empty);
            }
            OnEditValueChanging(args);
            UpdateDisplay();
            if (Properties.EditValueChangedFiringMode == EditValueChangedFiringMode.Buffered && byUser) StartBuffer();
            else RaiseEditValueChanged();
            return true;
        }

        private void StartBuffer()
        {
            if (_bufferTimer == null)
            {
                _bufferTimer = new Timer();
                _bufferTimer.Tick += (s, e) => { _bufferTimer.Stop(); RaiseEditValueChanged(); };
            }
            _bufferTimer.Stop();
            _bufferTimer.Interval = Math.Max(1, Properties.EditValueChangedDelay);
            _bufferTimer.Start();
        }

        /// <summary>Raises a buffered EditValueChanged now.</summary>
        public void FlushPendingEditActions()
        {
            if (_bufferTimer != null && _bufferTimer.Enabled) { _bufferTimer.Stop(); RaiseEditValueChanged(); }
        }

        protected virtual void OnEditValueChanging(ChangingEventArgs e) { }
        protected virtual void OnEditValueRejected() { UpdateDisplay(); }

        protected void RaiseEditValueChanged()
        {
            OnEditValueChanged();
            Properties.RaiseEditValueChanged(this);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            OnTextChanged(EventArgs.Empty);
        }
        protected virtual void OnEditValueChanged() { }

        /// <summary>Shows the current value (display text, check state, ...).</summary>
        protected virtual void UpdateDisplay() { Invalidate(); }

        /// <summary>The text shown for the current value.</summary>
        public override string Text
        {
            get { return Properties.GetDisplayText(_editValue); }
            set { EditValue = value; }
        }

        private bool _inPropertiesChanged;
        internal void OnPropertiesChangedInternal()
        {
            if (_inPropertiesChanged) return;
            _inPropertiesChanged = true;
            try { OnPropertiesChanged(); } finally { _inPropertiesChanged = false; }
        }
        /// <summary>Sets the control's colour without touching the appearance settings.</summary>
        protected void SetBackColorCore(Color color) { base.BackColor = color; }
        protected virtual void OnPropertiesChanged()
        {
            if (Properties.Appearance.Options.UseFont) base.Font = Properties.Appearance.Font;
            if (Properties.Appearance.Options.UseForeColor) base.ForeColor = Properties.Appearance.ForeColor;
            if (Properties.Appearance.Options.UseBackColor) base.BackColor = Properties.Appearance.BackColor;
            UpdateDisplay();
        }

        public override Color BackColor { get { return base.BackColor; } set { base.BackColor = value; Properties.Appearance.BackColor = value; } }
        public override Color ForeColor { get { return base.ForeColor; } set { base.ForeColor = value; Properties.Appearance.ForeColor = value; } }
        public override Font Font { get { return base.Font; } set { base.Font = value; Properties.Appearance.Font = value; } }

        /// <summary>Error text shown by an error icon beside the editor (empty hides it).</summary>
        public string ErrorText
        {
            get { return _errorText; }
            set
            {
                // The error shows through a WinForms ErrorProvider that all editors share, which
                // puts the icon beside the control; DevExpress draws the error icon inside the
                // editor's own bounds.
                _errorText = value ?? string.Empty;
                _errors.SetIconAlignment(this, ErrorIconAlignment);
                _errors.SetError(this, _errorText);
            }
        }
        /// <summary>
        /// ErrorIcon and ErrorImageOptions are only stored in this stub and never reach the icon
        /// that is shown, while in DevExpress they choose the image of the error icon.
        /// </summary>
        public Image ErrorIcon { get; set; }
        public ErrorIconAlignment ErrorIconAlignment { get; set; } = ErrorIconAlignment.MiddleRight;
        public ErrorImageOptions ErrorImageOptions { get; } = new ErrorImageOptions();

        /// <summary>Validates the value: raises Validating; true when no handler cancels.</summary>
        public virtual bool DoValidate() { return DoValidate(PopupCloseMode.Normal); }
        public virtual bool DoValidate(PopupCloseMode closeMode)
        {
            var e = new CancelEventArgs();
            Properties.RaiseValidating(this, e);
            OnValidating(e);
            if (!e.Cancel) OnValidated(EventArgs.Empty);
            return !e.Cancel;
        }

        public virtual void Reset() { EditValue = null; IsModified = false; }
        /// <summary>Layout of the editor's parts.</summary>
        public virtual ViewInfo.BaseEditViewInfo GetViewInfo() { return new ViewInfo.BaseEditViewInfo(this); }
        public virtual void SelectAll() { }
        public virtual void DeselectAll() { }
        public void SendKey(Message msg, KeyEventArgs e) { OnKeyDown(e); }
        public void SendMouse(MouseEventArgs e) { OnMouseDown(e); }
        public virtual void ShowPopup() { }
        public virtual void ClosePopup() { }
        public virtual void CancelPopup() { ClosePopup(); }
        public object GetEditValue() { return _editValue; }
        public bool CompareEditValue(object value) { return Equals(_editValue, value); }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            Properties.RaiseKeyDown(this, e);
            if (!e.Handled) base.OnKeyDown(e);
            if (!e.Handled && e.KeyCode == Keys.Enter && EnterMoveNextControl) { Parent?.SelectNextControl(this, true, true, true, true); e.Handled = true; }
        }
        protected override void OnKeyUp(KeyEventArgs e) { Properties.RaiseKeyUp(this, e); if (!e.Handled) base.OnKeyUp(e); }
        protected override void OnKeyPress(KeyPressEventArgs e) { Properties.RaiseKeyPress(this, e); if (!e.Handled) base.OnKeyPress(e); }
        protected override void OnClick(EventArgs e) { Properties.RaiseClick(this, e); base.OnClick(e); }
        protected override void OnDoubleClick(EventArgs e) { Properties.RaiseDoubleClick(this, e); base.OnDoubleClick(e); }
        protected override void OnMouseDown(MouseEventArgs e) { Properties.RaiseMouseDown(this, e); base.OnMouseDown(e); if (CanFocus && Properties.AllowFocused) Focus(); }
        protected override void OnMouseUp(MouseEventArgs e) { Properties.RaiseMouseUp(this, e); base.OnMouseUp(e); }
        protected override void OnMouseMove(MouseEventArgs e) { Properties.RaiseMouseMove(this, e); base.OnMouseMove(e); }
        protected override void OnMouseEnter(EventArgs e) { Properties.RaiseMouseEnter(this, e); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { Properties.RaiseMouseLeave(this, e); base.OnMouseLeave(e); }
        protected override void OnEnter(EventArgs e) { Properties.RaiseEnter(this, e); base.OnEnter(e); }
        protected override void OnLeave(EventArgs e) { Properties.RaiseLeave(this, e); base.OnLeave(e); }
        protected override void OnGotFocus(EventArgs e) { Properties.RaiseGotFocus(this, e); base.OnGotFocus(e); }
        protected override void OnLostFocus(EventArgs e) { Properties.RaiseLostFocus(this, e); base.OnLostFocus(e); }
        protected override void OnValidating(CancelEventArgs e) { base.OnValidating(e); }

        /// <summary>Wires a child control's input to this editor's events.</summary>
        protected void ForwardInput(Control inner)
        {
            inner.KeyDown += (s, e) => OnKeyDown(e);
            inner.KeyUp += (s, e) => OnKeyUp(e);
            inner.KeyPress += (s, e) => OnKeyPress(e);
            inner.Click += (s, e) => OnClick(e);
            inner.DoubleClick += (s, e) => OnDoubleClick(e);
            inner.MouseDown += (s, e) => { Properties.RaiseMouseDown(this, e); base.OnMouseDown(e); };
            inner.MouseUp += (s, e) => OnMouseUp(e);
            inner.MouseMove += (s, e) => OnMouseMove(e);
            inner.MouseEnter += (s, e) => OnMouseEnter(e);
            inner.MouseLeave += (s, e) => OnMouseLeave(e);
            inner.GotFocus += (s, e) => OnGotFocus(e);
            inner.LostFocus += (s, e) => OnLostFocus(e);
        }

        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); UpdateDisplay(); }
        protected override void Dispose(bool disposing) { if (disposing) _bufferTimer?.Dispose(); base.Dispose(disposing); }
    }

    public class ErrorImageOptions : ImageOptions { }
}
