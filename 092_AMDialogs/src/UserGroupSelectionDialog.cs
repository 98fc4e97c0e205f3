/*
 * A modal DevExpress dialog that gathers one or more user or group accounts into NewAccounts,
 * either from a typed name or from a browse picker. Typed text reaches AccountText through data
 * binding; on confirm, a one-shot Validating handler trims it and adds the machine name when it
 * has no backslash, and the name is then resolved to a SID and back to a canonical name. The
 * editor's button opens a UserPicker configured from the Multiselect and Search flags, and each
 * selection becomes an Account. Each successful path runs ConvertComputerName, sets DialogResult
 * to OK and closes. Callers set flags and texts before showing the dialog, then read NewAccounts.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using CommonDialogs;
using AM.Language;
using AM.Utilities;

namespace AM.Dialogs
{
	public class UserGroupSelectionDialog : DevExpress.XtraEditors.XtraForm, INotifyPropertyChanged
	{
		/// <summary>
		/// Backing event for the explicit INotifyPropertyChanged; the binding made in the
		/// constructor listens here, so raising it pushes AccountText back into the text box.
		/// </summary>
		private event PropertyChangedEventHandler MyPropertyChanged;

		event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
		{
			add { MyPropertyChanged += value; }
			remove { MyPropertyChanged -= value; }
		}

		public string AccountLabelText
		{
			get { return lcItemAccount.Text; }
			set { lcItemAccount.Text = value; }
		}

		private string _strAccountText = "";
		/// <summary>
		/// The setter notifies the binding, so values assigned in code, such as the machine-name
		/// prefix from BasicValidation, appear in the text box; writing _strAccountText directly
		/// does not update it.
		/// </summary>
		public string AccountText
		{
			get { return _strAccountText; }
			set
			{
				_strAccountText = value;
				if (MyPropertyChanged != null)
				{
					MyPropertyChanged(this, new PropertyChangedEventArgs("AccountText"));
				}
			}
		}

		public DevExpress.XtraEditors.TextEdit AccountTextEdit
		{
			get { return textAccountName; }
		}


		private bool _bMultiselect = true;

		/// <summary>
		/// The constructor copies this initial caption onto the button, replacing the text the
		/// designer applied from resources.
		/// </summary>
		private string _strBtnConfirmText = DialogResources.AddButtonText;
		public string ConfirmButtonText
		{
			get { return _strBtnConfirmText; }
			set
			{
				_strBtnConfirmText = value;
				btnOKAddUserGroup.Text = _strBtnConfirmText;
			}
		}

		private string _strDialogCaption = "";
		public string DialogCaption
		{
			set
			{
				_strDialogCaption = value;
				Text = _strDialogCaption;
			}
		}

		public string ExampleText
		{
			set { labelExample.Text = value; }
		}

		public bool Multiselect
		{
			get { return _bMultiselect; }
			set
			{
				_bMultiselect = value;
			}
		}

		/// <summary>
		/// Filled by both the browse and confirm paths and never cleared here, so entries from an
		/// earlier use stay in the list.
		/// </summary>
		private readonly List<Account> _newAccounts = new List<Account>();
		public List<Account> NewAccounts
		{
			get { return _newAccounts; }
		}

		private bool _bSearchForBuiltInSecurityPrinciples;
		public bool SearchForBuiltInSecurityPrinciples
		{
			get { return _bSearchForBuiltInSecurityPrinciples; }
			set { _bSearchForBuiltInSecurityPrinciples = value; }
		}

		private bool _bSearchForGroups;
		public bool SearchForGroups
		{
			get { return _bSearchForGroups; }
			set
			{
				_bSearchForGroups = value;
			}
		}

		private bool _bSearchForUsers;
		public bool SearchForUsers
		{
			get { return _bSearchForUsers; }
			set
			{
				_bSearchForUsers = value;
			}
		}

		readonly LanguageSupport language = new LanguageSupport();
		public UserGroupSelectionDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			textAccountName.DataBindings.Add("Text", this, "AccountText");
			btnOKAddUserGroup.Text = _strBtnConfirmText;
		}

		/// <summary>
		/// The help item starts with Visibility Never in the designer, so the help button shows
		/// only after this is called with true.
		/// </summary>
		public void SetHelpButtonAvailable(bool value)
		{
			lcHelpButton.SetVisibility(value);
		}

		/// <summary>
		/// Returns false only when nothing is left after trimming spaces and leading backslashes.
		/// Example: " \\alice " becomes "alice", which has no backslash, so AccountText becomes
		/// "&lt;machine&gt;\alice"; "DOM\bob" stays as it is.
		/// </summary>
		private bool BasicValidation()
		{
			_strAccountText = _strAccountText.Trim();
			_strAccountText = _strAccountText.TrimStart('\\');
			if (_strAccountText.Length == 0)
			{
				return false;
			}
			else
			{
				int index = _strAccountText.IndexOf('\\');
				if (-1 == index)
				{
					// handle case of one token provided, assume is a computer account
					AccountText = Environment.MachineName + "\\" + _strAccountText;
				}
			}
			return true;
		}

		private void btnBrowse_Click(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// Any exception from the picker or the account conversion is swallowed, and the dialog
			// stays open with whatever accounts were added before it.
			try
			{
				using (var dlg = new UserPicker())
				{
					dlg.MultipleSelection = _bMultiselect;
					dlg.UsersChecked = _bSearchForUsers;
					dlg.GroupsChecked = _bSearchForGroups;
					dlg.BuiltinSecurityPrinciples = _bSearchForBuiltInSecurityPrinciples;
					dlg.LocalLookup = true;
					// Domain lookup is enabled only when the user's domain name differs from the
					// computer name, compared ignoring case.
					dlg.DomainLookup = !Environment.UserDomainName.Equals(SystemInformation.ComputerName, StringComparison.OrdinalIgnoreCase);
					// Cancelling the picker or choosing nothing leaves this dialog open.
					if ((dlg.DoModal(this) == DialogResult.OK) && (dlg.SelectedUsers.Count > 0))
					{
						foreach (CommonDialogs.User user in dlg.SelectedUsers)
						{
							var account = Account.ManufactureInstance();
							account.DisplayName = user.NTAccount.Value;
							account.SID = user.Sid.ToString();
							_newAccounts.Add(account);
						}
						ConvertComputerName();
						this.DialogResult = DialogResult.OK;
						Close();
					}
				}
			}
			catch
			{
			}
		}

		void btnCancelAddUserGroup_Click(object sender, EventArgs e)
		{
		}

		private void btnOKAddUserGroup_Click(object sender, EventArgs e)
		{
			// The handler is attached only for this click and detaches itself at the end of
			// textAccountName_Validating, so ordinary focus changes don't trigger validation.
			textAccountName.Validating += textAccountName_Validating;
			if (ValidateChildren())
			{
				btnOKAddUserGroup.DialogResult = DialogResult.OK;

				Account account = Account.ManufactureInstance();
				account.DisplayName = _strAccountText;
				account.SID = "";
				if (!string.IsNullOrEmpty(_strAccountText))
				{
					// Round-tripping name to SID to NTAccount gives DisplayName the system's form
					// of the name; if either translation throws, the typed name and an empty SID
					// are kept and the account is still added.
					try
					{
						var sid = new System.Security.Principal.NTAccount(account.DisplayName).Translate(typeof(System.Security.Principal.SecurityIdentifier)) as System.Security.Principal.SecurityIdentifier;
						account.SID = sid.ToString();
						var ntAccount = sid.Translate(typeof(System.Security.Principal.NTAccount)) as System.Security.Principal.NTAccount;
						account.DisplayName = ntAccount.ToString();
					}
					catch (Exception)
					{
					}
					_newAccounts.Add(account);
					ConvertComputerName();
				}

				this.DialogResult = DialogResult.OK;
				Close();
			}
			else
			{
				// Because this button is the AcceptButton, resetting its DialogResult to None
				// keeps a failed validation from closing the form.
				btnOKAddUserGroup.DialogResult = DialogResult.None;
			}
		}

		/// <summary>
		/// Goes over the whole list, so accounts added earlier are processed again; any name that
		/// contains the %COMPUTERNAME% placeholder after the replacement has its SID cleared.
		/// </summary>
		private void ConvertComputerName()
		{
			foreach (var account in _newAccounts)
			{
				account.DisplayName = StringConverter.ReplaceComputerName(account.DisplayName, true);
				if (account.DisplayName.Contains("%COMPUTERNAME%"))
				{
					account.SID = "";
				}
			}
		}

		private void helpButton_Click(object sender, EventArgs e)
		{
			this.OnHelpRequested(new HelpEventArgs(System.Drawing.Point.Empty));
		}

		private void SetResources()
		{
			helpButton.SetImage(DialogResources.Active_help_16);
		}

		/// <summary>
		/// Reads the text box directly rather than relying on the binding, shows a localized error
		/// and cancels when BasicValidation fails, and always unsubscribes itself.
		/// </summary>
		private void textAccountName_Validating(object sender, CancelEventArgs e)
		{
			string errorText = "";
			bool valid = true;

			_strAccountText = textAccountName.Text;
			if (!BasicValidation())
			{
				errorText = language.GetString("BadFormatAccountError");
				valid = false;
			}

			if (valid)
			{
				dxErrorProvider.SetError(textAccountName, string.Empty);
			}
			else
			{
				dxErrorProvider.SetError(textAccountName, errorText);
				e.Cancel = true;
			}

			textAccountName.Validating -= textAccountName_Validating;
		}


		private void UserGroupSelectionDialog_KeyDown(object sender, KeyEventArgs e)
		{
        }

		

		/// <summary>
		/// Detaches any leftover validation handler before the dialog shows, then sets the help
		/// button image.
		/// </summary>
		private void UserGroupSelectionDialog_Load(object sender, EventArgs e)
		{
			textAccountName.Validating -= textAccountName_Validating;
			SetResources();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserGroupSelectionDialog));
            this.btnCancelAddUserGroup = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.helpButton = new AM.Controls.HelpButton();
            this.labelExample = new DevExpress.XtraEditors.LabelControl();
            this.labelExampleTitle = new DevExpress.XtraEditors.LabelControl();
            this.btnOKAddUserGroup = new DevExpress.XtraEditors.SimpleButton();
            this.textAccountName = new DevExpress.XtraEditors.ButtonEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcItemAccount = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnAdd = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcItemExampleTitle = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcItemExample = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcHelpButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textAccountName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcItemAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcItemExampleTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcItemExample)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancelAddUserGroup
            // 
            this.btnCancelAddUserGroup.AutoWidthInLayoutControl = true;
            this.btnCancelAddUserGroup.CausesValidation = false;
            this.btnCancelAddUserGroup.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancelAddUserGroup, "btnCancelAddUserGroup");
            this.btnCancelAddUserGroup.Name = "btnCancelAddUserGroup";
            this.btnCancelAddUserGroup.StyleController = this.layoutControl1;
            this.btnCancelAddUserGroup.Click += new System.EventHandler(this.btnCancelAddUserGroup_Click);
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.helpButton);
            this.layoutControl1.Controls.Add(this.labelExample);
            this.layoutControl1.Controls.Add(this.labelExampleTitle);
            this.layoutControl1.Controls.Add(this.btnOKAddUserGroup);
            this.layoutControl1.Controls.Add(this.textAccountName);
            this.layoutControl1.Controls.Add(this.btnCancelAddUserGroup);
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.StyleController = this.layoutControl1;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // labelExample
            // 
            this.labelExample.AllowHtmlString = true;
            resources.ApplyResources(this.labelExample, "labelExample");
            this.labelExample.Name = "labelExample";
            this.labelExample.StyleController = this.layoutControl1;
            // 
            // labelExampleTitle
            // 
            this.labelExampleTitle.AllowHtmlString = true;
            this.labelExampleTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelExampleTitle.Appearance.Font")));
            this.labelExampleTitle.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelExampleTitle, "labelExampleTitle");
            this.labelExampleTitle.Name = "labelExampleTitle";
            this.labelExampleTitle.StyleController = this.layoutControl1;
            // 
            // btnOKAddUserGroup
            // 
            this.btnOKAddUserGroup.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnOKAddUserGroup, "btnOKAddUserGroup");
            this.btnOKAddUserGroup.Name = "btnOKAddUserGroup";
            this.btnOKAddUserGroup.StyleController = this.layoutControl1;
            this.btnOKAddUserGroup.Click += new System.EventHandler(this.btnOKAddUserGroup_Click);
            // 
            // textAccountName
            // 
            resources.ApplyResources(this.textAccountName, "textAccountName");
            this.textAccountName.Name = "textAccountName";
            this.textAccountName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.textAccountName.Properties.Mask.EditMask = resources.GetString("textAccountName.Properties.Mask.EditMask");
            this.textAccountName.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textAccountName.Properties.Mask.MaskType")));
            this.textAccountName.StyleController = this.layoutControl1;
            this.textAccountName.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnBrowse_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcItemAccount,
            this.lcBtnCancel,
            this.lcBtnAdd,
            this.emptySpaceItem2,
            this.lcItemExampleTitle,
            this.lcItemExample,
            this.lcHelpButton});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 4;
            this.layoutControlGroup1.Size = new System.Drawing.Size(644, 136);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcItemAccount
            // 
            this.lcItemAccount.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lcItemAccount.AppearanceItemCaption.Font")));
            this.lcItemAccount.AppearanceItemCaption.Options.UseFont = true;
            this.lcItemAccount.Control = this.textAccountName;
            this.lcItemAccount.Location = new System.Drawing.Point(0, 0);
            this.lcItemAccount.Name = "lcItemAccount";
            this.lcItemAccount.Size = new System.Drawing.Size(596, 28);
            resources.ApplyResources(this.lcItemAccount, "lcItemAccount");
            this.lcItemAccount.TextSize = new System.Drawing.Size(45, 15);
            // 
            // lcBtnCancel
            // 
            this.lcBtnCancel.Control = this.btnCancelAddUserGroup;
            this.lcBtnCancel.ControlAlignment = System.Drawing.ContentAlignment.BottomRight;
            this.lcBtnCancel.FillControlToClientArea = false;
            this.lcBtnCancel.Location = new System.Drawing.Point(545, 80);
            this.lcBtnCancel.Name = "lcBtnCancel";
            this.lcBtnCancel.Size = new System.Drawing.Size(79, 36);
            this.lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnCancel.TextVisible = false;
            this.lcBtnCancel.TrimClientAreaToControl = false;
            // 
            // lcBtnAdd
            // 
            this.lcBtnAdd.Control = this.btnOKAddUserGroup;
            this.lcBtnAdd.ControlAlignment = System.Drawing.ContentAlignment.BottomRight;
            this.lcBtnAdd.FillControlToClientArea = false;
            this.lcBtnAdd.Location = new System.Drawing.Point(466, 80);
            this.lcBtnAdd.Name = "lcBtnAdd";
            this.lcBtnAdd.Size = new System.Drawing.Size(79, 36);
            this.lcBtnAdd.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnAdd.TextVisible = false;
            this.lcBtnAdd.TrimClientAreaToControl = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 80);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(466, 36);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcItemExampleTitle
            // 
            this.lcItemExampleTitle.Control = this.labelExampleTitle;
            this.lcItemExampleTitle.Location = new System.Drawing.Point(0, 28);
            this.lcItemExampleTitle.Name = "lcItemExampleTitle";
            this.lcItemExampleTitle.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 10, 2);
            this.lcItemExampleTitle.Size = new System.Drawing.Size(624, 27);
            this.lcItemExampleTitle.TextSize = new System.Drawing.Size(0, 0);
            this.lcItemExampleTitle.TextVisible = false;
            // 
            // lcItemExample
            // 
            this.lcItemExample.Control = this.labelExample;
            this.lcItemExample.Location = new System.Drawing.Point(0, 55);
            this.lcItemExample.Name = "lcItemExample";
            this.lcItemExample.Size = new System.Drawing.Size(624, 25);
            this.lcItemExample.TextSize = new System.Drawing.Size(0, 0);
            this.lcItemExample.TextVisible = false;
            // 
            // lcHelpButton
            // 
            this.lcHelpButton.Control = this.helpButton;
            this.lcHelpButton.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            this.lcHelpButton.Location = new System.Drawing.Point(596, 0);
            this.lcHelpButton.Name = "lcHelpButton";
            this.lcHelpButton.Size = new System.Drawing.Size(28, 28);
            resources.ApplyResources(this.lcHelpButton, "lcHelpButton");
            this.lcHelpButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcHelpButton.TextVisible = false;
            this.lcHelpButton.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // dxErrorProvider
            // 
            this.dxErrorProvider.ContainerControl = this;
            // 
            // UserGroupSelectionDialog
            // 
            this.AcceptButton = this.btnOKAddUserGroup;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelAddUserGroup;
            this.Controls.Add(this.layoutControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserGroupSelectionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.UserGroupSelectionDialog_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserGroupSelectionDialog_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textAccountName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcItemAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcItemExampleTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcItemExample)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion
		
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.SimpleButton btnCancelAddUserGroup;
		private DevExpress.XtraEditors.SimpleButton btnOKAddUserGroup;
		private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider;
		private DevExpress.XtraEditors.ButtonEdit textAccountName;
		private DevExpress.XtraEditors.LabelControl labelExample;
		private DevExpress.XtraEditors.LabelControl labelExampleTitle;
		private DevExpress.XtraLayout.LayoutControl layoutControl1;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlItem lcItemAccount;
		private DevExpress.XtraLayout.LayoutControlItem lcBtnCancel;
		private DevExpress.XtraLayout.LayoutControlItem lcBtnAdd;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
		private DevExpress.XtraLayout.LayoutControlItem lcItemExampleTitle;
		private DevExpress.XtraLayout.LayoutControlItem lcItemExample;
		private AM.Controls.HelpButton helpButton;
		private DevExpress.XtraLayout.LayoutControlItem lcHelpButton;
	}
}
