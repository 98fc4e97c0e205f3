using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.UI.BrandingResources;

namespace MELRERO.UI.UserControls
{
	/// <summary>
	/// User interface for IP address input. It contains 4 spaces with text
	/// boxes that contain only byte numbers (0-255). The spaces are connected
	/// with dots which simulate real IP address. It's similar to MS IP input textbox.
	/// </summary>
	public sealed partial class IPAddressInput : STUserControl
	{
		#region Data

		private string _textValue = string.Empty;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public IPAddressInput()
		{
			InitializeComponent();
		}

		#endregion

		#region Events

		/// <summary>
		/// Event raised whenever a new valid IP is set.
		/// </summary>
		public event EventHandler IPAddressChanged;

		/// <summary>
		/// Key pressed events (for paste, remove etc.)
		/// </summary>
		public event KeyEventHandler KeyPressed;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the IP address. Could contain only empty spaces if
		/// address is not already set or is undefined.
		/// </summary>
		public IPAddress Address
		{
			get
			{
				IPAddress res;
				// Parsing the cached text rather than the boxes means the result reflects the last
				// Text get or edit; an address with an empty box such as "1..3.4" does not parse
				// and yields null.
				return IPAddress.TryParse(_textValue, out res) ? res : null;
			}

			set
			{
				// A null address clears all four boxes, since the Text setter splits the empty
				// string into one empty part.
				Text = value?.ToString() ?? string.Empty;
			}
		}

		/// <summary>
		/// Overrides Text on UserControl level - not on consist of bytes.
		/// </summary>
		public override string Text
		{
			get
			{
				// Reading Text refreshes the cache from the boxes, so with all boxes empty it
				// returns "..." rather than an empty string.
				_textValue = BuildRawTextInputWithDots();

				return _textValue;
			}

			set
			{
				Argument.NotNull(value, "value");

				// Handlers are detached so that filling the boxes does not run IPChangeText, which
				// would move focus, raise IPAddressChanged and clear non-numeric parts mid-update.
				UnbindEvents();

				_textValue = value;

				// All four boxes are cleared first because an input with fewer than four parts,
				// such as "10.1", only overwrites the leading boxes.
				txtPart0.Text = string.Empty;
				txtPart1.Text = string.Empty;
				txtPart2.Text = string.Empty;
				txtPart3.Text = string.Empty;

				// Parts beyond the fourth are ignored, and nothing here checks that each part is a
				// number of at most three digits.
				string[] s = _textValue.Split('.');

				for (int n = 0; n < s.Length; n++)
				{
					switch (n)
					{
						case 0:
							txtPart0.Text = s[n];
							break;

						case 1:
							txtPart1.Text = s[n];
							break;

						case 2:
							txtPart2.Text = s[n];
							break;

						case 3:
							txtPart3.Text = s[n];
							break;
					}
				}

				// Must stay paired with UnbindEvents; an exception in between leaves the boxes
				// without handlers.
				BindEvents();
			}
		}

		#endregion

		#region Public methods.

