using AM.Controls;
using AM.Language;
using AM.Utilities;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using ICSharpCode.TextEditor.Document;
using Microsoft.Win32;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using PSToken = System.Management.Automation.PSToken;
using PSParser = System.Management.Automation.PSParser;
using PSParseError = System.Management.Automation.PSParseError;

namespace AM.Dialogs {
    public partial class EdcalmeRioDlg : DevExpress.XtraEditors.XtraForm {
        #region Constructor

        public EdcalmeRioDlg(bool initiallyShowScript) {
            InitializeComponent();
            m_initiallyShowScript = initiallyShowScript;
            // Checked once per dialog instance, so installing PowerShell while the dialog is open
            // has no effect until it is reopened.
            m_psHostInstalled = IsPowershell20PlusInstalled();
            HelpRequested += EditSctiptDlg_OnHelpRequested;
        }

        #endregion


        #region Public Properties & Methods

        // ******************************************************************
        /// <summary>
        /// Gets or sets the scripted rule.
        /// </summary>
        /// <value>The scripted rule.</value>
        public ScriptedRule ScriptData {
            // The caller must set this before the form loads, since Load reads Name, Script,
            // ScriptType and Context from it without null checks.
            get { return m_ScriptedRule; }
            set { m_ScriptedRule = value; }
        }

        #endregion

        #region Private Methods

        // ******************************************************************
        /// <summary>
        /// Handles the Click event of the bnClear control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void bnClear_Click(object sender, EventArgs e) {
            ClearControls();
        }

