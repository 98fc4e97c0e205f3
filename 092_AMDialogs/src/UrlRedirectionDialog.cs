/*
 * A dialog that edits one URL redirection rule held in Settings: the URL path, whether to redirect
 * or allow it, whether to redirect to the default page or to a custom page picked from UrlList, a
 * description, and a regular-expression flag. Both Settings and UrlList must be assigned before
 * the form is shown, because OnLoad uses them. OnLoad binds the controls to Settings, and several
 * handlers write into Settings as the user makes changes. OKButton_Click copies every control into
 * Settings through GetData and then validates the path as either a plain address or a pattern. It
 * sets DialogResult.OK only when all checks pass, and shows each failure on dxErrorProvider.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using AM.Language;
using DevExpress.XtraEditors;

namespace AM.Dialogs
{
	public partial class UrlRedirectionDialog : XtraForm
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="isEdit"></param>
		public UrlRedirectionDialog(bool isEdit)
		{
			InitializeComponent();
			_isEdit = isEdit;
		}

		/// <summary>
		/// Custom: get/set url redirection policy data
		/// </summary>
		public URLRedirectionItem Settings { get; set; }

		/// <summary>
        /// list of all the url names to be used as redirect urls.
		/// </summary>
		public HashSet<string> UrlList { get; set; }

		#region Overrides
		/// <summary>
		/// Overrides default OnLoad method to add data bindings.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			// base.OnLoad raises Load first, so AddURLDlg_Load has already filled urlActionCombo
			// with its two items before the SelectedIndex binding below is added.
			base.OnLoad(e);

			urlActionCombo.DataBindings.Add("SelectedIndex", Settings, "Action");

			// Both radios share RadioGroupIndex 0, so checking one unchecks the other, and each
			// CheckedChanged handler copies the state into Settings.RedirectToCustomUrl.
			if (Settings.RedirectToCustomUrl == true)
			{
				customURLCheckRadio.Checked = true;
			}
			else
			{
				defaultURLCheckRadio.Checked = true;
			}

            // This HashSet has all the possible urls from the current list.
			foreach (var item in UrlList)
			{
				// Because UrlList is a HashSet, each redirect page name is added to the drop-down
				// only once.
				comboBoxRedirectedPage.Properties.Items.Add(item);
			}

			// The combo's Enabled follows RedirectToCustomUrl through this binding, but
			// EnableRedirectionOptions also sets Enabled directly.
			comboBoxRedirectedPage.DataBindings.Add("Enabled", Settings, "RedirectToCustomUrl");

			// In add mode the text boxes stay empty so their null-value prompts show; a custom URL
			// is restored only if one was chosen.
			if (_isEdit)
			{
				urlEdit.Text = Settings.Path;
				descriptionEdit.Text = Settings.Description;

				if (Settings.RedirectToCustomUrl == true)
				{
					comboBoxRedirectedPage.Text = Settings.CustomRedirectionUrl;
				}
			}

			checkUseRegExpr.DataBindings.Add("Checked", Settings, "UseRegularExpression");

			// This runs after the Load handler, so in edit mode its title replaces the one
			// AddURLDlg_Load set.
			SetDialogText();
			EnableRedirectionOptions(Settings.Action == URLRedirectionAction.Redirect);
		}
		#endregion //Overrides
		#region Methods
		private void AddURLDlg_Load(object sender, EventArgs e)
		{
			// The title is changed only when Settings already has a path; an empty or null path
			// keeps the resource title.
			string url = Settings.Path;

			if (!string.IsNullOrEmpty(url))
			{
				string msg = Phrase.EditURLTitleText(url);
				Text = msg;
			}

			SetResources();
		}

		private void customURLCheckRadio_CheckedChanged(object sender, EventArgs e)
		{
			RedirectToCustomUrlChanged();
		}

		private void defaultURLCheckRadio_CheckedChanged(object sender, EventArgs e)
		{
			RedirectToCustomUrlChanged();
		}

		private void EnableRedirectionOptions(bool enabled)
		{
			labelRedirectedPage.Enabled = enabled;
			defaultURLCheckRadio.Enabled = enabled;
			customURLCheckRadio.Enabled = enabled;

			// The combo is enabled only for a Redirect action with the custom radio checked; for
			// Allow it is always disabled.
			comboBoxRedirectedPage.Enabled = customURLCheckRadio.Checked ? enabled : false;
		}

		/// <summary>
		/// GetData from all the input controls.
		/// </summary>
		private void GetData()
		{
			// Every value is trimmed. CustomRedirectionUrl is left untouched while the default
			// page is chosen, so an earlier custom URL survives in Settings.
			Settings.Path = urlEdit.Text;
			Settings.Path = Settings.Path.Trim();
			Settings.UseRegularExpression = checkUseRegExpr.Checked;

			Settings.RedirectToCustomUrl = customURLCheckRadio.Checked;
			if (Settings.RedirectToCustomUrl == true)
			{
				Settings.CustomRedirectionUrl = comboBoxRedirectedPage.Text;
				Settings.CustomRedirectionUrl = Settings.CustomRedirectionUrl.Trim();
			}

			Settings.Description = descriptionEdit.Text;
			Settings.Description = Settings.Description.Trim();
		}

		private void helpButton_Click(object sender, EventArgs e)
		{
			OnHelpRequested(new HelpEventArgs(Point.Empty));
		}

		private void OKButton_Click(object sender, EventArgs e)
		{
			GetData();

			// Pattern checking applies only when the flag is set and the box is not blank; a blank
			// box falls through to ValidateSimpleURL, which reports an empty URL.
			if (UsingRegularExpressionString() == false)
			{
				Phrase errorMessage;
				if (ValidateSimpleURL(out errorMessage) == false)
				{
					dxErrorProvider.SetError(urlEdit, errorMessage);
					return;
				}
			}
			else
			{
				string errorMessage;
				if (Utilities.RegularExpressionInterop.ValidateRegularExpressionString(Settings.Path,
					32, out errorMessage) == false)
				{
					dxErrorProvider.SetError(urlEdit, errorMessage);
					return;
				}
			}

			// Any failure below only sets an error and leaves DialogResult unset, so the dialog
			// stays open. For example, path "a.com" with custom page "A.COM" is rejected as the
			// same page, because the comparison ignores case.
			if (Settings.Action == URLRedirectionAction.Redirect && Settings.RedirectToCustomUrl == true)
			{
				if (string.IsNullOrEmpty(Settings.CustomRedirectionUrl))
				{
					dxErrorProvider.SetError(comboBoxRedirectedPage, _language.GetString("CustomPageEmptyString"));
				}
				else if (string.Equals(Settings.CustomRedirectionUrl, Settings.Path, StringComparison.OrdinalIgnoreCase))
				{
					dxErrorProvider.SetError(comboBoxRedirectedPage, _language.GetString("CustomPageMustBeDifferent"));
				}
                else if (!Uri.TryCreate(Settings.CustomRedirectionUrl, UriKind.RelativeOrAbsolute, out _))
                {
                    dxErrorProvider.SetError(comboBoxRedirectedPage, _language.GetString("CustomPageInvalidURLString"));
                }
				else
				{
					dxErrorProvider.ClearErrors();
					DialogResult = DialogResult.OK;
				}
			}
			else
			{
				dxErrorProvider.ClearErrors();
				DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// set this to redirect to custom URL
		/// </summary>
		private void RedirectToCustomUrlChanged()
		{
			Settings.RedirectToCustomUrl = customURLCheckRadio.Checked;
		}

		/// <summary>
        /// Sets new text for the dialog title and button
		/// </summary>
		private void SetDialogText()
		{
			if (_isEdit)
			{
				Text = string.Format(CultureInfo.CurrentCulture, DialogResources.UrlRedirectionDialogEditModeTitle, Settings.Path);
				OKButton.Text = DialogResources.OKButtonText;
			}
		}

		private void SetResources()
		{
			urlActionCombo.Properties.Items.Clear();
			urlActionCombo.Properties.Items.Add(DialogResources.Redirect);
			urlActionCombo.Properties.Items.Add(DialogResources.Allow);
			helpButton.SetImage(DialogResources.Active_help_16);
		}

		private void urlActionCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 0 maps to Redirect; any other index, including -1 for no selection, maps to
			// Allow.
			Settings.Action = urlActionCombo.SelectedIndex == 0 ? URLRedirectionAction.Redirect : URLRedirectionAction.Allow;
			EnableRedirectionOptions(Settings.Action == URLRedirectionAction.Redirect);
		}

		private void urlEdit_Validating(object sender, CancelEventArgs e)
		{
			// Focus can always leave the URL box; checking happens only in OKButton_Click.
			e.Cancel = false;
		}

		private void UseRegExpr_CheckedChanged(object sender, EventArgs e)
		{
			// Toggling the flag writes all fields into Settings at once; in pattern mode any
			// earlier URL error is cleared.
			GetData();
			if (UsingRegularExpressionString())
			{
				dxErrorProvider.SetError(urlEdit, string.Empty);
			}
		}

        /// <summary>
        /// Validates if the url is a regular expression.
        /// </summary>
        /// <returns>True or false.</returns>
		private bool UsingRegularExpressionString()
        {
            if (Settings.UseRegularExpression == true
                && !string.IsNullOrWhiteSpace(urlEdit.Text))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Validate Simple URL
		/// </summary>
		/// <param name="errorMessage">Outputs error message of type Phrase</param>
		/// <returns>True if no error, false if error found</returns>
		private bool ValidateSimpleURL(out Phrase errorMessage)
		{
			bool success = true;
			errorMessage = Phrase.Empty;

			GetData();
			string theURL = Settings.Path;
			if (string.IsNullOrEmpty(theURL))
			{
				success = false;
				errorMessage = Phrase.WebInstallationErrorEmptyURL;
			}
			else if (string.Compare(theURL, "*", StringComparison.Ordinal) != 0)
			{
				string hostNameOrRegExpr;
				// After the scheme is removed, the address is split into host, port and resource
				// path. The host must be valid, and the path is checked only when present; the
				// port is not checked here.
				HostNameAddressValidator.TrimProtocolScheme(theURL, out hostNameOrRegExpr);

				string hostName, port, resourcePath;
				HostNameAddressValidator.SplitAddress(hostNameOrRegExpr, out hostName, out port, out resourcePath);

				if (HostNameAddressValidator.IsValidAddress(hostName) == false)
				{
					success = false;
					errorMessage = Phrase.WebInstallationErrorInvalidURL;
				}
				else if (!string.IsNullOrEmpty(resourcePath))
				{
					if (NetworkConnectionResourceValidator.IsValidPath(resourcePath) == false)
					{
						success = false;
						errorMessage = Phrase.WebInstallationErrorInvalidURL;
					}
				}
			}
			return success;
		}
		#endregion // Methods

		// The fields.
		private readonly LanguageSupport _language = new LanguageSupport();
		/// <summary>
		/// Chosen at construction; it switches the title, the OK text and the pre-filling of fields
		/// in OnLoad.
		/// </summary>
		private readonly bool _isEdit;
	}
}
