/*
 * Shows a modal text-entry dialog and returns either the typed text or a canceled result. Each
 * public ShowDialog overload passes its arguments to ShowDialogCore. ShowDialogCore configures a
 * new instance, runs it modally and reads _result before the form is disposed. OK runs the
 * validator and either stores the text or marks the box with an error. Cancel, or any other close
 * that sets no result, yields a canceled result that carries the default text. Each edit runs the
 * validator again to clear errors and enable or disable OK.
 */
namespace MELRERO.UI.UserControls;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;

public sealed class InputBox : STForm
{
    private string _errorMessage;
    private string _defaultValue = string.Empty;
    private InputBoxResult _result;
    /// <summary>
    /// The default rejects null or empty text. Every public overload replaces it before the dialog
    /// is shown.
    /// </summary>
    private Func<string, bool> _inputValidator = (s) => !string.IsNullOrEmpty(s);

    private STSimpleButton btnOk;
    private STSimpleButton btnCancel;
    private STTextBox txtInput;
    private STLayoutControl pnlBackground;
    private STLayoutControlGroup Root;
    private LayoutControlItem lcTxtInput;
    private LayoutControlItem lcBtnCancel;
    private LayoutControlItem lcBtnOk;
    private EmptySpaceItem emptySpaceItem1;
    private EmptySpaceItem emptySpaceItem2;
    private DXErrorProvider errorProvider;
    private IContainer components;

    private InputBox()
    {
        InitializeComponent();
    }

    private InputBoxResult Result => _result;

    [Localizable(true)]
    public string ValidationErrorMessage
    {
        get { return _errorMessage; }
        set { _errorMessage = value; }
    }

    public static InputBoxResult ShowDialog(IWin32Window owner, [Localizable(true)] string message, [Localizable(true)] string title, [Localizable(true)] string defaultText, Func<string, bool> inputValidator, [Localizable(true)] string validationErrorMessage)
    {
        return ShowDialogCore(owner, message, title, defaultText, inputValidator, -1, validationErrorMessage);
	}

    public static InputBoxResult ShowDialog(IWin32Window owner, [Localizable(true)] string caption, [Localizable(true)] string title, [Localizable(true)] string defaultValue, Func<string, bool> isRequired, int maxLength, [Localizable(true)] string requirementDescription)
    {
        return ShowDialogCore(owner, caption, title, defaultValue, isRequired, maxLength, requirementDescription);
    }

    public static InputBoxResult ShowDialog(IWin32Window owner, [Localizable(true)] string message, [Localizable(true)] string title, [Localizable(true)] string defaultText)
    {
        // Accepts any text. The -1 passed here makes ShowDialogCore limit the text to 200
        // characters.
        return ShowDialogCore(owner, message, title, defaultText, (s) => true, -1, string.Empty);
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
        base.OnFormClosing(e);
        // Covers closes where no button set a result, such as the title-bar close box. They count
        // as a cancel that carries the default value.
        if (_result == null)
        {
            _result = CreateCancelResult(_defaultValue);
        }
    }

    protected override void OnShown(EventArgs e)
    {
        base.OnShown(e);
        // Setting the text fires TxtInputTextChanged, so the OK button's enabled state matches the
        // default value as soon as the form shows. SelectAll lets the first keystroke replace the
        // default.
        txtInput.Text = _defaultValue;
        this.txtInput.Focus();
        this.txtInput.SelectAll();
    }

    private void BtnCancelClick(object sender, EventArgs e)
    {
        _result = CreateCancelResult(_defaultValue);
        Close();
    }

    private void BtnOkClicked(object sender, EventArgs e)
    {
        // A null validator accepts any text.
        if (_inputValidator == null)
        {
            SetResultAndClose();
            return;
        }

        if (_inputValidator(this.txtInput.Text))
        {
            SetResultAndClose();
            return;
        }

        // On rejection the dialog stays open, with the error icon left of the box and focus back
        // in it.
        this.errorProvider.SetIconAlignment(this.txtInput, ErrorIconAlignment.MiddleLeft);
        this.errorProvider.SetError(this.txtInput, _errorMessage);
        this.txtInput.Focus();
    }