        // ******************************************************************
        /// <summary>
        /// Handles the Click event of the bnExport control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void bnExport_Click(object sender, EventArgs e) {
            // Show SaveFile dialog box:
            if (m_ScriptedRule.ScriptType == ScriptingLanguage.VBScript) {
                // The filter follows the current script type, so an export defaults to the
                // matching extension.
                exportScriptDialog.Filter = DialogResources.VBScriptFileSelectionFilter;
            }
            else {
                exportScriptDialog.Filter = DialogResources.PowerShellFileSelectionFilter;
            }
            DialogResult result = exportScriptDialog.ShowDialog(this);
            if (result == DialogResult.OK) {
                // Write script to file.
                richScript.Encoding = System.Text.Encoding.BigEndianUnicode;
                richScript.SaveFile(exportScriptDialog.FileName);
            }
        }


        // ******************************************************************
        /// <summary>
        /// Handles the Click event of the bnImport control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void bnImport_Click(object sender, EventArgs e) {
            // Show warning if there is already some script

            // Store the current script in the server object
            m_ScriptedRule.Script = richScript.Text;

            // Determine if there is something worth saving
            bool bTrySave = false;
            // FilterIndex 1 is VBScript and 2 is PowerShell. This relies on the order of entries
            // in ScriptFileSelectionFilter.
            int nFilterIndex = 1;
            if (m_ScriptedRule.ScriptType == ScriptingLanguage.PowerShell) {
                nFilterIndex = 2;
                // An unchanged default script, compared ordinally, is not treated as worth saving,
                // so no overwrite prompt appears.
                if (!m_ScriptedRule.Script.Equals(Phrase.PowerShellDefaultScript, StringComparison.Ordinal))
                    bTrySave = true;
            }
            else {
                if (!m_ScriptedRule.Script.Equals(Phrase.VBScriptDefaultScript, StringComparison.Ordinal))
                    bTrySave = true;
            }

            // Handle overwrite warning if needed
            if (m_ScriptedRule.Script.Length > 0 &
            bTrySave &&
                DialogResult.OK != XtraMessageBox.Show(
                    this,
                    DialogResources.OverwriteScriptText,
                    DialogResources.OverwriteScriptCaption,
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Warning)) {
                // Cancelling the prompt leaves the script, which was already copied into
                // m_ScriptedRule, unchanged.
                return;
            }

            // Show OpenFile dialog box:
            importScriptDialog.Filter = DialogResources.ScriptFileSelectionFilter;
            // Clears the designer's placeholder file name before the dialog opens.
            importScriptDialog.FileName = "";
            importScriptDialog.FilterIndex = nFilterIndex;
            DialogResult result = importScriptDialog.ShowDialog(this);
            if (result == DialogResult.OK) {
                // Clears the editor and combo before loading, so functions from the old script do
                // not linger.
                ClearControls();
                // Load the new script
                richScript.LoadFile(importScriptDialog.FileName);
                // Copied again after the load so the rule holds the imported text even before
                // TextChanged processing.
                m_ScriptedRule.Script = richScript.Text;
                string strFileExtension = Path.GetExtension(importScriptDialog.FileName);
                // The extension decides the type over the user's filter choice. The match is
                // case-sensitive, so ".PS1" falls back to the chosen filter.
                if (strFileExtension == ".ps1") {
                    importScriptDialog.FilterIndex = 2;
                }
                else if (strFileExtension == ".vbs") {
                    importScriptDialog.FilterIndex = 1;
                }

                // Set script type
                if (importScriptDialog.FilterIndex == 2) {
                    m_ScriptedRule.ScriptType = ScriptingLanguage.PowerShell;
                }
                else {
                    m_ScriptedRule.ScriptType = ScriptingLanguage.VBScript;
                }
                SetScriptType(m_ScriptedRule.ScriptType);
                // SetScriptType has already run, so the SelectedIndexChanged guard sees matching
                // values and returns at once.
                imageComboScriptType.SelectedIndex = (int)m_ScriptedRule.ScriptType;
            }
        }

        // ******************************************************************
        /// <summary>
        /// Handles the Click event of the bnOK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void bnOK_Click(object sender, EventArgs e) {
            // Write the data to the scriptServerData object
            m_ScriptedRule.Script = richScript.Text.Trim();
            // Writes the trimmed text back so the editor shows what is being validated. This
            // raises TextChanged, which stores the same text again.
            richScript.Text = m_ScriptedRule.Script;

            // The script is parsed only after the basic data checks pass, so at most one error is
            // reported at a time.
            if (ValidateData()) {
                // DialogResult is set only on success. On failure the dialog stays open.
                if (ValidateScript())
                    DialogResult = DialogResult.OK;
            }
        }

        // ******************************************************************
        /// <summary>
        /// Handles the CheckedChanged event of the checkEditShowLineNumbers control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void checkEditShowLineNumbers_CheckedChanged(object sender, EventArgs e) {
            if (checkEditShowLineNumbers.Checked) {
                richScript.ShowLineNumbers = true;
            }
            else {
                richScript.ShowLineNumbers = false;
            }
        }

        // ******************************************************************
        /// <summary>
        /// Clears the controls.
        /// </summary>
        private void ClearControls() {
            // Clear Text Field
            richScript.ActiveTextAreaControl.TextArea.ClipboardHandler.SelectAll(null, null);
            richScript.ActiveTextAreaControl.TextArea.ClipboardHandler.Delete(null, null);

            // Clear entry function combo
            comboStartFunction.Properties.Items.Clear();
        }

        // ******************************************************************
        /// <summary>
        /// Handles the Load event of the EdcalmeRioDlg control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void EdcalmeRioDlg_Load(object sender, EventArgs e) {
            // While this flag is set, scriptExRadio_CheckedChanged shows no warning when Load sets
            // the context radios.
            m_bLoadingDlg = true;
            SetResources();

            // ScriptDlg caption
            if (m_ScriptedRule.Name.Length > 0)
                Text = m_ScriptedRule.Name;

            // Add syntax highlighting to richScript
            string syntaxPath = Path.Combine(Application.StartupPath, "SyntaxHighlighter");
            // Highlighting files are registered only when the folder exists. Without them,
            // SetHighlighting has no custom modes to find.
            if (Directory.Exists(syntaxPath)) {
                FileSyntaxModeProvider fsmProvider = new FileSyntaxModeProvider(syntaxPath);
                HighlightingManager.Manager.AddSyntaxModeFileProvider(fsmProvider);
            }
            // Load script
            richScript.Text = m_ScriptedRule.Script;
            SetScriptType(m_ScriptedRule.ScriptType);

            // Load the script type drop-down.
            DevExpress.XtraEditors.Controls.ImageComboBoxItemCollection imageComboBoxItems = this.imageComboScriptType.Properties.Items;
            imageComboBoxItems.BeginUpdate();
            // The order of these items sets the index-to-enum mapping that every SelectedIndex
            // cast in this class relies on.
            imageComboBoxItems.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Phrase.VBScriptText, ScriptingLanguage.VBScript));
            imageComboBoxItems.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Phrase.PowerShellText, ScriptingLanguage.PowerShell));
            imageComboBoxItems.EndUpdate();
            // Set after the items exist. Setting it earlier would point at an empty list.
            imageComboScriptType.SelectedIndex = (int)m_ScriptedRule.ScriptType;
            
            // UI data bindings.
            comboStartFunction.DataBindings.Add("Text", m_ScriptedRule, "EntryFunction");
            chkWaitForLogon.DataBindings.Add("Checked", m_ScriptedRule, "WaitForLogin");
            spinTimeout.DataBindings.Add("Value", m_ScriptedRule, "Timeout");

            // Script context radio
            switch (m_ScriptedRule.Context) {
                case ExecutionContext.PerSessionAsUser:
                    cbSessionLoggedOn.Checked = true;
                    break;

                case ExecutionContext.PerSessionAsSystem:
                    cbSessionSystem.Checked = true;
                    break;

                case ExecutionContext.PerComputerAsSystem:
                    cbComputerSystem.Checked = true;
                    break;

                default:
                    // This fires for a Context value outside the three known ones. No radio is
                    // checked in that case.
                    Trace.Assert(false, "scriptedRule.Context index was out of range of ExecutionContext enum. Dev error?");
                    break;
            }

            // The ComputerSystem context makes the wait-for-logon option unavailable. The same
            // rule is applied on each radio click.
            if (m_ScriptedRule.Context == ExecutionContext.PerComputerAsSystem)
                EnableWaitForLogon(false);
            else
                EnableWaitForLogon(true);

            // Select tab based on initial visibility state
            if (m_initiallyShowScript)
                tabScriptAndOptions.SelectedTabPageIndex = 0;
            else
                tabScriptAndOptions.SelectedTabPageIndex = 1;
            // Cleared only after every control is filled, so later user clicks can raise the
            // warning again.
            m_bLoadingDlg = false;
        }

        // ******************************************************************
        /// <summary>
        /// Enables the wait for logon.
        /// </summary>
        /// <param name="bEnable">if set to <c>true</c> [b enable].</param>
        private void EnableWaitForLogon(bool bEnable) {
            chkWaitForLogon.Enabled = bEnable;
        }

        // ******************************************************************
        /// <summary>
        /// Handles the Click event of the helpButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void helpButton_Click(object sender, EventArgs e) {
            // Routes the button through HelpRequested, so the button and F1 share one handler.
            OnHelpRequested(
                new HelpEventArgs(Point.Empty));
        }

        private void EditSctiptDlg_OnHelpRequested(object sender, 
            HelpEventArgs hlpevent) {
            HelpController.ShowHelp(625);
            // Marked handled so the event is not passed on to parent controls.
            hlpevent.Handled = true;
        }
        // ******************************************************************
        /// <summary>
        /// Handles the SelectedIndexChanged event of the imageComboScriptType control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void imageComboScriptType_SelectedIndexChanged(object sender, EventArgs e) {
            // This guard skips the update when Load or import has already set
            // m_ScriptedRule.ScriptType and only the combo index is catching up. Without it,
            // SetScriptType would run a second time.
            if (imageComboScriptType.SelectedIndex != (int)m_ScriptedRule.ScriptType) {
                // The cast assumes the item order matches ScriptingLanguage: VBScript first, then
                // PowerShell, as added in Load.
                m_ScriptedRule.ScriptType = (ScriptingLanguage)imageComboScriptType.SelectedIndex;
                SetScriptType(m_ScriptedRule.ScriptType);
            }
        }

        // ******************************************************************
        /// <summary>
        /// Determines whether PowerShell 2.0 or later is installed by consulting the registry.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if PowerShell 2.0 or later is installed; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsPowershell20PlusInstalled() {
            bool bPowershellInstalled = false;
            // A missing key means no PowerShell 2.0+ was found, so the result is false.
            RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\PowerShell\1\PowerShellEngine");
            if (registryKey != null) {
                // Get the value
                string strPowershellVersion = (string)registryKey.GetValue(@"PowerShellVersion");
                if (strPowershellVersion != null) {
                    double dblPowershellVersion;

                    // Some language environments may cause the conversion to fail
                    // so we try it in two different ways
                    try {
                        NumberFormatInfo invariantProvider = NumberFormatInfo.InvariantInfo;
                        // The invariant culture parses "2.0" as 2.0 even where the decimal
                        // separator is a comma. For example, "5.1" gives 5.1, which is at least
                        // 2.0, so the result is true.
                        dblPowershellVersion = Convert.ToDouble(strPowershellVersion, invariantProvider);
                    }
                    catch (FormatException) {
                        // Try converting with culture-specific provider
                        NumberFormatInfo provider = CultureInfo.CurrentCulture.NumberFormat;
                        try {
                            // Falls back to the current culture. If both parses fail, the version
                            // counts as 0, meaning not installed.
                            dblPowershellVersion = Convert.ToDouble(strPowershellVersion, provider);
                        }
                        catch (Exception) {
                            // Set version to zero
                            dblPowershellVersion = 0;
                        }
                    }

                    if (dblPowershellVersion >= 2.0) {
                        bPowershellInstalled = true;
                    }
                }
                // Closed only on the path where the key opened.
                registryKey.Close();
            }
            return bPowershellInstalled;
        }

        // ******************************************************************
        /// <summary>
        /// Loads the start functions.
        /// </summary>
        private void LoadStartFunctions() {
            LoadStartFunctions(comboStartFunction.Text);
        }

        // ******************************************************************
        /// <summary>
        /// Loads the start functions.
        /// </summary>
        /// <param name="strCurrentStartFunction">The STR current start function.</param>
        private void LoadStartFunctions([SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")] string strCurrentStartFunction) {
            // Clear the combo-box since this method may be called
            // when the scriptedRule.Script was changed.
            comboStartFunction.Properties.Items.Clear();
            // There are no functions in an empty script so do nothing
            if (m_ScriptedRule.Script.Length == 0)
                return;

            try {
                string[] functionArray;
                // Captures the name between "Function" and "(", ignoring case. For example,
                // "function Main(" yields "Main". "Function Main (" has a space before the
                // parenthesis and yields nothing. A name that appears twice is added twice.
                functionArray = Regex.Matches(m_ScriptedRule.Script, @"Function[\t ]+(\S+)\(", RegexOptions.IgnoreCase).Cast<Match>().Select(x => x.Groups[1].Value).ToArray();

                // An empty requested name falls back to whatever the combo shows now.
                if (strCurrentStartFunction.Length == 0) {
                    strCurrentStartFunction = comboStartFunction.Text;
                }

                int nCurrFunctionIndex = 0;
                string strCurrentFunction = "";
                foreach (string strFunction in functionArray) {
                    int nFunctionIndex = comboStartFunction.Properties.Items.Add(strFunction);
                    // The first function found becomes the default when no name matches the
                    // requested one.
                    if (nFunctionIndex == 0) {
                        strCurrentFunction = strFunction;
                    }
                    // The name match ignores case, so "main" selects "Main".
                    if (strCurrentStartFunction.Equals(strFunction, StringComparison.OrdinalIgnoreCase)) {
                        nCurrFunctionIndex = nFunctionIndex;
                        strCurrentFunction = strFunction;
                    }
                }

                // Set the index and the default entry function
                if (functionArray.Length > 0) {
                    comboStartFunction.SelectedIndex = nCurrFunctionIndex;
                    m_ScriptedRule.EntryFunction = strCurrentFunction;
                }
            }
            catch (SystemException e) {
                // Only SystemException is caught here, and it is written to the debug output. The
                // combo may then be left partly filled.
                Debug.WriteLine(e.ToString());
            }
        }

        // ******************************************************************
        /// <summary>
        /// Handles the TextChanged event of the richScript control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void richScript_TextChanged(object sender, EventArgs e) {
            // Store the script in the server agent
            m_ScriptedRule.Script = richScript.Text;
            // Only VBScript needs the function list refreshed on each edit.
            if (m_ScriptedRule.ScriptType == ScriptingLanguage.VBScript) {
                // Passing the saved EntryFunction keeps the user's choice selected while the list
                // is rebuilt.
                LoadStartFunctions(m_ScriptedRule.EntryFunction);
            }
        }

        // ******************************************************************
        /// <summary>
        /// Handles the CheckedChanged event of the scriptExRadio control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void scriptExRadio_CheckedChanged(object sender, EventArgs e) {
            // Enable and disable the wait for logon constrol
            // based on which radio button is selected
            // not valid for computer system context
            CheckEdit scriptControl = sender as CheckEdit;
            // The Tag strings "0", "1" and "2" set in the designer are parsed as ExecutionContext
            // values, so they must stay in step with that enum's numbering.
            if (Convert.ToInt32(scriptControl.Tag, CultureInfo.InvariantCulture) == (int)ExecutionContext.PerComputerAsSystem) {
                EnableWaitForLogon(false);
            }
            else {
                EnableWaitForLogon(true);
            }

            // Warns only when the user moves away from SessionLoggedOn after loading is over. The
            // m_bLoadingDlg check keeps the radio setup in Load from raising the warning.
            if (Convert.ToInt32(scriptControl.Tag, CultureInfo.InvariantCulture) != (int)ExecutionContext.PerSessionAsUser &&
                m_ScriptedRule.Context == ExecutionContext.PerSessionAsUser &&
                !m_bLoadingDlg) {
                XtraMessageBox.Show(
                    this,
                    DialogResources.RunAsSystemScriptWarning,
                    DialogResources.RunAsSystemScriptCaption,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                // Re-checks the clicked radio after the message box, so the new selection still
                // applies once the user has been warned.
                scriptControl.Checked = true;
            }

            // Store selection in the object
            m_ScriptedRule.Context = (ExecutionContext)Convert.ToInt32(scriptControl.Tag, CultureInfo.InvariantCulture);
        }

        // ******************************************************************
        /// <summary>
        /// Sets the controls' resources.
        /// </summary>
        private void SetResources() {
            // Set images
            helpButton.SetImage(DialogResources.Active_help_16);
        }

        // ******************************************************************
        /// <summary>
        /// Sets the type of the script.
        /// </summary>
        /// <param name="type">The type.</param>
        private void SetScriptType(ScriptingLanguage type) {
            switch (type) {
                case ScriptingLanguage.VBScript:
                    // The highlighting mode is looked up by the enum name, "VBScript" or
                    // "PowerShell", so the syntax file names must match it.
                    richScript.SetHighlighting(Enum.GetName(typeof(ScriptingLanguage), type));
                    lcComboStartFunc.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    lcVBScriptExplanation.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    lcLabelStartFunc.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    lcEmptySpaceEntryFuncCombo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    lcLabelPowerShellDesc.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    // Runs before LoadStartFunctions, so a swapped-in default script is what gets
                    // scanned.
                    SwitchDefaultScripts(type);
                    // Functions are reloaded only for VBScript. PowerShell hides the
                    // entry-function controls.
                    LoadStartFunctions();
                    errorProvider.ClearErrors();
                    break;

                case ScriptingLanguage.PowerShell:
                    richScript.SetHighlighting(Enum.GetName(typeof(ScriptingLanguage), type));
                    lcComboStartFunc.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    lcVBScriptExplanation.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    lcLabelStartFunc.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    lcEmptySpaceEntryFuncCombo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    lcLabelPowerShellDesc.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    SwitchDefaultScripts(type);
                    errorProvider.ClearErrors();
                    break;
            }
        }

        // ******************************************************************
        /// <summary>
        /// Switches the default scripts.
        /// </summary>
        /// <param name="type">The type.</param>
        private void SwitchDefaultScripts(ScriptingLanguage type) {
            //if the script is default for the old script type switch it with the new script type
            string strCurrentScript = richScript.Text;
            switch (type) {
                case ScriptingLanguage.VBScript:
                    // The default script is swapped only when the editor holds exactly the other
                    // language's default. Edited text is never replaced.
                    if (strCurrentScript.Equals(Phrase.PowerShellDefaultScript))
                        richScript.Text = Phrase.VBScriptDefaultScript;
                    break;

                case ScriptingLanguage.PowerShell:
                    if (strCurrentScript.Equals(Phrase.VBScriptDefaultScript))
                        richScript.Text = Phrase.PowerShellDefaultScript;
                    break;
            }


        }

        // ******************************************************************
        /// <summary>
        /// Handles the SelectedPageChanging event of the tabScriptOptions control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraTab.TabPageChangingEventArgs"/> instance containing the event data.</param>
        private void tabScriptOptions_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e) {
            // Cancels the tab switch while ValidateData fails, so the user stays on the page with
            // the error.
            if (ValidateData())
                e.Cancel = false;
            else
                e.Cancel = true;
        }

        // ******************************************************************
        /// <summary>
        /// Validates the data.
        /// </summary>
        private bool ValidateData() {
            bool bSuccess = true;

            // An empty script blocks both the tab change and OK, but is shown only as a warning.
            if (m_ScriptedRule.Script.Length == 0) {
                bSuccess = false;
                errorProvider.SetError(imageComboScriptType, Phrase.ScriptedRuleEmptyScript, ErrorType.Warning);
            }

            else if (m_ScriptedRule.ScriptType == ScriptingLanguage.VBScript) {
                // This check is ordinal and case-sensitive and expects exactly one space. For
                // example, with EntryFunction "Main" it looks for "Function Main". A script that
                // says "function Main" passes the regex in LoadStartFunctions but fails here.
                string strEntryFunction = "Function " + m_ScriptedRule.EntryFunction;
                if (!m_ScriptedRule.Script.Contains(strEntryFunction)) {
                    bSuccess = false;
                    errorProvider.SetError(imageComboScriptType, Phrase.ScriptedRuleCantFindEntryFunction, ErrorType.Critical);
                }
                else {
                    errorProvider.ClearErrors();
                }
            }
            else {
                errorProvider.ClearErrors();
            }

            return bSuccess;
        }

        // ******************************************************************
        /// <summary>
        /// Validates the powershell script.
        /// </summary>
        /// <param name="strDestination">The STR destination.</param>
        /// <param name="nLine">The n line.</param>
        /// <param name="nPosition">The n position.</param>
        private bool ValidatePowershellScript([SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")] ref string strDestination, ref int nLine, ref int nPosition) {
            bool bSuccess = true;

            Collection<PSParseError> psParseErrors;
            // Tokenize only reports errors and does not run the script. Only the first error is
            // shown to the user.
            PSParser.Tokenize(m_ScriptedRule.Script, out psParseErrors);

            // Find out if the parsing found any errors
            if (psParseErrors.Count > 0) {
                // Parsing failed so return error info
                strDestination = psParseErrors[0].Message;
                // Line and column come from the failing token. They are passed to the message as
                // text formatted for the current culture.
                nLine = psParseErrors[0].Token.StartLine;
                nPosition = psParseErrors[0].Token.StartColumn;
                bSuccess = false;
            }
            return bSuccess;
        }

        // ******************************************************************
        /// <summary>
        /// Validates the script.
        /// </summary>
        private bool ValidateScript() {
            bool bSuccess = true;

            // Variables for error info
            string strDescription = null;
            // These stay 0 when no parse error supplies a position.
            int nLine = 0;
            int nPosition = 0;

            // A PowerShell script is parsed only when PowerShell 2.0 or later was found. Otherwise
            // it passes unchecked, and VBScript is never parsed.
            if (m_ScriptedRule.ScriptType == ScriptingLanguage.PowerShell && m_psHostInstalled) {
                bSuccess = ValidatePowershellScript(ref strDescription, ref nLine, ref nPosition);
            }

            // Show warning if the script is not valid
            if (!bSuccess) {
                string strCaption = Phrase.InvalidScriptCaption;
                string strInformation = Phrase.InvalidScriptText(strDescription,
                    nLine.ToString(CultureInfo.CurrentCulture),
                    nPosition.ToString(CultureInfo.CurrentCulture));

                MessageBox.Show(
                    this,
                    strInformation,
                    strCaption,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Stop,
                    MessageBoxDefaultButton.Button1,
                    0);
            }

            return bSuccess;
        }
        #endregion

        #region Designer Fields

        private readonly bool m_initiallyShowScript;

        private readonly bool m_psHostInstalled;

        private bool m_bLoadingDlg;

        private ScriptedRule m_ScriptedRule;

        private DevExpress.XtraEditors.SimpleButton bnCancel;

        private DevExpress.XtraEditors.SimpleButton bnOK;

        private DevExpress.XtraTab.XtraTabControl tabScriptAndOptions;

        private DevExpress.XtraTab.XtraTabPage tabScriptPage;

        private DevExpress.XtraTab.XtraTabPage tabOptionsPage;

        private ICSharpCode.TextEditor.TextEditorControl richScript;

        private DevExpress.XtraEditors.SimpleButton bnExport;

        private DevExpress.XtraEditors.SimpleButton bnImport;

        private DevExpress.XtraEditors.ComboBoxEdit comboStartFunction;

        private DevExpress.XtraEditors.LabelControl lblStartFunction;

        private DevExpress.XtraEditors.SimpleButton bnClear;

        private DevExpress.XtraEditors.LabelControl lblExecution;

        private DevExpress.XtraEditors.LabelControl lblTiming;

        private DevExpress.XtraEditors.CheckEdit chkWaitForLogon;

        private DevExpress.XtraEditors.SpinEdit spinTimeout;

        private DevExpress.XtraEditors.LabelControl lblSecondsBeforeTimeout;

        private System.Windows.Forms.OpenFileDialog importScriptDialog;

        private System.Windows.Forms.SaveFileDialog exportScriptDialog;

        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private DevExpress.XtraEditors.LabelControl vbscriptExplanationLabel;

        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.CheckEdit cbSessionLoggedOn;
        private DevExpress.XtraEditors.CheckEdit cbSessionSystem;
        private DevExpress.XtraEditors.CheckEdit cbComputerSystem;
        private DevExpress.XtraEditors.LabelControl scriptTypeLabelControl;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboScriptType;
        private DevExpress.XtraEditors.LabelControl labelPowerShellDescription;
        private DevExpress.XtraEditors.CheckEdit checkEditShowLineNumbers;
        private DevExpress.XtraLayout.LayoutControl layoutControlTabOptionsPage;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupScriptOptions;
        private DevExpress.XtraLayout.LayoutControlItem lcScriptSettingsLabel;
        private DevExpress.XtraLayout.LayoutControlItem lcLoggedOnUser;
        private DevExpress.XtraLayout.LayoutControlItem lcLoggedOnUserDesc;
        private DevExpress.XtraLayout.LayoutControlItem lcSessionSystemUser;
        private DevExpress.XtraLayout.LayoutControlItem lcSessionSystemUserDesc;
        private DevExpress.XtraLayout.LayoutControlItem lcCompSystemUser;
        private DevExpress.XtraLayout.LayoutControlItem lcCompSystemUserDesc;
        private DevExpress.XtraLayout.LayoutControlItem lcScriptTimeSettingsLabel;
        private DevExpress.XtraLayout.LayoutControlItem lcWaitForLogonToComplete;
        private DevExpress.XtraLayout.LayoutControlItem lcTimeout;
        private DevExpress.XtraLayout.LayoutControlItem lcTimeoutLabel;
        private DevExpress.XtraLayout.LayoutControlItem lcTimeoutInfo;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraLayout.LayoutControl layoutControlTabScriptPage;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupScript;
        private DevExpress.XtraLayout.LayoutControlItem lcScriptLanguageLabel;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem9;
        private DevExpress.XtraLayout.LayoutControlItem lcClearBtn;
        private DevExpress.XtraLayout.LayoutControlItem lcExportBtn;
        private DevExpress.XtraLayout.LayoutControlItem lcImportBtn;
        private DevExpress.XtraLayout.LayoutControlItem lcLanguageCombo;
        private DevExpress.XtraLayout.LayoutControlItem lcScript;
        private DevExpress.XtraLayout.LayoutControlItem lcLineNumbers;
        private DevExpress.XtraLayout.LayoutControlItem lcLabelStartFunc;
        private DevExpress.XtraLayout.LayoutControlItem lcComboStartFunc;
        private DevExpress.XtraLayout.LayoutControlItem lcVBScriptExplanation;
        private DevExpress.XtraLayout.LayoutControlItem lcLabelPowerShellDesc;
        private DevExpress.XtraLayout.LayoutControl layoutControlEdcalmeRioDlg;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupConfigureScriptedRule;
        private DevExpress.XtraLayout.LayoutControlItem lcHeaderLabel;
        private DevExpress.XtraLayout.LayoutControlItem lcTab;
        private DevExpress.XtraLayout.LayoutControlItem lcOkButton;
        private DevExpress.XtraLayout.LayoutControlItem lcCancelButton;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem11;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem12;
        private DevExpress.XtraLayout.EmptySpaceItem lcEmptySpaceEntryFuncCombo;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private AM.Controls.HelpButton helpButton;
        private DevExpress.XtraLayout.LayoutControlItem lcHelpButton;
        #endregion
    }
}
