/*
 * Shows a dialog for entering a named web installation rule, either as one simple URL or as an
 * advanced set of URL, class ID and minimum and maximum version, plus a signed-only flag. The
 * caller sets the public properties before showing the form. On Load they are copied into the
 * editors, and the mode checkbox enables one group of fields and disables the other. Pressing OK
 * runs GatherData to read and normalise the editors, then RefreshDisplay to write the normalised
 * text back, then ValidateData. ValidateData marks each bad field with the error provider and sets
 * an OK result only when every check passes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using AM.Language;
using AM.Utilities;

namespace AM.Dialogs
{
    public class WebInstallationDialog : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Picks add or edit mode for the caption and the OK button text in the Load handler. The
        /// constructor always overwrites this default.
        /// </summary>
        readonly bool m_Add = true;

        /// <summary>
        /// Names already in use, which ValidateName compares without regard to case. The
        /// constructor makes sure this is never null.
        /// </summary>
        readonly List<string> m_existingNames;

        string m_AdvancedURL = string.Empty;

        string m_ClassID = string.Empty;

        string m_MaximumVersion = string.Empty;

        string m_MinimumVersion = string.Empty;

        string m_Name = string.Empty;

        bool m_OnlySignedApps;

        /// <summary>
        /// True means the simple URL field is the one validated. Load inverts it into the
        /// advanced-settings checkbox, and GatherData inverts it back.
        /// </summary>
        bool m_SimpleData = true;

        string m_SimpleURL = string.Empty;

        IContainer components;
        DevExpress.XtraEditors.SimpleButton webInstallationCancelButton;
        DevExpress.XtraEditors.SimpleButton webInstallationOKButton;
        DevExpress.XtraEditors.TextEdit textEditName;
        DevExpress.XtraEditors.LabelControl labelName;
        DevExpress.XtraEditors.LabelControl labelMaximumVersion;
        DevExpress.XtraEditors.TextEdit textEditMaximumVersion;
        DevExpress.XtraEditors.LabelControl labelAdvancedURL;
        DevExpress.XtraEditors.TextEdit textEditAdvancedURL;
        DevExpress.XtraEditors.LabelControl labelSimpleURL;
        DevExpress.XtraEditors.TextEdit textEditSimpleURL;
        DevExpress.XtraEditors.LabelControl labelClassID;
        DevExpress.XtraEditors.TextEdit textEditClassID;
        DevExpress.XtraEditors.LabelControl labelMinimumVersion;
        DevExpress.XtraEditors.TextEdit textEditMinimumVersion;
        DevExpress.XtraEditors.CheckEdit checkEditSignedControls;
        DevExpress.XtraEditors.CheckEdit checkEditAdvanceSettings;
        DevExpress.XtraEditors.LabelControl labelMainHeader;
        DevExpress.XtraEditors.LabelControl labelControl8;
        DevExpress.XtraEditors.LabelControl labelControl9;
        DevExpress.XtraEditors.LabelControl labelControl10;
        DevExpress.XtraEditors.LabelControl labelControl11;
        DevExpress.XtraEditors.LabelControl labelControl12;
        /// <summary>
        /// Shows a mark on each failing field. ValidateData passes an empty message to clear a
        /// field's mark.
        /// </summary>
        DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider;
        DevExpress.XtraEditors.LabelControl labelControl1;
        DevExpress.XtraEditors.LabelControl labelControl2;
        DevExpress.XtraEditors.CheckEdit checkUseRegExprAdvURL;
        DevExpress.XtraEditors.CheckEdit checkUseRegExprURL;

        /// <summary>
        /// InitializeComponent must run first because the regular-expression properties read and
        /// write checkbox controls it creates. A null list becomes an empty one, so ValidateName
        /// can read Count without a null check.
        /// </summary>
        public WebInstallationDialog(bool bAdd, List<string> existingNames)
        {
            InitializeComponent();

            m_Add = bAdd;

            if (existingNames != null)
            {
                m_existingNames = existingNames;
            }
            else
            {
                m_existingNames = new List<string>();
            }
        }

        public string AdvancedURL
        {
            get => m_AdvancedURL;
            set => m_AdvancedURL = value;
        }


        public string ClassID
        {
            get => m_ClassID;
            set => m_ClassID = value;
        }

        public string MaximumVersion
        {
            get => m_MaximumVersion;
            set => m_MaximumVersion = value;
        }


        public string MinimumVersion
        {
            get => m_MinimumVersion;
            set => m_MinimumVersion = value;
        }

        public bool OnlySignedApps
        {
            get => m_OnlySignedApps;
            set => m_OnlySignedApps = value;
        }


        public bool SimpleData
        {
            get => m_SimpleData;
            set => m_SimpleData = value;
        }

        public string SimpleURL
        {
            get => m_SimpleURL;
            set => m_SimpleURL = value;
        }

        /// <summary>
        /// Unlike the other properties, these two have no backing field: they read and write the
        /// checkbox state directly, so a value set before Load shows at once.
        /// </summary>
        public bool UseRegularExpressionAdvancedURL
        {
            get => checkUseRegExprAdvURL.Checked;
            set => checkUseRegExprAdvURL.Checked = value;
        }

        public bool UseRegularExpressionURL
        {
            get => checkUseRegExprURL.Checked;
            set => checkUseRegExprURL.Checked = value;
        }

        public string WebInstallationName
        {
            get => m_Name;
            set => m_Name = value;
        }

        /// <summary>
        /// Enables exactly one of the two field groups; the name and signed-only controls are left
        /// untouched.
        /// </summary>
        void checkEditAdvanceSettings_CheckedChanged(object sender, EventArgs e)
        {
            var advUrlChecked = checkEditAdvanceSettings.Checked;
            EnableSimpleSettings(!advUrlChecked);
            EnableAdvancedSettings(advUrlChecked);
        }

        void EnableAdvancedSettings(bool bEnable)
        {
            textEditAdvancedURL.Enabled = bEnable;
            labelAdvancedURL.Enabled = bEnable;
            checkUseRegExprAdvURL.Enabled = bEnable;
            textEditClassID.Enabled = bEnable;
            labelClassID.Enabled = bEnable;
            textEditMinimumVersion.Enabled = bEnable;
            labelMinimumVersion.Enabled = bEnable;
            textEditMaximumVersion.Enabled = bEnable;
            labelMaximumVersion.Enabled = bEnable;
        }

        void EnableSimpleSettings(bool bEnable)
        {
            textEditSimpleURL.Enabled = bEnable;
            labelSimpleURL.Enabled = bEnable;
            checkUseRegExprURL.Enabled = bEnable;
        }

        /// <summary>
        /// Trims every text field. ClassID also loses any trailing } or ) and any leading { or (,
        /// so {X} or (X) reaches ValidateClassID as X. TrimEnd and TrimStart remove every repeat,
        /// so {{X}} also becomes X. The mode and signed-only flags come from the checkboxes.
        /// </summary>
        void GatherData()
        {
            Name = textEditName.Text;
            Name = Name.Trim();
            SimpleURL = textEditSimpleURL.Text;
            SimpleURL = SimpleURL.Trim();
            AdvancedURL = textEditAdvancedURL.Text;
            AdvancedURL = AdvancedURL.Trim();

            ClassID = textEditClassID.Text;
            ClassID = ClassID.Trim();
            ClassID = ClassID.TrimEnd(new[] {'}', ')'});
            ClassID = ClassID.TrimStart(new[] {'{', '('});

            MinimumVersion = textEditMinimumVersion.Text;
            MinimumVersion = MinimumVersion.Trim();
            MaximumVersion = textEditMaximumVersion.Text;
            MaximumVersion = MaximumVersion.Trim();

            SimpleData = !checkEditAdvanceSettings.Checked;
            OnlySignedApps = checkEditSignedControls.Checked;
        }

        /// <summary>
        /// Writes only non-empty values, so an empty value leaves the editor's current text as it
        /// is rather than clearing it. Load calls this to show the caller's values, and the OK
        /// handler calls it to show the normalised text.
        /// </summary>
        void RefreshDisplay()
        {
            if (!string.IsNullOrEmpty(Name)) textEditName.Text = Name;
            if (!string.IsNullOrEmpty(SimpleURL)) textEditSimpleURL.Text = SimpleURL;
            if (!string.IsNullOrEmpty(AdvancedURL)) textEditAdvancedURL.Text = AdvancedURL;
            if (!string.IsNullOrEmpty(ClassID)) textEditClassID.Text = ClassID;
            if (!string.IsNullOrEmpty(MinimumVersion)) textEditMinimumVersion.Text = MinimumVersion;
            if (!string.IsNullOrEmpty(MaximumVersion)) textEditMaximumVersion.Text = MaximumVersion;
        }

        /// <summary>
        /// Turning the option on while text is present clears any earlier plain-URL error on that
        /// field. Turning it off leaves existing marks until the next OK.
        /// </summary>
        void UseRegExprAdvURL_CheckedChanged(object sender, EventArgs e)
        {
            if (UsingRegularExpressionAdvancedURLString()) dxErrorProvider.SetError(textEditAdvancedURL, string.Empty);
        }

        void UseRegExprURL_CheckedChanged(object sender, EventArgs e)
        {
            if (UsingRegularExpressionURLString()) dxErrorProvider.SetError(textEditSimpleURL, string.Empty);
        }

        /// <summary>
        /// True only when the option is checked and the editor holds non-whitespace text. A blank
        /// field therefore still goes through the plain URL check and is reported as empty.
        /// </summary>
        bool UsingRegularExpressionAdvancedURLString()
        {
            if (UseRegularExpressionAdvancedURL && !string.IsNullOrWhiteSpace(textEditAdvancedURL.Text)) return true;

            return false;
        }

        bool UsingRegularExpressionURLString()
        {
            if (UseRegularExpressionURL && !string.IsNullOrWhiteSpace(textEditSimpleURL.Text)) return true;

            return false;
        }

        /// <summary>
        /// Rewrites backslashes as forward slashes in the stored property itself, and accepts a
        /// lone * with no further checks. Otherwise a protocol scheme must be present. The rest is
        /// split into node and path: the node must be a valid address, and a non-empty path must be
        /// a valid path. The checks are chained, so only the first failure sets the message.
        /// </summary>
        bool ValidateAdvancedURL(out Phrase errorMessage)
        {
            var bIsValid = true;
            errorMessage = Phrase.Empty;

            if (string.IsNullOrEmpty(AdvancedURL))
            {
                bIsValid = false;
                errorMessage = Phrase.WebInstallationErrorEmptyURL;
            }
            else
            {
                AdvancedURL = AdvancedURL.Replace(@"\", @"/");

                if (!AdvancedURL.Equals("*"))
                {
                    var noProtocolAddress = AdvancedURL;
                    var trimmedProtocol = string.Empty;

                    // Only this advanced check tests the scheme-trimming result, so only the
                    // advanced URL can fail with the missing-protocol message.
                    if (!HostNameAddressValidator.TrimProtocolScheme(AdvancedURL, out noProtocolAddress, out trimmedProtocol))
                    {
                        bIsValid = false;
                        errorMessage = Phrase.WebInstallationErrorProtocolMissing;
                    }
                    else
                    {
                        string strNode;
                        string strServiceName;
                        string strPath;

                        HostNameAddressValidator.SplitAddress(noProtocolAddress, out strNode, out strServiceName, out strPath);

                        if (!HostNameAddressValidator.IsValidAddress(strNode))
                        {
                            bIsValid = false;
                            errorMessage = Phrase.WebInstallationErrorInvalidURL;
                        }
                        else if (!string.IsNullOrEmpty(strPath))
                        {
                            if (!NetworkConnectionResourceValidator.IsValidPath(strPath))
                            {
                                bIsValid = false;
                                errorMessage = Phrase.WebInstallationErrorInvalidURL;
                            }
                        }
                    }
                }
            }
            return bIsValid;
        }

        /// <summary>
        /// Accepts an empty value and *. Anything else must parse as a Guid; on failure the
        /// parser's own exception text becomes the message, not one of the fixed phrases.
        /// </summary>
        bool ValidateClassID(out Phrase errorMessage)
        {
            var bClsIDIsValid = true;
            errorMessage = Phrase.Empty;

            if (!string.IsNullOrEmpty(ClassID)
                && !ClassID.Equals("*"))
            {
                try
                {
                    new Guid(ClassID);
                }
                catch (FormatException formatException)
                {
                    errorMessage = Phrase.Text(formatException.Message);
                    bClsIDIsValid = false;
                }
                catch (OverflowException overflowException)
                {
                    errorMessage = Phrase.Text(overflowException.Message);
                    bClsIDIsValid = false;
                }
            }

            return bClsIDIsValid;
        }

        /// <summary>
        /// Always checks the name, then only the group selected by SimpleData. It first clears the
        /// marks on the other group, so marks left from an earlier attempt in the other mode do not
        /// linger. Later fields are still checked after a failure, so all errors show at once.
        /// </summary>
        bool ValidateData()
        {
            var bAllDataValid = true;
            var errorMessage = Phrase.Empty;

            if (!ValidateName(out errorMessage)) bAllDataValid = false;
            dxErrorProvider.SetError(textEditName, errorMessage);

            if (SimpleData)
            {
                dxErrorProvider.SetError(textEditAdvancedURL, string.Empty);
                dxErrorProvider.SetError(textEditClassID, string.Empty);
                dxErrorProvider.SetError(textEditMinimumVersion, string.Empty);
                dxErrorProvider.SetError(textEditMaximumVersion, string.Empty);

                // When the field is marked as a regular expression, the host and path checks are
                // skipped and the shared regex validator's message is shown instead.
                if (!UsingRegularExpressionURLString())
                {
                    if (!ValidateSimpleURL(out errorMessage)) bAllDataValid = false;
                    dxErrorProvider.SetError(textEditSimpleURL, errorMessage);
                }
                else
                {
                    if (!AM.Utilities.RegularExpressionInterop.ValidateRegularExpressionString(SimpleURL,
                            32, out var errMsg))
                        bAllDataValid = false;

                    dxErrorProvider.SetError(textEditSimpleURL, errMsg);
                }
            }
            else
            {
                dxErrorProvider.SetError(textEditSimpleURL, string.Empty);
                // Same split as the simple branch: plain URL checks unless the advanced field
                // holds a regular expression.
                if (!UsingRegularExpressionAdvancedURLString())
                {
                    if (!ValidateAdvancedURL(out errorMessage)) bAllDataValid = false;
                    dxErrorProvider.SetError(textEditAdvancedURL, errorMessage);
                }
                else
                {
                    if (!AM.Utilities.RegularExpressionInterop.ValidateRegularExpressionString(AdvancedURL,
                            32, out var errMsg))
                        bAllDataValid = false;

                    dxErrorProvider.SetError(textEditAdvancedURL, errMsg);
                }

                if (!ValidateClassID(out errorMessage)) bAllDataValid = false;
                dxErrorProvider.SetError(textEditClassID, errorMessage);

                if (!VersionUtilities.ValidatePattern(MinimumVersion, out errorMessage))
                    bAllDataValid = false;
                dxErrorProvider.SetError(textEditMinimumVersion, errorMessage);

                if (!VersionUtilities.ValidatePattern(MaximumVersion, out errorMessage))
                    bAllDataValid = false;
                dxErrorProvider.SetError(textEditMaximumVersion, errorMessage);

                // The order check runs only when every earlier check, the name included, has
                // passed, so Compare never sees a version that failed its pattern check. When
                // Compare returns false, both version fields get the same message.
                if (bAllDataValid && !VersionUtilities.Compare(MinimumVersion, MaximumVersion))
                {
                    bAllDataValid = false;
                    errorMessage = Phrase.WebInstallationErrorMaxLessThanMin;
                    dxErrorProvider.SetError(textEditMaximumVersion, errorMessage);
                    dxErrorProvider.SetError(textEditMinimumVersion, errorMessage);
                }
            }

            return bAllDataValid;
        }

        /// <summary>
        /// An empty name fails. Otherwise each existing name and the entered name are lower-cased
        /// with the current culture before comparing, so Site and SITE count as duplicates. An
        /// empty list skips the search.
        /// </summary>
        bool ValidateName(out Phrase errorMessage)
        {
            var bIsValid = true;
            errorMessage = Phrase.Empty;

            if (string.IsNullOrEmpty(Name))
            {
                errorMessage = Phrase.WebInstallationErrorNameEmpty;
                bIsValid = false;
            }
            else if (m_existingNames.Count > 0)
            {
                var CultureToUse = CultureInfo.CurrentCulture;

                var matchExist = m_existingNames.Exists(s =>
                    s.ToLower(CultureToUse).Equals(Name.ToLower(CultureToUse)));

                if (matchExist)
                {
                    bIsValid = false;
                    errorMessage = Phrase.WebInstallationErrorNameAlreadyExists;
                }
            }

            return bIsValid;
        }

        /// <summary>
        /// Follows the same steps as ValidateAdvancedURL, except that the scheme-trimming result is
        /// not tested. Any exception from the address helpers becomes the invalid-URL message.
        /// </summary>
        bool ValidateSimpleURL(out Phrase errorMessage)
        {
            bool bIsValid = true;
            errorMessage = Phrase.Empty;

            if (string.IsNullOrEmpty(SimpleURL))
            {
                bIsValid = false;
                errorMessage = Phrase.WebInstallationErrorEmptyURL;
            }
            else
            {
                SimpleURL = SimpleURL.Replace(@"\", @"/");

                if (!SimpleURL.Equals("*"))
                {
                    try
                    {
                        var noProtocolAddress = SimpleURL;
                        HostNameAddressValidator.TrimProtocolScheme(SimpleURL, out noProtocolAddress);

                        string strNode;
                        string strServiceName;
                        string strPath;

                        HostNameAddressValidator.SplitAddress(noProtocolAddress, out strNode, out strServiceName,
                            out strPath);

                        if (!HostNameAddressValidator.IsValidAddress(strNode))
                        {
                            bIsValid = false;
                            errorMessage = Phrase.WebInstallationErrorInvalidURL;
                        }
                        else if (!string.IsNullOrEmpty(strPath))
                        {
                            if (!NetworkConnectionResourceValidator.IsValidPath(strPath))
                            {
                                bIsValid = false;
                                errorMessage = Phrase.WebInstallationErrorInvalidURL;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        bIsValid = false;
                        errorMessage = Phrase.WebInstallationErrorInvalidURL;
                    }
                }
            }

            return bIsValid;
        }

        /// <summary>
        /// Cancelling the event keeps the form out of the standard click-for-help mode.
        /// HelpRequested is raised directly instead, with an empty point.
        /// </summary>
        void WebInstallationDialog_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            OnHelpRequested(new HelpEventArgs(Point.Empty));
        }

        /// <summary>
        /// Runs after the caller has set the properties. Setting the advanced checkbox raises
        /// CheckedChanged only when its value changes, so both Enable calls follow explicitly to
        /// cover the unchanged case. An example is simple mode, where the checkbox is already
        /// clear.
        /// </summary>
        void WebInstallationDialog_Load(object sender, EventArgs e)
        {
            if (m_Add)
            {
                Phrase featureNameWebInstallationSingular = Phrase.FeatureNameWebInstallationSingular;
                Text = Phrase.AddNewWebInstallationCaption(featureNameWebInstallationSingular);

                // Only add mode replaces the OK text; edit mode keeps the text from the form's
                // resources.
                webInstallationOKButton.Text = DialogResources.AddButtonText;
            }
            else
            {
                Phrase featureNameWebInstallationSingular = Phrase.FeatureNameWebInstallationSingular;
                Text = Phrase.EditWebInstallationCaption(featureNameWebInstallationSingular);
            }

            RefreshDisplay();

            checkEditSignedControls.Checked = OnlySignedApps;

            checkEditAdvanceSettings.Checked = !SimpleData;
            EnableAdvancedSettings(!SimpleData);
            EnableSimpleSettings(SimpleData);
        }

        /// <summary>
        /// The OK button has no DialogResult of its own, so the form stays open with its error
        /// marks until ValidateData succeeds. RefreshDisplay runs before validation so the user
        /// sees the trimmed values that are being judged.
        /// </summary>
        void webInstallationOKButton_Click(object sender, EventArgs e)
        {
            GatherData();
            RefreshDisplay();

            if (ValidateData()) DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Disposes the container that owns the error provider, then lets the base form release its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control and loads captions, fonts, masks and positions from the form's
        /// resources. It also hooks up the Load, help, OK and checkbox handlers. The version
        /// editors take their input mask from resources, and the name editor accepts at most 256
        /// characters. Cancel is the form's CancelButton; it returns a Cancel result and skips
        /// validation.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebInstallationDialog));
            this.webInstallationCancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.webInstallationOKButton = new DevExpress.XtraEditors.SimpleButton();
            this.textEditName = new DevExpress.XtraEditors.TextEdit();
            this.labelName = new DevExpress.XtraEditors.LabelControl();
            this.labelMaximumVersion = new DevExpress.XtraEditors.LabelControl();
            this.textEditMaximumVersion = new DevExpress.XtraEditors.TextEdit();
            this.labelAdvancedURL = new DevExpress.XtraEditors.LabelControl();
            this.textEditAdvancedURL = new DevExpress.XtraEditors.TextEdit();
            this.labelSimpleURL = new DevExpress.XtraEditors.LabelControl();
            this.textEditSimpleURL = new DevExpress.XtraEditors.TextEdit();
            this.labelClassID = new DevExpress.XtraEditors.LabelControl();
            this.textEditClassID = new DevExpress.XtraEditors.TextEdit();
            this.labelMinimumVersion = new DevExpress.XtraEditors.LabelControl();
            this.textEditMinimumVersion = new DevExpress.XtraEditors.TextEdit();
            this.checkEditSignedControls = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAdvanceSettings = new DevExpress.XtraEditors.CheckEdit();
            this.labelMainHeader = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.checkUseRegExprURL = new DevExpress.XtraEditors.CheckEdit();
            this.checkUseRegExprAdvURL = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMaximumVersion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdvancedURL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSimpleURL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditClassID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMinimumVersion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSignedControls.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAdvanceSettings.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseRegExprURL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseRegExprAdvURL.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // webInstallationCancelButton
            // 
            resources.ApplyResources(this.webInstallationCancelButton, "webInstallationCancelButton");
            this.webInstallationCancelButton.CausesValidation = false;
            this.webInstallationCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.webInstallationCancelButton.Name = "webInstallationCancelButton";
            // 
            // webInstallationOKButton
            // 
            resources.ApplyResources(this.webInstallationOKButton, "webInstallationOKButton");
            this.webInstallationOKButton.Name = "webInstallationOKButton";
            this.webInstallationOKButton.Click += new System.EventHandler(this.webInstallationOKButton_Click);
            // 
            // textEditName
            // 
            resources.ApplyResources(this.textEditName, "textEditName");
            this.textEditName.Name = "textEditName";
            this.textEditName.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("textEditName.Properties.Appearance.Font")));
            this.textEditName.Properties.Appearance.Options.UseFont = true;
            this.textEditName.Properties.MaxLength = 256;
            this.textEditName.Properties.NullValuePrompt = resources.GetString("textEditName.Properties.NullValuePrompt");
            // 
            // labelName
            // 
            this.labelName.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelName.Appearance.Font")));
            this.labelName.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelName.Appearance.ForeColor")));
            this.labelName.Appearance.Options.UseFont = true;
            this.labelName.Appearance.Options.UseForeColor = true;
            this.labelName.Appearance.Options.UseTextOptions = true;
            this.labelName.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // labelMaximumVersion
            // 
            this.labelMaximumVersion.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelMaximumVersion.Appearance.Font")));
            this.labelMaximumVersion.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelMaximumVersion.Appearance.ForeColor")));
            this.labelMaximumVersion.Appearance.Options.UseFont = true;
            this.labelMaximumVersion.Appearance.Options.UseForeColor = true;
            this.labelMaximumVersion.Appearance.Options.UseTextOptions = true;
            this.labelMaximumVersion.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.labelMaximumVersion, "labelMaximumVersion");
            this.labelMaximumVersion.Name = "labelMaximumVersion";
            // 
            // textEditMaximumVersion
            // 
            resources.ApplyResources(this.textEditMaximumVersion, "textEditMaximumVersion");
            this.textEditMaximumVersion.Name = "textEditMaximumVersion";
            this.textEditMaximumVersion.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("textEditMaximumVersion.Properties.Appearance.Font")));
            this.textEditMaximumVersion.Properties.Appearance.Options.UseFont = true;
            this.textEditMaximumVersion.Properties.Mask.EditMask = resources.GetString("textEditMaximumVersion.Properties.Mask.EditMask");
            this.textEditMaximumVersion.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditMaximumVersion.Properties.Mask.MaskType")));
            this.textEditMaximumVersion.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditMaximumVersion.Properties.Mask.ShowPlaceHolders")));
            this.textEditMaximumVersion.Properties.NullValuePrompt = resources.GetString("textEditMaximumVersion.Properties.NullValuePrompt");
            // 
            // labelAdvancedURL
            // 
            this.labelAdvancedURL.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelAdvancedURL.Appearance.Font")));
            this.labelAdvancedURL.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelAdvancedURL.Appearance.ForeColor")));
            this.labelAdvancedURL.Appearance.Options.UseFont = true;
            this.labelAdvancedURL.Appearance.Options.UseForeColor = true;
            this.labelAdvancedURL.Appearance.Options.UseTextOptions = true;
            this.labelAdvancedURL.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.labelAdvancedURL, "labelAdvancedURL");
            this.labelAdvancedURL.Name = "labelAdvancedURL";
            // 
            // textEditAdvancedURL
            // 
            resources.ApplyResources(this.textEditAdvancedURL, "textEditAdvancedURL");
            this.textEditAdvancedURL.Name = "textEditAdvancedURL";
            this.textEditAdvancedURL.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("textEditAdvancedURL.Properties.Appearance.Font")));
            this.textEditAdvancedURL.Properties.Appearance.Options.UseFont = true;
            this.textEditAdvancedURL.Properties.NullValuePrompt = resources.GetString("textEditAdvancedURL.Properties.NullValuePrompt");
            // 
            // labelSimpleURL
            // 
            this.labelSimpleURL.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelSimpleURL.Appearance.Font")));
            this.labelSimpleURL.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelSimpleURL.Appearance.ForeColor")));
            this.labelSimpleURL.Appearance.Options.UseFont = true;
            this.labelSimpleURL.Appearance.Options.UseForeColor = true;
            this.labelSimpleURL.Appearance.Options.UseTextOptions = true;
            this.labelSimpleURL.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.labelSimpleURL, "labelSimpleURL");
            this.labelSimpleURL.Name = "labelSimpleURL";
            // 
            // textEditSimpleURL
            // 
            resources.ApplyResources(this.textEditSimpleURL, "textEditSimpleURL");
            this.textEditSimpleURL.Name = "textEditSimpleURL";
            this.textEditSimpleURL.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("textEditSimpleURL.Properties.Appearance.Font")));
            this.textEditSimpleURL.Properties.Appearance.Options.UseFont = true;
            this.textEditSimpleURL.Properties.NullValuePrompt = resources.GetString("textEditSimpleURL.Properties.NullValuePrompt");
            // 
            // labelClassID
            // 
            this.labelClassID.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelClassID.Appearance.Font")));
            this.labelClassID.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelClassID.Appearance.ForeColor")));
            this.labelClassID.Appearance.Options.UseFont = true;
            this.labelClassID.Appearance.Options.UseForeColor = true;
            this.labelClassID.Appearance.Options.UseTextOptions = true;
            this.labelClassID.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.labelClassID, "labelClassID");
            this.labelClassID.Name = "labelClassID";
            // 
            // textEditClassID
            // 
            resources.ApplyResources(this.textEditClassID, "textEditClassID");
            this.textEditClassID.Name = "textEditClassID";
            this.textEditClassID.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("textEditClassID.Properties.Appearance.Font")));
            this.textEditClassID.Properties.Appearance.Options.UseFont = true;
            this.textEditClassID.Properties.NullValuePrompt = resources.GetString("textEditClassID.Properties.NullValuePrompt");
            // 
            // labelMinimumVersion
            // 
            this.labelMinimumVersion.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelMinimumVersion.Appearance.Font")));
            this.labelMinimumVersion.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelMinimumVersion.Appearance.ForeColor")));
            this.labelMinimumVersion.Appearance.Options.UseFont = true;
            this.labelMinimumVersion.Appearance.Options.UseForeColor = true;
            this.labelMinimumVersion.Appearance.Options.UseTextOptions = true;
            this.labelMinimumVersion.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.labelMinimumVersion, "labelMinimumVersion");
            this.labelMinimumVersion.Name = "labelMinimumVersion";
            // 
            // textEditMinimumVersion
            // 
            resources.ApplyResources(this.textEditMinimumVersion, "textEditMinimumVersion");
            this.textEditMinimumVersion.Name = "textEditMinimumVersion";
            this.textEditMinimumVersion.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("textEditMinimumVersion.Properties.Appearance.Font")));
            this.textEditMinimumVersion.Properties.Appearance.Options.UseFont = true;
            this.textEditMinimumVersion.Properties.Mask.EditMask = resources.GetString("textEditMinimumVersion.Properties.Mask.EditMask");
            this.textEditMinimumVersion.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditMinimumVersion.Properties.Mask.MaskType")));
            this.textEditMinimumVersion.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditMinimumVersion.Properties.Mask.ShowPlaceHolders")));
            this.textEditMinimumVersion.Properties.NullValuePrompt = resources.GetString("textEditMinimumVersion.Properties.NullValuePrompt");
            // 
            // checkEditSignedControls
            // 
            resources.ApplyResources(this.checkEditSignedControls, "checkEditSignedControls");
            this.checkEditSignedControls.Name = "checkEditSignedControls";
            this.checkEditSignedControls.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkEditSignedControls.Properties.AutoWidth = true;
            this.checkEditSignedControls.Properties.Caption = resources.GetString("checkEditSignedControls.Properties.Caption");
            // 
            // checkEditAdvanceSettings
            // 
            resources.ApplyResources(this.checkEditAdvanceSettings, "checkEditAdvanceSettings");
            this.checkEditAdvanceSettings.Name = "checkEditAdvanceSettings";
            this.checkEditAdvanceSettings.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkEditAdvanceSettings.Properties.AutoWidth = true;
            this.checkEditAdvanceSettings.Properties.Caption = resources.GetString("checkEditAdvanceSettings.Properties.Caption");
            this.checkEditAdvanceSettings.CheckedChanged += new System.EventHandler(this.checkEditAdvanceSettings_CheckedChanged);
            // 
            // labelMainHeader
            // 
            this.labelMainHeader.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelMainHeader.Appearance.Font")));
            this.labelMainHeader.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelMainHeader, "labelMainHeader");
            this.labelMainHeader.Name = "labelMainHeader";
            // 
            // labelControl8
            // 
            this.labelControl8.AllowHtmlString = true;
            resources.ApplyResources(this.labelControl8, "labelControl8");
            this.labelControl8.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl8.Appearance.Font")));
            this.labelControl8.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl8.Appearance.ForeColor")));
            this.labelControl8.Appearance.Options.UseFont = true;
            this.labelControl8.Appearance.Options.UseForeColor = true;
            this.labelControl8.Name = "labelControl8";
            // 
            // labelControl9
            // 
            this.labelControl9.AllowHtmlString = true;
            this.labelControl9.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl9.Appearance.Font")));
            this.labelControl9.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl9.Appearance.ForeColor")));
            this.labelControl9.Appearance.Options.UseFont = true;
            this.labelControl9.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.labelControl9, "labelControl9");
            this.labelControl9.Name = "labelControl9";
            // 
            // labelControl10
            // 
            this.labelControl10.AllowHtmlString = true;
            resources.ApplyResources(this.labelControl10, "labelControl10");
            this.labelControl10.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl10.Appearance.Font")));
            this.labelControl10.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl10.Appearance.ForeColor")));
            this.labelControl10.Appearance.Options.UseFont = true;
            this.labelControl10.Appearance.Options.UseForeColor = true;
            this.labelControl10.Name = "labelControl10";
            // 
            // labelControl11
            // 
            this.labelControl11.AllowHtmlString = true;
            this.labelControl11.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl11.Appearance.Font")));
            this.labelControl11.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl11.Appearance.ForeColor")));
            this.labelControl11.Appearance.Options.UseFont = true;
            this.labelControl11.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.labelControl11, "labelControl11");
            this.labelControl11.Name = "labelControl11";
            // 
            // labelControl12
            // 
            this.labelControl12.AllowHtmlString = true;
            resources.ApplyResources(this.labelControl12, "labelControl12");
            this.labelControl12.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl12.Appearance.Font")));
            this.labelControl12.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl12.Appearance.ForeColor")));
            this.labelControl12.Appearance.Options.UseFont = true;
            this.labelControl12.Appearance.Options.UseForeColor = true;
            this.labelControl12.Name = "labelControl12";
            // 
            // dxErrorProvider
            // 
            this.dxErrorProvider.ContainerControl = this;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
            this.labelControl2.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // checkUseRegExprURL
            // 
            resources.ApplyResources(this.checkUseRegExprURL, "checkUseRegExprURL");
            this.checkUseRegExprURL.Name = "checkUseRegExprURL";
            this.checkUseRegExprURL.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkUseRegExprURL.Properties.Caption = resources.GetString("checkUseRegExprURL.Properties.Caption");
            this.checkUseRegExprURL.CheckedChanged += new System.EventHandler(this.UseRegExprURL_CheckedChanged);
            // 
            // checkUseRegExprAdvURL
            // 
            resources.ApplyResources(this.checkUseRegExprAdvURL, "checkUseRegExprAdvURL");
            this.checkUseRegExprAdvURL.Name = "checkUseRegExprAdvURL";
            this.checkUseRegExprAdvURL.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkUseRegExprAdvURL.Properties.Caption = resources.GetString("checkUseRegExprAdvURL.Properties.Caption");
            this.checkUseRegExprAdvURL.CheckedChanged += new System.EventHandler(this.UseRegExprAdvURL_CheckedChanged);
            // 
            // WebInstallationDialog
            // 
            this.AcceptButton = this.webInstallationOKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.webInstallationCancelButton;
            this.Controls.Add(this.checkUseRegExprAdvURL);
            this.Controls.Add(this.checkUseRegExprURL);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.checkEditAdvanceSettings);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.labelControl11);
            this.Controls.Add(this.labelControl12);
            this.Controls.Add(this.labelControl10);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.labelMainHeader);
            this.Controls.Add(this.checkEditSignedControls);
            this.Controls.Add(this.labelMinimumVersion);
            this.Controls.Add(this.textEditMinimumVersion);
            this.Controls.Add(this.labelClassID);
            this.Controls.Add(this.textEditClassID);
            this.Controls.Add(this.labelSimpleURL);
            this.Controls.Add(this.textEditSimpleURL);
            this.Controls.Add(this.labelAdvancedURL);
            this.Controls.Add(this.textEditAdvancedURL);
            this.Controls.Add(this.labelMaximumVersion);
            this.Controls.Add(this.textEditMaximumVersion);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textEditName);
            this.Controls.Add(this.webInstallationOKButton);
            this.Controls.Add(this.webInstallationCancelButton);
            this.HelpButton = true;
            this.Icon = DialogResources.Active_WebInstallation_16;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WebInstallationDialog";
            this.ShowInTaskbar = false;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.WebInstallationDialog_HelpButtonClicked);
            this.Load += new System.EventHandler(this.WebInstallationDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMaximumVersion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdvancedURL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSimpleURL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditClassID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMinimumVersion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSignedControls.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAdvanceSettings.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseRegExprURL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseRegExprAdvURL.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