    private static InputBoxResult CreateCancelResult(string defaultValue)
    {
        // Canceled results still carry the caller's default value, so UserText equals defaultText
        // after a cancel.
        return new InputBoxResult(true, defaultValue);
    }

    private void SetResultAndClose()
    {
        _result = new InputBoxResult(false, txtInput.Text);
        Close();
    }

    private static InputBoxResult ShowDialogCore(IWin32Window owner, [Localizable(true)] string message, [Localizable(true)] string title, [Localizable(true)] string defaultText, Func<string, bool> inputValidator, int maxLength, [Localizable(true)] string validationErrorMessage)
    {
        InputBoxResult returnResult;
        using (var dlg = new InputBox())
        {
            dlg._inputValidator = inputValidator;
            dlg.ValidationErrorMessage = validationErrorMessage;
            dlg.Text = title;
            // A zero or negative limit becomes 200, so -1 gives 200 while 50 stays 50. This
            // replaces the 500 set in InitializeComponent.
            dlg.txtInput.Properties.MaxLength = maxLength <= 0
                ? 200
                : maxLength;
            dlg.lcTxtInput.Text = message;
            dlg._defaultValue = defaultText;
            dlg.ShowDialog(owner);
            // Read inside the using block because the form is disposed when the block ends.
            returnResult = dlg.Result;
        }

        return returnResult;
    }

    private void TxtInputTextChanged(object sender, EventArgs e)
    {
        // Each edit clears any earlier error icon. OK stays disabled while the validator rejects
        // the current text.
        this.errorProvider.SetError(this.txtInput, string.Empty);
        this.errorProvider.ClearErrors();
        this.btnOk.Enabled = _inputValidator == null || _inputValidator(this.txtInput.Text);
    }

