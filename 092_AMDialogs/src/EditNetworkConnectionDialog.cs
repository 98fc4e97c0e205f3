/*
 * A modal DevExpress form for entering one network connection filter: an address, optional ports
 * and resource, a description, one of three connection types (IP address, UNC path, host name) and
 * flags for regular expressions, wildcards and recursion. The public properties read and write the
 * editor controls directly, so callers set them before showing the dialog and read them after it
 * closes with OK. Changing the type or the regex box re-enables controls and refreshes the grey
 * prompt text. Validation on OK also rewrites the fields in place, moving ports and resource parts
 * out of the typed address, and sets DialogResult only when every check passes.
 */
using AM.Language;
using AM.Utilities;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace AM.Dialogs
{
    /// <summary>
    /// Dialog class that edits a network connection.
    /// </summary>
    public partial class EditNetworkConnectionDialog : XtraForm
    {
        #region Fields

        /// <summary>
        /// Supplies every localized string the dialog sets at run time (title, button text, labels,
        /// error and message-box text), looked up by key.
        /// </summary>
        private readonly LanguageSupport _language = new LanguageSupport();

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EditNetworkConnectionDialog"/> class.
        /// </summary>
        /// <param name="isEdit">Whether the dialog edits an existing connection.</param>
        public EditNetworkConnectionDialog(bool isEdit)
        {
            // Must come first: okButton and the other controls only exist after the designer code
            // has built them, and InitDialogText writes to okButton.
            InitializeComponent();
            // For a new connection (isEdit false) the title and OK caption keep their designer
            // resource text.
            InitDialogText(isEdit);
        }

        #endregion

        #region PublicProperties

        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        ///<value>The network address of the connection filter.</value>
        public string Address
        {
            // The getter returns the raw box text, which may still hold ports or a resource until
            // IsValidAddress splits it.
            get { return addressEdit.Text; }
            set
            {
                // Null or empty values are ignored, so this property can never clear the box; code
                // that must blank a field writes the control's Text directly, as
                // ToggleValidGroupControls does for the ports box.
                if (!string.IsNullOrEmpty(value))
                {
                    addressEdit.Text = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the connection.
        /// </summary>
        /// <value>The type of the connection.</value>
        public NetworkConnectionType ConnectionType
        {
            get
            {
                // IPAddress is also the result when SelectedIndex is outside 0 to 2, for example
                // -1 when no item is selected.
                NetworkConnectionType ctype = NetworkConnectionType.IPAddress;
                // The index order 0 IP, 1 UNC, 2 host must match the item order in the designer's
                // radio group; UseRegExpr_CheckedChanged also relies on index 1 meaning UNC.
                switch (connectionTypeRadioGroup.SelectedIndex)
                {
                    case 0:
                        ctype = NetworkConnectionType.IPAddress;
                        break;

                    case 1:
                        ctype = NetworkConnectionType.UNCPath;
                        break;

                    case 2:
                        ctype = NetworkConnectionType.HostAddress;
                        break;
                }
                return ctype;
            }
            set
            {
                // A changed index raises SelectedIndexChanged, so setting this property also runs
                // connectionTypeRadioGroup_SelectedIndexChanged, which toggles controls and
                // refreshes prompts.
                switch (value)
                {
                    case NetworkConnectionType.IPAddress:
                        connectionTypeRadioGroup.SelectedIndex = 0;
                        break;

                    case NetworkConnectionType.UNCPath:
                        connectionTypeRadioGroup.SelectedIndex = 1;
                        break;

                    case NetworkConnectionType.HostAddress:
                        connectionTypeRadioGroup.SelectedIndex = 2;
                        break;
                }
            }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        ///<value>The description of the connection filter.</value>
        public string Description
        {
            get { return descriptionEdit.Text; }
            set
            {
                // Same rule as Address: an empty value leaves the existing text in place.
                if (!string.IsNullOrEmpty(value))
                {
                    descriptionEdit.Text = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the ports.
        /// </summary>
        ///<value>The ports used for the connection filter.</value>
        public string Ports
        {
            get { return portsEdit.Text; }
            set
            {
                // Because empty assignments are ignored, IsValidPortString cannot blank the box
                // when trimming leaves nothing.
                if (!string.IsNullOrEmpty(value))
                {
                    portsEdit.Text = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [recursively set].
        /// </summary>
        /// <value><c>true</c> if [recursively set]; otherwise, <c>false</c>.</value>
        public bool RecurseSubdirectories
        {
            // Read by NetworkShareSubdirectoryCheck; the box is only enabled for UNC paths outside
            // regex mode.
            get { return recursiveCheck.Checked; }
            set { recursiveCheck.Checked = value; }
        }

        /// <summary>
        /// Gets or sets the resource.
        /// </summary>
        ///<value>The resource of the connection filter.</value>
        public string Resource
        {
            get { return resourcesEdit.Text; }
            set
            {
                // Empty values are ignored here too, so IsValidAddress only overwrites the
                // resource box when the split yields a non-empty resource.
                if (!string.IsNullOrEmpty(value))
                {
                    resourcesEdit.Text = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [use regular expression].
        /// </summary>
        /// <value><c>true</c> if [use regular expression]; otherwise, <c>false</c>.</value>
        public bool UseRegularExpression
        {
            // Assigning a different value raises CheckedChanged, so UseRegExpr_CheckedChanged runs
            // and may merge the resource into the address box.
            get { return checkUseRegExpr.Checked; }
            set { checkUseRegExpr.Checked = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [use wildcards].
        /// </summary>
        /// <value><c>true</c> if [use wildcards]; otherwise, <c>false</c>.</value>
        public bool UseWildcards
        {
            // Besides the user and callers, IsValidAddress ticks this box on its own when an IP
            // address contains ? or *.
            get { return checkUseWildcards.Checked; }
            set { checkUseWildcards.Checked = value; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Splits the ports text on commas and adds each token as a dictionary key; a repeated key
        /// throws ArgumentException, which ends the loop with false. Tokens compare as exact
        /// strings, so "80,443,80" fails while "80, 80" passes because " 80" differs from "80".
        /// Empty text yields one empty token and passes.
        /// </summary>
        private bool AllPortsAreUnique()
        {
            var bValidPortsEntered = true;

            var portTokens = Ports.Split(',');
            var portDictionary = new Dictionary<string, string>();
            foreach (var s in portTokens)
            {
                try
                {
                    portDictionary.Add(s, s);
                }
                catch (ArgumentException)
                {
                    bValidPortsEntered = false;
                    break;
                }
            }
            portDictionary = null;
            return bValidPortsEntered;
        }

        /// <summary>
        /// Appends the ports picked in WellKnownPortsDialog, sorted ascending, to the current text.
        /// A comma is inserted only when the text is non-empty and does not already end with one:
        /// "21," plus picks 443 and 80 gives "21,80,443", and empty text gives "80,443". Repeats
        /// are not removed here; AllPortsAreUnique catches them on OK.
        /// </summary>
        private void commonPortsButton_Click(object sender, ButtonPressedEventArgs e)
        {
            using (WellKnownPortsDialog portsDialog = new WellKnownPortsDialog())
            {
                DialogResult dialogResult = portsDialog.ShowDialog(this);
                if (dialogResult == DialogResult.OK)
                {
                    List<int> selectedPorts = portsDialog.Ports;
                    selectedPorts.Sort();
                    StringBuilder ports = new StringBuilder();
                    ports.Append(Ports);
                    foreach (int port in selectedPorts)
                    {
                        if (ports.Length > 0 && !ports.ToString().EndsWith(",", StringComparison.Ordinal))
                        {
                            ports.Append(",");
                        }
                        ports.Append(port.ToString(CultureInfo.InvariantCulture));
                    }
                    Ports = ports.ToString();
                }
            }
        }

        /// <summary>
        /// Chooses example addresses and writes the prompt text shown in the empty address, ports
        /// and resource boxes for the current connection type.
        /// </summary>
        private void ConfigureUIPrompts()
        {
            string ip4ExampleAddress = IPAddress.Loopback.ToString();
            string hostNameExampleAddress = Dns.GetHostName();
            string uncExampleAddress = Dns.GetHostName();

            // Resolves the local host name through DNS; the last IPv4 address in the list becomes
            // the IP example, and the loopback address stays when none is found.
            IPHostEntry hostEntry = Dns.GetHostEntry(hostNameExampleAddress);
            foreach (IPAddress address in hostEntry.AddressList)
            {
                if (address.AddressFamily == AddressFamily.InterNetwork)
                {
                    ip4ExampleAddress = address.ToString();
                }
            }

            // In regex mode the examples become pattern-style strings so the prompts show what a
            // regular expression entry looks like.
            if (checkUseRegExpr.Checked)
            {
                hostNameExampleAddress = "" + Dns.GetHostName() + "/Documents";
                ip4ExampleAddress = "192\\.168\\.[0-9]\\.25[0-5]/Web";
                uncExampleAddress = @"\\" + Dns.GetHostName() + @"\\Documents";
            }

            if (ConnectionType == NetworkConnectionType.HostAddress)
            {
                addressEdit.Properties.NullValuePrompt = Phrase.HostAddressPrompt(hostNameExampleAddress);
                resourcesEdit.Properties.NullValuePrompt = Phrase.HostResourcePrompt;
                portsEdit.Properties.NullValuePrompt = Phrase.HostPortPrompt;
            }
            else if (ConnectionType == NetworkConnectionType.IPAddress)
            {
                addressEdit.Properties.NullValuePrompt = Phrase.IPAddressPrompt(ip4ExampleAddress);
                portsEdit.Properties.NullValuePrompt = Phrase.IPPortPrompt;
                resourcesEdit.Properties.NullValuePrompt = Phrase.IPResourcePrompt;
            }
            else if (ConnectionType == NetworkConnectionType.UNCPath)
            {
                addressEdit.Properties.NullValuePrompt = Phrase.UNCAddressPrompt(uncExampleAddress);
                // UNC connections take no ports, so the ports prompt is blanked.
                portsEdit.Properties.NullValuePrompt = string.Empty;
                resourcesEdit.Properties.NullValuePrompt = Phrase.UNCResourcePrompt;
            }
        }

        /// <summary>
        /// ConnectionType already reflects the new index here. The old address error is cleared,
        /// and the children are revalidated only when the box holds something other than empty text
        /// or a bare two-backslash string.
        /// </summary>
        private void connectionTypeRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            addressEdit.ErrorText = string.Empty;
            if (!string.IsNullOrEmpty(Address) && Address != @"\\")
            {
                ValidateChildren(ValidationConstraints.Enabled);
            }
            ToggleValidGroupControls(ConnectionType);
            ConfigureUIPrompts();
        }

        private void EditNetworkConnectionDialog_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Cancelling stops WinForms entering its context-help cursor mode; help is raised
            // immediately instead through OnHelpRequested.
            e.Cancel = true;
            OnHelpRequested(new HelpEventArgs(Point.Empty));
        }

        /// <summary>
        /// Runs after the caller has set the properties, so the recursion box state matches the
        /// type chosen before ShowDialog.
        /// </summary>
        private void EditNetworkConnectionDialog_Load(object sender, EventArgs e)
        {
            if (ConnectionType == NetworkConnectionType.UNCPath)
            {
                recursiveCheck.Enabled = true;
            }
            else
            {
                recursiveCheck.Enabled = false;
            }

            ConfigureUIPrompts();
        }

        /// <summary>
        /// Only edit mode replaces the designer title and OK caption with localized text.
        /// </summary>
        private void InitDialogText(bool isEdit)
        {
            if (isEdit)
            {
                Text = _language.GetString("EditNetworkConnection");
                okButton.Text = _language.GetString("Ok");
            }
        }

        /// <summary>
        /// Calls IsValidAddress, which may also rewrite the address, ports and resource boxes, then
        /// shows a type-specific error on the address box or clears it.
        /// </summary>
        private bool IsAddressEdit_Valid()
        {
            if (!IsValidAddress(Address))
            {
                string csAddressError = string.Empty;
                switch (ConnectionType)
                {
                    case NetworkConnectionType.IPAddress:
                        csAddressError = _language.GetString("IpAddressFormatError");
                        break;

                    case NetworkConnectionType.UNCPath:
                        csAddressError = _language.GetString("UncPathFormatError");
                        break;

                    case NetworkConnectionType.HostAddress:
                        csAddressError = _language.GetString("HostAddressFormatError");
                        break;
                }
                errorProvider.SetError(addressEdit, csAddressError);
                return false;
            }
            else
            {
                errorProvider.SetError(addressEdit, string.Empty);
                return true;
            }
        }

        /// <summary>
        /// Handles both modes. Outside regex mode, address, ports and resource are checked in that
        /// order and the first failure stops, so later boxes keep their old error state. The
        /// address goes first because its split can fill the ports and resource boxes checked next.
        /// </summary>
        private bool IsDataValidNonRegEx()
        {
            if (!UsingRegularExpressionString())
            {
                if (!IsAddressEdit_Valid())
                {
                    return false;
                }

                if (!IsPortsEdit_Valid())
                {
                    return false;
                }

                if (!IsResourcesEdit_Valid())
                {
                    return false;
                }
            }
            else
            {
                // In regex mode the whole address text is checked as a pattern and the resource is
                // skipped, since regex mode merges it into the address and disables its box; ports
                // are still checked.
                string strError;
                if (!RegularExpressionInterop.ValidateRegularExpressionString(Address, 88, out strError))
                {
                    errorProvider.SetError(addressEdit, strError);
                    return false;
                }

                if (!IsPortsEdit_Valid())
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// An empty ports box is accepted and clears any earlier error.
        /// </summary>
        private bool IsPortsEdit_Valid()
        {
            if (!string.IsNullOrEmpty(Ports))
            {
                if (!IsValidPortString(Ports))
                {
                    errorProvider.SetError(portsEdit, _language.GetString("NetworkConnectionPortsFormatError"));
                    return false;
                }
            }
            errorProvider.SetError(portsEdit, string.Empty);
            return true;
        }

        /// <summary>
        /// An empty resource is accepted here; for UNC paths the need for a share or recursion is
        /// enforced later by NetworkShareSubdirectoryCheck.
        /// </summary>
        private bool IsResourcesEdit_Valid()
        {
            if (!string.IsNullOrEmpty(Resource))
            {
                if (!IsValidResourceString(Resource))
                {
                    errorProvider.SetError(resourcesEdit, _language.GetString("NetworkConnectionResourceFormatError"));
                    return false;
                }
            }
            errorProvider.SetError(resourcesEdit, string.Empty);
            return true;
        }

        /// <summary>
        /// Splits the given text into address, ports and resource with the type's validator, writes
        /// the parts back into their boxes and validates only the address part. Ports and resource
        /// boxes are replaced only when the split returns a non-empty part.
        /// </summary>
        private bool IsValidAddress(string address)
        {
            var bValid = false;

            NetworkConnectionType connectionType = ConnectionType;
            switch (connectionType)
            {
                case NetworkConnectionType.IPAddress:
                    {
                        string strAddress;
                        string strPorts;
                        string strResource;
                        IpAddressValidator.SplitAddress(address, out strAddress, out strPorts, out strResource);
                        // If the split returns an empty address, the setter ignores it and the box
                        // keeps its old text, while the empty part is what gets validated.
                        Address = strAddress;

                        if (strPorts.Length > 0)
                        {
                            Ports = strPorts;
                        }

                        if (strResource.Length > 0)
                        {
                            Resource = strResource;
                        }
                        bValid = IpAddressValidator.IsValidAddress(strAddress);

                        // Reads the box after the write-back, so only the address part is searched
                        // for wildcards; the box is ticked but never unticked here.
                        if (addressEdit.Text.Contains("?") || addressEdit.Text.Contains("*"))
                        {
                            checkUseWildcards.Checked = true;
                        }

                        break;
                    }

                case NetworkConnectionType.UNCPath:
                    {
                        // An empty UNC address skips the split and is validated as an empty
                        // string.
                        string strAddress = string.Empty;
                        if (!string.IsNullOrEmpty(address))
                        {
                            string strResource;
                            UncPathValidator.SplitAddress(address, out strAddress, out strResource);
                            Address = strAddress;
                            if (strResource.Length > 0)
                            {
                                Resource = strResource;
                            }
                        }

                        bValid = UncPathValidator.IsValidPath(strAddress);

                        break;
                    }

                case NetworkConnectionType.HostAddress:
                    {
                        string strAddress;
                        string strPorts;
                        string strResource;

                        HostNameAddressValidator.SplitAddress(address, out strAddress, out strPorts, out strResource);
                        Address = strAddress;
                        if (strPorts.Length > 0)
                        {
                            Ports = strPorts;
                        }

                        if (strResource.Length > 0)
                        {
                            Resource = strResource;
                        }
                        bValid = HostNameAddressValidator.IsValidAddress(strAddress);
                        break;
                    }
            }
            return bValid;
        }

        /// <summary>
        /// Trims spaces and leading colons and writes the result back before validating, so "
        /// :80,443 " becomes "80,443" in the box.
        /// </summary>
        private bool IsValidPortString(string ports)
        {
            ports = ports.Trim();
            ports = ports.TrimStart(new char[] { ':' });
            Ports = ports;
            return NetworkConnectionPortValidator.IsValidPortString(ports);
        }

        /// <summary>
        /// Trims and writes back the resource, validates it for the current type, and on success
        /// normalizes separators with exactly one leading one. For host or IP, "\docs\a" becomes
        /// "/docs/a" and "//docs" becomes "/docs"; for UNC, "docs/a" becomes "\docs\a".
        /// </summary>
        private bool IsValidResourceString(string inputresource)
        {
            inputresource = inputresource.Trim();
            Resource = inputresource;
            bool bValid = NetworkConnectionResourceValidator.IsValidPath(inputresource, ConnectionType);

            if (bValid)
            {
                switch (ConnectionType)
                {
                    case NetworkConnectionType.HostAddress:
                        inputresource = inputresource.Replace(@"\", @"/");
                        inputresource = inputresource.TrimStart(new[] { '/' });
                        inputresource = inputresource.Insert(0, @"/");
                        Resource = inputresource;
                        break;

                    case NetworkConnectionType.IPAddress:
                        inputresource = inputresource.Replace(@"\", @"/");
                        inputresource = inputresource.TrimStart(new[] { '/' });
                        inputresource = inputresource.Insert(0, @"/");
                        Resource = inputresource;
                        break;

                    case NetworkConnectionType.UNCPath:
                        inputresource = inputresource.Replace(@"/", @"\");
                        inputresource = inputresource.TrimStart(new[] { '\\' });
                        inputresource = inputresource.Insert(0, @"\");
                        Resource = inputresource;
                        break;
                }
            }
            return bValid;
        }

        /// <summary>
        /// Only UNC connections are constrained: they need a resource or the recursion flag. Every
        /// other type passes.
        /// </summary>
        private bool NetworkShareSubdirectoryCheck()
        {
            var bValid = true;
            if (ConnectionType == NetworkConnectionType.UNCPath)
            {
                if (Resource.Length == 0 && !RecurseSubdirectories)
                {
                    bValid = false;
                }
            }
            return bValid;
        }

        /// <summary>
        /// Checks run in order and DialogResult is set only at the end, which closes the modal
        /// form; the OK button has no DialogResult of its own, so any failure leaves the dialog
        /// open. A UNC entry outside regex mode gets only the share check, while all other entries
        /// go through the port uniqueness, total length and port wildcard checks.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (!IsDataValidNonRegEx())
            {
                return;
            }

            if (ValidateChildren(ValidationConstraints.Enabled))
            {
                if (UsingRegularExpressionString() == false && ConnectionType == NetworkConnectionType.UNCPath)
                {
                    if (NetworkShareSubdirectoryCheck())
                    {
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        XtraMessageBox.Show(this, _language.GetString("NetworkShareNeedsShareName"), _language.GetString("ErrorNetworkConnection"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else if (AllPortsAreUnique())
                {
                    if (WithinOverallMaxLengthLimit())
                    {
                        if (!PortsContainWildcards())
                        {
                            this.DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            XtraMessageBox.Show(this, _language.GetString("PortsWildcardsNotAllowed"), _language.GetString("ErrorNetworkConnection"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        XtraMessageBox.Show(this, _language.GetString("NetworkConnectionPathTooLong"), _language.GetString("ErrorNetworkConnection"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    XtraMessageBox.Show(this, _language.GetString("DuplicatePortsText"), _language.GetString("DuplicatePortsCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private bool PortsContainWildcards()
        {
            // Either ? or * anywhere in the ports text counts, so "80,8*" is rejected; the
            // non-short-circuit | gives the same result as ||.
            return Ports.Contains("?") | Ports.Contains("*");
        }

        private void portsEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
        }

        /// <summary>
        /// IP and host types enable ports and show the HTTPS warning and marker labels. UNC writes
        /// an empty string to the ports box directly, since the Ports setter ignores empty values,
        /// disables it and enables recursion.
        /// </summary>
        private void ToggleValidGroupControls(NetworkConnectionType connectionType)
        {
            switch (connectionType)
            {
                case NetworkConnectionType.HostAddress:
                case NetworkConnectionType.IPAddress:
                    portsEdit.Enabled = true;
                    recursiveCheck.Enabled = false;
                    labelHttpsWarning.Visible = true;
                    labelHttpsWarningStar.Visible = true;
                    pathstar.Visible = true;
                    break;

                case NetworkConnectionType.UNCPath:
                    portsEdit.Text = string.Empty;
                    portsEdit.Enabled = false;
                    recursiveCheck.Enabled = true;
                    labelHttpsWarning.Visible = false;
                    labelHttpsWarningStar.Visible = false;
                    pathstar.Visible = false;
                    break;
            }

            // In regex mode the regex layout is applied after the type layout, overriding the
            // enable states set above.
            if (checkUseRegExpr.Checked)
            {
                ToggleValidRxControls(false);
            }
        }

        /// <summary>
        /// Passing false merges the resource into the address: "\\srv" plus "\share" becomes
        /// "\\srv\share", then it empties the resource box and unticks wildcards and recursion.
        /// Passing true only re-enables controls and restores the label; the merged text is not
        /// split back.
        /// </summary>
        private void ToggleValidRxControls(bool bEnabled)
        {
            resourcesEdit.Enabled = bEnabled;
            checkUseWildcards.Enabled = bEnabled;
            recursiveCheck.Enabled = bEnabled;

            if (!bEnabled)
            {
                addressLabel.Text = _language.GetString("RegularExpressionLabelText");
                checkUseWildcards.Checked = bEnabled;
                recursiveCheck.Checked = bEnabled;
                string strAddress = addressEdit.Text + resourcesEdit.Text;
                resourcesEdit.Text = string.Empty;
                addressEdit.Text = strAddress;
            }
            else
            {
                addressLabel.Text = _language.GetString("NetworkConnectionAddressLabelTextHost");
            }
        }

        /// <summary>
        /// Same as ToggleValidRxControls except the recursion box is left alone, since only UNC
        /// paths use it.
        /// </summary>
        private void ToggleValidRxControlsForIPAndHostName(bool bEnabled)
        {
            resourcesEdit.Enabled = bEnabled;
            checkUseWildcards.Enabled = bEnabled;

            if (!bEnabled)
            {
                addressLabel.Text = _language.GetString("RegularExpressionLabelText");
                checkUseWildcards.Checked = bEnabled;
                string strAddress = addressEdit.Text + resourcesEdit.Text;
                resourcesEdit.Text = string.Empty;
                addressEdit.Text = strAddress;
            }
            else
            {
                addressLabel.Text = _language.GetString("NetworkConnectionAddressLabelTextHost");
            }
        }

        private void UseRegExpr_CheckedChanged(object sender, EventArgs e)
        {
            // Controls are enabled when the regex box is cleared and disabled when it is ticked.
            var bEnabled = !checkUseRegExpr.Checked;

           if (connectionTypeRadioGroup.SelectedIndex == 1)//UNC type
           {
                ToggleValidRxControls(bEnabled);
            } 
           else 
            { 
               ToggleValidRxControlsForIPAndHostName(bEnabled);
            }

            // Any old address error came from the ordinary format check and no longer applies once
            // regex mode is in effect.
            if (UsingRegularExpressionString())
            {
                errorProvider.SetError(addressEdit, string.Empty);
            }
            ConfigureUIPrompts();
        }

        /// <summary>
        /// Regex mode counts only when the box is ticked and the address is not blank; with a blank
        /// address validation falls back to the ordinary per-field checks.
        /// </summary>
        private bool UsingRegularExpressionString()
        {
            if (UseRegularExpression && !string.IsNullOrWhiteSpace(addressEdit.Text.ToString()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The combined path built by NetworkConnectionConverter.ToPath may be at most 400
        /// characters; exactly 400 passes and 401 fails.
        /// </summary>
        private bool WithinOverallMaxLengthLimit()
        {
            var condition = true;
            var nAllowedMax = 400;
            if (NetworkConnectionConverter.ToPath(Address, Ports, Resource).Length > nAllowedMax)
            {
                condition = false;
            }
            return condition;
        }
        #endregion
    }
}
