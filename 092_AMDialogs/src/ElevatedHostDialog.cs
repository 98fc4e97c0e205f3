using AM.Language;
using AM.Utilities;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AM.Dialogs
{
    /// <summary>
    /// Displays the <see cref="ElevatedHostDialog"/> form and provides information about the web registration 
    /// </summary>
    public partial class ElevatedHostDialog : DevExpress.XtraEditors.XtraForm
    {
        private readonly LanguageSupport _language = new LanguageSupport();

        /// <summary>
        /// The caller's list is kept by reference, not copied, so names the caller adds later are
        /// still seen by the duplicate check.
        /// </summary>
        private readonly List<string> m_existingNames;
        private readonly bool m_Add = true;
        private string m_Name = string.Empty;
        private bool m_SimpleData = true;
        private string m_SimpleURL = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="ElevatedHostDialog"/> class.
        /// </summary>
        /// <param name="existingNames">List of existing web interface names already used</param>
        /// <param name="bAdd">true - User is asking to add a new type, false - user is asking to edit an existing type</param>
        public ElevatedHostDialog(bool bAdd, List<string> existingNames)
        {
            InitializeComponent();
            m_Add = bAdd;

            // A null list becomes an empty one so ValidateName can call Count and Exists without
            // its own null check.
            if (existingNames != null)
            {
                m_existingNames = existingNames;
            }
            else
            {
                m_existingNames = new List<string>();
            }
        }

        /// <summary>
        /// Gets or sets if the data passed to us is simple data
        /// <remarks>If we get attributes that we cannot handle, this should be set to false so this control will not display incorrect settings thru overwrite</remarks>
        /// </summary>
        public bool SimpleData
        {
            get
            {
                return m_SimpleData;
            }
            set
            {
                m_SimpleData = value;
            }
        }

        /// <summary>
        /// Gets or sets the Simple URL Validator
        /// </summary>
        public string SimpleURL
        {
            get
            {
                return m_SimpleURL;
            }
            set
            {
                m_SimpleURL = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to use a regular expression or a wildcard expression.
        /// </summary>
        /// <value>
        /// <c>false</c> if using wildcard expressions; <c>true</c> if using a regular expression.
        /// </value>
        public bool UseRegularExpression
        {
            get { return checkUseRegExpr.Checked; }
            set { checkUseRegExpr.Checked = value; }
        }

        /// <summary>
        /// Gets or sets the name that is used to reference this instance.
        /// </summary>
        public string WebInstallationName
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        private void ElevatedHostDialog_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Stop this dialog from displaying its help topic.
            e.Cancel = true;
            // Pop up a notification requesting context-sensitive help.
            OnHelpRequested(new HelpEventArgs(Point.Empty));
        }

        private void ElevatedHostDialog_Load(object sender, EventArgs e)
        {
            // In add mode the OK button is relabelled; in edit mode it keeps the designer's
            // caption.
            if (m_Add)
            {
                var feature = AM.Language.Phrase.FeatureNameElevatedHostSingle;
                Text = AM.Language.Phrase.AddNewWebInstallationCaption(feature);
                elevatedHostOKButton.Text = DialogResources.AddButtonText;
            }
            else
            {
                var feature = AM.Language.Phrase.FeatureNameElevatedHostSingle;
                Text = AM.Language.Phrase.EditWebInstallationCaption(feature);
            }

            // Refresh the display.

            RefreshDisplay();
        }

        /// <summary>
        /// disable or enable the URL control and label as requested.
        /// </summary>
        /// <param name="bEnable">new state requested.</param>
        private void EnableSimpleSettings(bool bEnable)
        {
            textEditSimpleURL.Enabled = bEnable;
            labelSimpleURL.Enabled = bEnable;
        }

        /// <summary>
        /// Gathers the data.
        /// </summary>
        private void GatherData()
        {
            // Both values are trimmed before validation, so " web" is judged the same as "web" and
            // spaces alone count as empty.
            Name = textEditName.Text;
            Name = Name.Trim();
            SimpleURL = textEditSimpleURL.Text;
            SimpleURL = SimpleURL.Trim();
        }

        /// <summary>
        /// Refreshes the display.
        /// </summary>
        private void RefreshDisplay()
        {
            // Empty values never overwrite what is already in the text boxes.
            if (!string.IsNullOrEmpty(Name))
            {
                textEditName.Text = Name;
            }

            if (!string.IsNullOrEmpty(SimpleURL))
            {
                textEditSimpleURL.Text = SimpleURL;
            }
        }

        private void UseRegExpr_CheckedChanged(object sender, EventArgs e)
        {
            if (UsingRegularExpressionString())
            {
                // Turning regular expressions on while text is present clears any earlier URL
                // error; the pattern itself is only checked when OK is pressed.
                dxErrorProvider.SetError(textEditSimpleURL, string.Empty);
            }
        }

        /// <summary>
        /// Determines whether the dialog is configured for a regular expression string.
        /// </summary>
        /// <returns>
        /// <c>true</c> when regular expression checkbox is checked and an expression string is provided; otherwise, <c>false</c>.
        /// </returns>
        private bool UsingRegularExpressionString()
        {
            // Whitespace-only text counts as no expression, so it takes the wildcard path and is
            // reported there as an empty URL.
            if (UseRegularExpression && !string.IsNullOrWhiteSpace(textEditSimpleURL.Text))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// verify that the data is in the correct format.
        /// </summary>
        /// <returns>true if data is valid, false otherwise</returns>
        private bool ValidateData()
        {
            // all must be successful at the end for valid.
            var valid = true;
            var errorMessage = string.Empty;

            // Both checks always run, so each box's error is set or cleared on every OK, not just
            // the first failing one.
            if (!ValidateName(out errorMessage))
            {
                valid = false;
            }

            // display the error message even if it is empty.
            dxErrorProvider.SetError(textEditName, errorMessage);

            if (!ValidateSimpleURL(out errorMessage))
            {
                valid = false;
            }

            // display the error message even if it is empty.
            dxErrorProvider.SetError(textEditSimpleURL, errorMessage);

            return valid;
        }

        /// <summary>
        /// validates the name.
        /// </summary>
        /// <param name="errorMessage">output error message.</param>
        /// <returns> true if valid, false otherwise</returns>
        private bool ValidateName(out string errorMessage)
        {
            // Names compare case-insensitively in the current culture, so "Web" clashes with an
            // existing "web".
            var result = true;
            errorMessage = string.Empty;

            // first check if the name field is empty.
            if (string.IsNullOrEmpty(Name))
            {
                errorMessage = _language.GetString("WebInstallationErrorNameEmpty");
                result = false;
            }
            else if (m_existingNames.Count > 0 && m_existingNames.Exists(s => s.ToLower(System.Globalization.CultureInfo.CurrentCulture).Equals(Name.ToLower(System.Globalization.CultureInfo.CurrentCulture))))
            {
                // Now we search for duplicates.
                result = false;
                errorMessage = _language.GetString("WebInstallationErrorNameAlreadyExists");
            }

            return result;
        }

        /// <summary>
        /// validates the simple URL
        /// </summary>
        /// <param name="errorMessage">output error message.</param>
        /// <returns> true if valid, false otherwise</returns>
        private bool ValidateSimpleURL(out string errorMessage)
        {
            var result = true;
            errorMessage = string.Empty;

            // This decision reads the text box, while the checks below use the trimmed SimpleURL.
            if (!UsingRegularExpressionString())
            {
                // Backslashes become forward slashes and SimpleURL keeps that form; a lone * is
                // accepted as match-all without parsing.
                if (string.IsNullOrEmpty(SimpleURL))
                {
                    result = false;
                    errorMessage = _language.GetString("WebInstallationErrorEmptyURL");
                }
                else
                {
                    // change any back slashes to forward.
                    SimpleURL = SimpleURL.Replace('\\', '/');

                    // also allow the wildcard of *;
                    if (!string.Equals(SimpleURL, "*"))
                    {
                        // Any exception from parsing or checking the address is reported as an
                        // invalid URL instead of leaving the click handler.
                        try
                        {
                            // trim off any protocol scheme.
                            HostNameAddressValidator.TrimProtocolScheme(SimpleURL, out var newAddressStr);

                            // The port part is discarded; only host and path are checked.
                            HostNameAddressValidator.SplitAddress(newAddressStr, out var host, out _, out var path);

                            // A path is checked only when present, so a bare host is enough.
                            var hostNameValid = HostNameAddressValidator.IsValidAddress(host);
                            if (!hostNameValid)
                            {
                                result = false;
                                errorMessage = _language.GetString("WebInstallationErrorInvalidURL");
                            }
                            else if (!string.IsNullOrEmpty(path) && !NetworkConnectionResourceValidator.IsValidPath(path))
                            {
                                result = false;
                                errorMessage = _language.GetString("WebInstallationErrorInvalidURL");
                            }
                        }
                        catch (Exception)
                        {
                            result = false;
                            errorMessage = _language.GetString("WebInstallationErrorInvalidURL");
                        }
                    }
                }
            }
            else
            {
                // The pattern is checked with IgnoreCase and Multiline, and the validator's own
                // message is shown as the error.
                if (!RegularExpressionInterop.ValidateRegularExpressionString(SimpleURL, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Multiline, out var message))
                {
                    errorMessage = message;
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// User pressing the OK button.
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Event Parameter</param>
        private void webInstallationOKButton_Click(object sender, EventArgs e)
        {
            // Trim first, write the trimmed values back to the boxes, then validate.
            GatherData();

            RefreshDisplay();
            if (ValidateData())
            {
                // Setting DialogResult closes the modal dialog; on failure it stays open with the
                // errors shown.
                DialogResult = DialogResult.OK;
            }
        }
    }
}