    private void InitializeComponent()
    {
        this.components = new Container();
        var resources = new ComponentResourceManager(typeof(InputBox));
        this.btnOk = new STSimpleButton();
        this.pnlBackground = new STLayoutControl();
        this.btnCancel = new STSimpleButton();
        this.txtInput = new STTextBox();
        this.Root = new STLayoutControlGroup();
        this.lcTxtInput = new LayoutControlItem();
        this.lcBtnCancel = new LayoutControlItem();
        this.lcBtnOk = new LayoutControlItem();
        this.emptySpaceItem1 = new EmptySpaceItem();
        this.emptySpaceItem2 = new EmptySpaceItem();
        this.errorProvider = new DXErrorProvider(this.components);
        ((ISupportInitialize)this.pnlBackground).BeginInit();
        this.pnlBackground.SuspendLayout();
        ((ISupportInitialize)this.txtInput.Properties).BeginInit();
        ((ISupportInitialize)this.Root).BeginInit();
        ((ISupportInitialize)this.lcTxtInput).BeginInit();
        ((ISupportInitialize)this.lcBtnCancel).BeginInit();
        ((ISupportInitialize)this.lcBtnOk).BeginInit();
        ((ISupportInitialize)this.emptySpaceItem1).BeginInit();
        ((ISupportInitialize)this.emptySpaceItem2).BeginInit();
        ((ISupportInitialize)this.errorProvider).BeginInit();
        this.SuspendLayout();

        // btnOk
        resources.ApplyResources(this.btnOk, "btnOk");
        this.btnOk.AutoWidthInLayoutControl = true;
        this.btnOk.Name = "btnOk";
        this.btnOk.StyleController = this.pnlBackground;
        this.btnOk.Click += this.BtnOkClicked;

        // pnlBackground
        this.pnlBackground.AllowCustomization = false;
        resources.ApplyResources(this.pnlBackground, "pnlBackground");
        this.pnlBackground.Controls.Add(this.btnOk);
        this.pnlBackground.Controls.Add(this.btnCancel);
        this.pnlBackground.Controls.Add(this.txtInput);
        this.pnlBackground.Name = "pnlBackground";
        this.pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(397, 354, 346, 350);
        this.pnlBackground.Root = this.Root;

        // btnCancel
        resources.ApplyResources(this.btnCancel, "btnCancel");
        this.btnCancel.AutoWidthInLayoutControl = true;
        this.btnCancel.DialogResult = DialogResult.Cancel;
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.StyleController = this.pnlBackground;
        this.btnCancel.Click += this.BtnCancelClick;

        // txtInput
        resources.ApplyResources(this.txtInput, "txtInput");
        this.txtInput.MaxLength = 500;
        this.txtInput.Name = "txtInput";
        this.txtInput.Properties.MaxLength = 500;
        this.txtInput.StyleController = this.pnlBackground;
        this.txtInput.UseSystemPasswordChar = false;
        this.txtInput.EditValueChanged += this.TxtInputTextChanged;

        // Root
        resources.ApplyResources(this.Root, "Root");
        this.Root.EnableIndentsWithoutBorders = DefaultBoolean.True;
        this.Root.GroupBordersVisible = false;
        this.Root.Items.AddRange(new BaseLayoutItem[] { this.lcTxtInput, this.lcBtnCancel, this.lcBtnOk, this.emptySpaceItem1, this.emptySpaceItem2 });
        this.Root.Name = "Root";
        this.Root.Size = new Size(525, 100);
        this.Root.TextVisible = false;

        // lcTxtInput
        this.lcTxtInput.Control = this.txtInput;
        resources.ApplyResources(this.lcTxtInput, "lcTxtInput");
        this.lcTxtInput.Location = new Point(0, 0);
        this.lcTxtInput.Name = "lcTxtInput";
        this.lcTxtInput.Size = new Size(505, 40);
        this.lcTxtInput.TextLocation = Locations.Top;
        this.lcTxtInput.TextSize = new Size(3, 13);

        // lcBtnCancel
        this.lcBtnCancel.Control = this.btnCancel;
        resources.ApplyResources(this.lcBtnCancel, "lcBtnCancel");
        this.lcBtnCancel.Location = new Point(426, 53);
        this.lcBtnCancel.Name = "lcBtnCancel";
        this.lcBtnCancel.Size = new Size(79, 27);
        this.lcBtnCancel.TextSize = new Size(0, 0);
        this.lcBtnCancel.TextVisible = false;

        // lcBtnOk
        this.lcBtnOk.Control = this.btnOk;
        resources.ApplyResources(this.lcBtnOk, "lcBtnOk");
        this.lcBtnOk.Location = new Point(347, 53);
        this.lcBtnOk.Name = "lcBtnOk";
        this.lcBtnOk.Size = new Size(79, 27);
        this.lcBtnOk.TextSize = new Size(0, 0);
        this.lcBtnOk.TextVisible = false;

        // emptySpaceItem1
        this.emptySpaceItem1.AllowHotTrack = false;
        resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
        this.emptySpaceItem1.Location = new Point(0, 40);
        this.emptySpaceItem1.Name = "emptySpaceItem1";
        this.emptySpaceItem1.Size = new Size(347, 40);
        this.emptySpaceItem1.TextSize = new Size(0, 0);

        // emptySpaceItem2
        this.emptySpaceItem2.AllowHotTrack = false;
        resources.ApplyResources(this.emptySpaceItem2, "emptySpaceItem2");
        this.emptySpaceItem2.Location = new Point(347, 40);
        this.emptySpaceItem2.Name = "emptySpaceItem2";
        this.emptySpaceItem2.Size = new Size(158, 13);
        this.emptySpaceItem2.TextSize = new Size(0, 0);

        // errorProvider
        this.errorProvider.ContainerControl = this;

        // InputBox
        this.AcceptButton = this.btnOk;
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.btnCancel;
        this.Controls.Add(this.pnlBackground);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "InputBox";
        ((ISupportInitialize)this.pnlBackground).EndInit();
        this.pnlBackground.ResumeLayout(false);
        ((ISupportInitialize)this.txtInput.Properties).EndInit();
        ((ISupportInitialize)this.Root).EndInit();
        ((ISupportInitialize)this.lcTxtInput).EndInit();
        ((ISupportInitialize)this.lcBtnCancel).EndInit();
        ((ISupportInitialize)this.lcBtnOk).EndInit();
        ((ISupportInitialize)this.emptySpaceItem1).EndInit();
        ((ISupportInitialize)this.emptySpaceItem2).EndInit();
        ((ISupportInitialize)this.errorProvider).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