		/// <summary>
		/// Returns true whether the IP is not set, or it's undefined.
		/// </summary>
		/// <returns>True whether the IP is not set, or it's undefined.</returns>
		public bool IsInputEmpty()
		{
			// Three dots with empty boxes is what the Text getter returns when nothing has been
			// typed.
			return string.IsNullOrEmpty(Text) || Text.Equals("...", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Resets left position of panel.
		/// </summary>
		public void ResetPosition()
		{
			txtPart0.Focus();
		}

		/// <summary>
		/// Converts ip address to string binary representation.
		/// </summary>
		/// <returns>String with 1 and 0.</returns>
		public string ToBinaryString()
		{
			// Address is null when the text does not parse, so callers should check IsInputEmpty
			// or validity first.
			return Address.ToBinaryString();
		}

		/// <summary>
		/// Validates IP address entered and if not valid sets error icon and message into
		/// the error provider.
		/// </summary>
		/// <param name="errorProvider">Error provider instance used while validating.</param>
		/// <param name="errorProviderCaption">Localized error message.</param>
		public void ValidateOrSetError(ErrorProvider errorProvider, string errorProviderCaption)
		{
			Argument.NotNull(errorProvider, "errorProvider");
			Argument.NotNullOrEmpty(errorProviderCaption, "errorProviderCaption");

			if (IsInputEmpty())
			{
				// empty, no validation performed
				errorProvider.SetError(this, string.Empty);
			}
			else if (IPValidation.IsValidIPAddress(Text))
			{
				// all is good
				errorProvider.SetError(this, string.Empty);
			}
			else
			{
				// not valid, set error
				errorProvider.Icon = Icons.Warning;
				// Only the Windows Forms provider gets the warning icon; the DevExpress overload
				// below keeps its own icon.
				errorProvider.SetIconAlignment(this, ErrorIconAlignment.MiddleLeft);
				errorProvider.SetError(this, errorProviderCaption);
			}
		}

		/// <summary>
		/// Validates IP address entered and if not valid sets error icon and message into
		/// the error provider.
		/// </summary>
		/// <param name="errorProvider">Error provider instance used while validating.</param>
		/// <param name="errorProviderCaption">Localized error message.</param>
		public void ValidateOrSetError(DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider, string errorProviderCaption)
		{
			Argument.NotNull(errorProvider, "errorProvider");
			Argument.NotNullOrEmpty(errorProviderCaption, "errorProviderCaption");

			if (IsInputEmpty())
			{
				// empty, no validation performed
				errorProvider.SetError(this, string.Empty);
			}
			else if (IPValidation.IsValidIPAddress(Text))
			{
				// all is good
				errorProvider.SetError(this, string.Empty);
			}
			else
			{
				// not valid, set error
				errorProvider.SetIconAlignment(this, ErrorIconAlignment.MiddleLeft);
				errorProvider.SetError(this, errorProviderCaption);
			}
		}

		#endregion

		#region Protected methods

		/// <summary>
		/// Ensures proper copy from clipboard like 192.168.42.234. The method also catches case when
		/// the field is directly edited, so still includes 3 dots. But in case where we want to paste only a
		/// part - between two dots for example - is properly handled.
		/// </summary>
		/// <param name="msg">Message.</param>
		/// <param name="keyData">Key data value in case a key is pressed.</param>
		/// <returns>True whether the key press is processed by the method.</returns>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == (Keys.Control | Keys.V))
			{
				// When the paste is not handled, the key falls through so the focused box pastes
				// normally.
				if (PasteFromClipboard())
				{
					return true;
				}
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Binds events for all text boxes.
		/// </summary>
		private void BindEvents()
		{
			txtPart0.TextChanged += IPChangeText;
			txtPart1.TextChanged += IPChangeText;
			txtPart2.TextChanged += IPChangeText;
			txtPart3.TextChanged += IPChangeText;

			txtPart0.KeyDown += ByteKeyDown;
			txtPart1.KeyDown += ByteKeyDown;
			txtPart2.KeyDown += ByteKeyDown;
			txtPart3.KeyDown += ByteKeyDown;

			txtPart0.KeyPress += IPKeyPress;
			txtPart1.KeyPress += IPKeyPress;
			txtPart2.KeyPress += IPKeyPress;
			txtPart3.KeyPress += IPKeyPress;
		}

		/// <summary>
		/// Builds input direct from text boxes including 3 dots.
		/// </summary>
		/// <returns>Raw string input with dots.</returns>
		private string BuildRawTextInputWithDots()
		{
			return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3}", txtPart0.Text, txtPart1.Text, txtPart2.Text, txtPart3.Text);
		}

		/// <summary>
		/// Key down pressed event handler.
		/// </summary>
		/// <param name="sender">Event source.</param>
		/// <param name="e">Event args.</param>
		private void ByteKeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+V is left out because ProcessCmdKey already handles it before it reaches the
			// box.
			if (e.KeyData != (Keys.Control | Keys.V))
			{
				KeyStrokePressed(e);
			}
		}

		/// <summary>
		/// Changes text box content.
		/// </summary>
		/// <param name="sender">Source object.</param>
		/// <param name="e">Event args.</param>
		private void IPChangeText(object sender, EventArgs e)
		{
			var tb = (STTextBox)sender;

			// A non-numeric result goes to the else branch and clears the box; an empty box after
			// deletion refreshes the cached text and raises the change event.
			if (int.TryParse(tb.Text, NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out var val))
			{
				// Three digits fill the box, so focus moves on only when the value fits in a byte;
				// 300 stays in place.
				if (tb.Text.Length == 3)
				{
					if (val <= 255)
					{
						NavigateToNextByte(tb);
					}
				}
				else if (tb.Text.Length == 2)
				{
					// A leading zero is dropped, so typing "0" then "7" leaves "7" with the cursor
					// after it.
					if (tb.Text.StartsWith("0", StringComparison.OrdinalIgnoreCase))
					{
						// remove first char, not acceptable char for bytes
						tb.Text = tb.Text.Substring(1);

						// refresh cursor position
						tb.SelectionStart = 1;
					}

					// Any two-digit value above 25 cannot take a third digit without exceeding
					// 255, so focus moves on; for example 26 would become at least 260.
					if (val > 25)
					{
						NavigateToNextByte(tb);
					}
				}

				SetTextPropFromPartControls();

				// Raised on every numeric edit, including partial addresses, not only when the
				// address is complete.
				IPAddressChanged?.Invoke(this, EventArgs.Empty);
			}
			else if (tb.Text.Length == 0)
			{
				SetTextPropFromPartControls();
				IPAddressChanged?.Invoke(this, EventArgs.Empty);
			}
			else
			{
				tb.Clear();
			}
		}

		/// <summary>
		/// Ip address text box key press.
		/// </summary>
		/// <param name="sender">Source object.</param>
		/// <param name="e">Event args.</param>
		private void IPKeyPress(object sender, KeyPressEventArgs e)
		{
			// Control characters pass so Backspace and clipboard shortcuts keep working inside a
			// box.
			if (char.IsNumber(e.KeyChar) || char.IsControl(e.KeyChar))
			{
				// ok, continue
				return;
			}

			var tb = (STTextBox)sender;

			// A dot on an empty box is swallowed without moving, so an empty part cannot be
			// skipped by typing dots.
			if (e.KeyChar == '.' && !string.IsNullOrEmpty(tb.Text))
			{
				NavigateToNextByte(tb);
			}

			// Letters, the dot itself and other symbols never reach the box.
			e.Handled = true;
		}

		/// <summary>
		/// Calls registered event handler.
		/// </summary>
		/// <param name="e">Event args.</param>
		private void KeyStrokePressed(KeyEventArgs e)
		{
			KeyPressed?.Invoke(this, e);
		}

		/// <summary>
		/// Jumps to next text box.
		/// </summary>
		/// <param name="tb">Currently selected text box.</param>
		private void NavigateToNextByte(Control tb)
		{
			// Relies on the boxes' TabIndex being 0 to 3 in order; the last box has no next box,
			// so nothing happens there.
			switch (tb.TabIndex)
			{
				case 0:
					txtPart1.Focus();
					break;

				case 1:
					txtPart2.Focus();
					break;

				case 2:
					txtPart3.Focus();
					break;
			}
		}

		/// <summary>
		/// Attempts to paste from clipboard. Copying of simple numbers like 99 is properly handled separately.
		/// </summary>
		/// <returns>True if successful, false otherwise.</returns>
		private bool PasteFromClipboard()
		{
			// first try to use the strict way of expected IP address format
			string s = Clipboard.GetText();

			if (string.IsNullOrEmpty(s))
			{
				return false;
			}

			string[] b = s.Split('.');

			// Text without dots goes only into the focused box, where IPChangeText clears it if it
			// is not numeric.
			if (b.Length == 1)
			{
				// so one number pasted, let's replace current text box
				if (txtPart0.Focused)
				{
					txtPart0.Text = b[0];
				}
				else if (txtPart1.Focused)
				{
					txtPart1.Text = b[0];
				}
				else if (txtPart2.Focused)
				{
					txtPart2.Text = b[0];
				}
				else if (txtPart3.Focused)
				{
					txtPart3.Text = b[0];
				}

				return true;
			}
			else if (b.Length == 4)
			{
				if (b.Any(p => !byte.TryParse(p, NumberStyles.None, CultureInfo.InvariantCulture, out _)))
				{
					return false;
				}

				// at least all bytes seem to be there
				txtPart0.Focus();

				// Text is assigned with handlers detached, so IPAddressChanged is raised here once
				// for the whole pasted address.
				Text = s;
				IPAddressChanged?.Invoke(this, EventArgs.Empty);

				// don't send to control, already done
				return true;
			}

			// Two or three dot-separated parts are left for the box's own paste handling.
			return false;
		}

		/// <summary>
		/// Sets Text property from all four text boxes from the over control.
		/// </summary>
		private void SetTextPropFromPartControls()
		{
			_textValue = txtPart0.Text + "." + txtPart1.Text + "." + txtPart2.Text + "." + txtPart3.Text;
		}

		/// <summary>
		/// Unbinds events for all text boxes. Shortens code.
		/// </summary>
		private void UnbindEvents()
		{
			txtPart0.TextChanged -= IPChangeText;
			txtPart1.TextChanged -= IPChangeText;
			txtPart2.TextChanged -= IPChangeText;
			txtPart3.TextChanged -= IPChangeText;

			txtPart0.KeyDown -= ByteKeyDown;
			txtPart1.KeyDown -= ByteKeyDown;
			txtPart2.KeyDown -= ByteKeyDown;
			txtPart3.KeyDown -= ByteKeyDown;

			txtPart0.KeyPress -= IPKeyPress;
			txtPart1.KeyPress -= IPKeyPress;
			txtPart2.KeyPress -= IPKeyPress;
			txtPart3.KeyPress -= IPKeyPress;
		}

		#endregion
	}
}
