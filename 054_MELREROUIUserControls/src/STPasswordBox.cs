/*
 * A password field that keeps the typed characters in a SecureString inside a nested mask box and
 * puts only mask characters into the visible text. The mask box intercepts typed keys, Backspace
 * and pasted clipboard text and applies them to the secure store. The length of that store alone
 * decides the mask string that Text, ToString and the automation Value return. SetDummyPassword
 * shows a fixed-length placeholder over a stored password until the field gets focus. The control
 * is also its own UI Automation provider and reports itself as a password element.
 */
using System;
using System.ComponentModel;
using System.Security;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;

namespace MELRERO.UI.UserControls
{
	[ToolboxItem(true)]
	public sealed class STPasswordBox : TextEdit, IValueProvider, IRawElementProviderSimple
	{
		private readonly string _initialPasswordMask;
		private bool _isDummySet;
		private STPasswordMaskBox _maskBox;
		public event EventHandler PasswordChanged;

		[Browsable(false)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public char PasswordChar
		{
			get { return Properties.PasswordChar; }
		}

		[Browsable(false)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int PasswordLength
		{
			get { return _maskBox.PasswordLength; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SecureString SecurePassword
		{
			get { return _maskBox.SecurePassword; }
		}

		[Browsable(false)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Text
		{
			get { return _maskBox.BuildMaskedString(); }
		}

		[SecurityCritical]
		public void SetPassword(string value)
		{
			if (value == null)
			{
				value = string.Empty;
			}

			using (SecureString secure = new SecureString())
			{
				// The characters are copied into a temporary SecureString; SetSecurePassword keeps
				// its own copy, so the temporary one can be disposed here.
				foreach (char c in value)
				{
					secure.AppendChar(c);
				}

				_maskBox.SetSecurePassword(secure);
			}
		}

		public STPasswordBox()
		{
			Properties.PasswordChar = STPasswordMaskBox.PasswordMask;

			// The placeholder is 16 mask characters whatever the stored length, so its size does
			// not reveal the password.
			if (!ControlExtensions.IsActuallyDesignMode())
			{
				_initialPasswordMask = new string(STPasswordMaskBox.PasswordMask, 16);
			}
		}

		#region Overrides

		protected override DevExpress.XtraEditors.TextBoxMaskBox CreateMaskBoxInstance()
		{
			return _maskBox = new STPasswordMaskBox(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_maskBox.Dispose();
				_maskBox = null;
			}

			base.Dispose(disposing);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);

			// Focus drops the placeholder together with its stored password, so the user starts
			// from an empty field.
			if (_isDummySet)
			{
				RemoveDummyPassword();
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			// Only PasswordChanged is raised here; the base handler is not called.
			OnPasswordChanged(this, e);
		}

		protected override void WndProc(ref Message msg)
		{
			// A paste by message, like Ctrl+V and Shift+Insert below, goes to the secure store
			// instead of the text box; when the clipboard holds no text, the message takes the
			// normal path.
			if (msg.Msg == NativeMethods.WM_PASTE && Clipboard.ContainsText())
			{
				PasteFromClipboard();
			}
			else
			{
				if (!AutomationProvider.AutomationProviderWndProc(this, ref msg))
				{
					base.WndProc(ref msg);
				}
			}
		}

		#endregion

		public override string ToString()
		{
			return Text;
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			int key = (int)keyData;

			if (key == ((int)Keys.Insert | (int)Keys.Shift) ||
				key == ((int)Keys.V | (int)Keys.Control))
			{
				PasteFromClipboard();
				return true;
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			ToggleColors();
		}

		#region IRawElementProviderSimple Members

		public object GetPatternProvider(int patternId)
		{
			if (patternId != ValuePatternIdentifiers.Pattern.Id)
			{
				return null;
			}

			return this;
		}

		public object GetPropertyValue(int propertyId)
		{
			if (propertyId == AutomationElementIdentifiers.ClassNameProperty.Id)
			{
				return GetType().Name;
			}
			if (propertyId == AutomationElementIdentifiers.ControlTypeProperty.Id)
			{
				return ControlType.DataItem.Id;
			}
			if (propertyId == AutomationElementIdentifiers.IsEnabledProperty.Id)
			{
				return Enabled;
			}
			if (propertyId == AutomationElementIdentifiers.NameProperty.Id)
			{
				return Name;
			}
			if (propertyId == AutomationElementIdentifiers.BoundingRectangleProperty.Id)
			{
				return Parent != null ? Parent.RectangleToScreen(Bounds) : Bounds;
			}
			if (propertyId == AutomationElementIdentifiers.IsContentElementProperty.Id)
			{
				return true;
			}
			if (propertyId == AutomationElementIdentifiers.IsControlElementProperty.Id)
			{
				return true;
			}
			if (propertyId == AutomationElementIdentifiers.IsValuePatternAvailableProperty.Id)
			{
				return true;
			}
			if (propertyId == AutomationElementIdentifiers.IsPasswordProperty.Id)
			{
				return true;
			}

			return null;
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public IRawElementProviderSimple HostRawElementProvider
		{
			get { return (IsHandleCreated ? AutomationInteropProvider.HostProviderFromHandle(Handle) : this); }
		}

		public ProviderOptions ProviderOptions
		{
			get { return ProviderOptions.ServerSideProvider | ProviderOptions.UseComThreading; }
		}

		#endregion IRawElementProviderSimple Members

		#region IValueProvider Members

		public bool IsReadOnly
		{
			get { return ReadOnly; }
		}

		public void SetValue(string value)
		{
			SetPassword(value);
		}

		string IValueProvider.Value
		{
			get
			{
				var text = string.Empty;
				// Control.Invoke reads Text on the thread that owns the handle, since automation
				// calls can arrive from another thread; only the mask string is returned.
				Invoke((MethodInvoker)(() => text = Text));
				return text;
			}
		}

		#endregion IValueProvider Members

		internal void Clear()
		{
			_maskBox.SetSecurePassword(null);
		}

		internal void SetDummyPassword(SecureString value)
		{
			// The real value is stored, but the visible text is overwritten with the fixed
			// placeholder, and the flag makes the next focus clear both.
			_maskBox.SetSecurePassword(value);
			base.Text = _initialPasswordMask;
			_isDummySet = true;
		}

		private void OnPasswordChanged(object sender, EventArgs e)
		{
			if (PasswordChanged != null)
			{
				PasswordChanged(sender, e);
			}
		}

		private void PasteFromClipboard()
		{
			var clipboard = Clipboard.GetText();

			_maskBox.ApplyPastedValue(clipboard);
			// The visible text is rebuilt once after the whole paste, and the caret moves to its
			// end.
			base.Text = _maskBox.BuildMaskedString();
			SelectionStart = base.Text.Length;
		}

		private void RemoveDummyPassword()
		{
			_maskBox.SetSecurePassword(null);
			base.Text = string.Empty;
			_isDummySet = false;
		}

		private void ToggleColors()
		{
			// When enabled, the control uses the skin's window colors; when disabled, it uses the
			// skin's named disabled colors.
			Skin skin = CommonSkins.GetSkin(UserLookAndFeel.Default.ActiveLookAndFeel);

			if (Enabled)
			{
				SkinColors skinColors = skin.Colors;
				ForeColor = skinColors.GetColor(CommonColors.WindowText);
				BackColor = skinColors.GetColor(CommonColors.Window);
			}
			else
			{
				ForeColor = skin.Colors["DisabledText"];
				BackColor = skin.Colors["DisabledControl"];
			}
		}

		private sealed class STPasswordMaskBox : TextBoxMaskBox
		{
			private SecureString _password;
			/// <summary>
			/// False right after IsInputChar has applied a key to the secure store;
			/// ProcessKeyMessage then swallows that key message and sets the flag back, so the real
			/// character never reaches the text box.
			/// </summary>
			private bool _shouldDisplayCurrentChar;
			/// <summary>
			/// Turned off during a paste so the visible mask is not rebuilt for each pasted
			/// character.
			/// </summary>
			private bool _shouldUpdateVisibleMask = true;

			internal const char PasswordMask = '●';

			internal STPasswordMaskBox(TextEdit ownerEdit) : base(ownerEdit)
			{
				_password = new SecureString();
			}

			#region Overrides

			internal int PasswordLength
			{
				get { return _password.Length; }
			}

			internal SecureString SecurePassword
			{
				get { return _password; }
			}

			protected override void Dispose(bool disposing)
			{
				if (disposing)
				{
					if (_password != null)
					{
						_password.Dispose();
						_password = null;
					}
				}

				base.Dispose(disposing);
			}

			protected override bool IsInputChar(char charCode)
			{
				if (!base.IsInputChar(charCode))
				{
					_shouldDisplayCurrentChar = true;
					return false;
				}

				int selectionStart = MaskBoxSelectionStart;
				int selectionLength = MaskBoxSelectionLength;
				int charKeyCode = charCode;

				// Printable characters go into the store at the caret, and Backspace is handled;
				// surrogate halves and other control characters are ignored, yet true is still
				// returned.
				if (!char.IsControl(charCode) && !char.IsHighSurrogate(charCode) && !char.IsLowSurrogate(charCode))
				{
					AddPasswordCharacter(charCode, selectionLength, selectionStart);
				}
				else if (charKeyCode == (int)Keys.Back)
				{
					HandleBackspaceKey(selectionLength, selectionStart);
				}

				return true;
			}

			protected override bool ProcessKeyMessage(ref Message m)
			{
				if (_shouldDisplayCurrentChar)
				{
					return base.ProcessKeyMessage(ref m);
				}

				_shouldDisplayCurrentChar = true;
				return true;
			}

			#endregion

			internal void ApplyPastedValue(string clipboard)
			{
				_shouldUpdateVisibleMask = false;

				// Each clipboard character, from last to first, goes through the same path as a
				// typed key; the caller rebuilds the visible text afterwards.
				for (int i = clipboard.Length - 1; i >= 0; i--)
				{
					IsInputChar(clipboard[i]);
				}

				_shouldUpdateVisibleMask = true;
			}

			internal string BuildMaskedString()
			{
				return new string(PasswordMask, _password.Length);
			}

			[SecurityCritical]
			internal void SetSecurePassword(SecureString value)
			{
				_password?.Dispose();
				// The incoming SecureString is copied, so the caller keeps ownership of it; null
				// gives an empty password.
				_password = value == null ? new SecureString() : value.Copy();
				Parent.Text = BuildMaskedString();
			}

			private void AddPasswordCharacter(char c, int replaceSectionLength, int startPosition)
			{
				// The new character replaces any selection. A selection covering the whole
				// password empties it. Otherwise the selected characters are removed at the start:
				// with four characters, start 1 and length 2, two characters are left, 'x' goes in
				// at index 1 and the caret moves to 2.
				if (replaceSectionLength > 0)
				{
					if (replaceSectionLength == _password.Length)
					{
						_password.Clear();
						MaskBoxSelectionLength = 0;
						MaskBoxSelectionStart = 0;
						Parent.Text = string.Empty;
					}
					else
					{
						for (int i = 0; i < replaceSectionLength; i++)
						{
							if (startPosition < _password.Length)
							{
								_password.RemoveAt(startPosition);
							}
						}
					}
				}

				if (startPosition == _password.Length)
				{
					_password.AppendChar(c);
				}
				else
				{
					_password.InsertAt(startPosition, c);
				}

				if (_shouldUpdateVisibleMask)
				{
					Parent.Text = BuildMaskedString();
				}

				_shouldDisplayCurrentChar = false;

				startPosition++;
				MaskBoxSelectionStart = startPosition;
			}

			private void HandleBackspaceKey(int selectionLength, int startPosition)
			{
				// With no selection, the character before the caret is removed; with the caret at
				// 3 in a four-character password, index 2 goes and the caret moves to 2. A
				// selection as long as the password empties it.
				if (selectionLength == 0 && startPosition > 0)
				{
					startPosition--;
					_password.RemoveAt(startPosition);
					Parent.Text = BuildMaskedString();
					MaskBoxSelectionStart = startPosition;
				}
				else if (selectionLength == _password.Length)
				{
					_password.Clear();
					Parent.Text = string.Empty;
					MaskBoxSelectionStart = 0;
				}
				else if (selectionLength > 0)
				{
					// Removals repeat at the same index because each one shifts the later
					// characters left.
					for (int i = 0; i < selectionLength; i++)
					{
						if (MaskBoxSelectionStart < _password.Length)
						{
							_password.RemoveAt(MaskBoxSelectionStart);
						}
					}

					Parent.Text = BuildMaskedString();
					MaskBoxSelectionLength = 0;
					MaskBoxSelectionStart = startPosition;
				}

				_shouldDisplayCurrentChar = false;
			}
		}
	}
}
