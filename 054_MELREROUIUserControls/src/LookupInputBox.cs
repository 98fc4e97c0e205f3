/*
 * Modal prompt that asks for one line of text, offers the supplied items as a sorted drop-down
 * list, and returns an InputBoxResult holding a cancel flag and the text. The static ShowDialog
 * overloads create a private instance in ShowDialogCore, set validator, error message, title,
 * label and default text, show it, and read _result once it closes. OK runs the validator and
 * either stores a non-cancel result or shows the error beside the input; Cancel, Escape or any
 * other close yields a cancel result holding the default text. The validator is rerun on every
 * edit to enable or disable OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using MELRERO.Core;
using MELRERO.UI.UserControls.Properties;

namespace MELRERO.UI.UserControls
{
	public sealed partial class LookupInputBox : STForm
	{
		private string _errorMessage;
		private string _defaultValue = string.Empty;
		private InputBoxResult _result;
		private Func<string, bool> _inputValidator = s => !string.IsNullOrEmpty(s);

		private LookupInputBox()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Null is allowed and means any text is accepted, both when OK is clicked and when
		/// deciding whether OK is enabled.
		/// </summary>
		public Func<string, bool> InputValidator
		{
			get { return _inputValidator; }
			set { _inputValidator = value; }
		}

		[Localizable(true)]
		public string ValidationErrorMessage
		{
			get { return _errorMessage; }
			set { _errorMessage = value; }
		}

		public static InputBoxResult ShowDialog(
			IWin32Window owner,
			[Localizable(true)] string message,
			[Localizable(true)] string title,
			[Localizable(true)] string defaultText,
			string[] sourceItems,
			Func<string, bool> inputValidator,
			[Localizable(true)]string validationErrorMessage)
		{
			return ShowDialogCore(
				owner,
				message,
				title,
				defaultText,
				sourceItems,
				inputValidator,
				validationErrorMessage);
		}

		public static InputBoxResult ShowDialog(
			IWin32Window owner,
			[Localizable(true)] string message,
			[Localizable(true)] string title,
			[Localizable(true)] string defaultText,
			string[] sourceItems)
		{
			return ShowDialog(
				owner,
				message,
				title,
				defaultText,
				sourceItems,
				DefaultLookupInputValidation,
				Resources.FiveHundredCharactersIsMaxLength);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);

			// Only set when neither button handler stored a result first, for example when the
			// window's close box is used, so the caller gets a cancel result rather than null.
			if (_result == null)
			{
				_result = CreateCancelResult(_defaultValue);
			}
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			// Setting the text here, once the form is visible, raises TxtInputTextChanged when it
			// differs from the current text, so OK starts enabled or disabled per the validator;
			// selecting it lets typing replace the default.
			txtInput.Text = _defaultValue;
			txtInput.Focus();
			txtInput.SelectAll();
		}

		private void Bind(string[] sourceItems)
		{
			// Items are sorted with LogicalStringComparer before being added; a null sourceItems
			// array makes OrderBy throw.
			txtInput.AddRange(sourceItems.OrderBy(p => p, LogicalStringComparer.Default).ToArray());
		}

		private void BtnCancelClick(object sender, EventArgs e)
		{
			_result = CreateCancelResult(_defaultValue);
			Close();
		}

		private void BtnOkClicked(object sender, EventArgs e)
		{
			if (_inputValidator == null)
			{
				SetResultAndClose();
				return;
			}

			if (_inputValidator(txtInput.Text))
			{
				SetResultAndClose();
				return;
			}

			// Failing input keeps the form open: the error icon appears left of the input with
			// ValidationErrorMessage and focus returns to the box.
			errorProvider.SetIconAlignment(txtInput, ErrorIconAlignment.MiddleLeft);
			errorProvider.SetError(txtInput, _errorMessage);
			txtInput.Focus();
		}

		private static InputBoxResult CreateCancelResult(string defaultValue)
		{
			return new InputBoxResult(true, defaultValue);
		}

		private static bool DefaultLookupInputValidation(string input)
		{
			// Null passes; otherwise the text must have at most 500 characters and no tab.
			// Example: a 501-character string or "a\tb" fails, "abc" passes. The 500 matches the
			// MaxLength set on the input.
			return input == null || input.Length <= 500 && !input.Contains('\t');
		}

		private void SetResultAndClose()
		{
			_result = new InputBoxResult(false, txtInput.Text);
			Close();
		}

		private static InputBoxResult ShowDialogCore(
			IWin32Window owner,
			[Localizable(true)] string message,
			[Localizable(true)] string title,
			[Localizable(true)] string defaultText,
			string[] sourceItems,
			Func<string, bool> inputValidator,
			[Localizable(true)] string validationErrorMessage)
		{
			// The using block disposes the form after ShowDialog returns, but _result is a plain
			// field and is still read before disposal completes the block.
			using (var form = new LookupInputBox())
			{
				form.InputValidator = inputValidator;
				form.ValidationErrorMessage = validationErrorMessage;
				form.Text = title;
				form.lbl.Text = message;
				form.Bind(sourceItems);
				form._defaultValue = defaultText;
				form.ShowDialog(owner);
				return form._result;
			}
		}

		private void TxtInputTextChanged(object sender, EventArgs e)
		{
			// Any edit clears a shown validation error before OK is re-evaluated.
			errorProvider.SetError(txtInput, string.Empty);
			errorProvider.ClearErrors();
			btnOk.Enabled = _inputValidator == null || _inputValidator(txtInput.Text);
		}
	}
}
