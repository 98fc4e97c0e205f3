/*
 * Collects client device entries and hands them back through ClientDevices with DialogResult set
 * to OK. Entries come from a computer picker opened by the text box's button, which may add
 * several names, or from the typed text, which the OK button adds once IsDataValid accepts it.
 * Typed text is checked in one of three ways: as a single host name or IP address when
 * AddingEPAOrRAEndpoint was set, as a regular expression when that box is checked and the text is
 * not blank, or otherwise as a computer name or IPv4 pattern with wildcards and ranges, rejecting
 * entries already in the constructor's list. Callers set the properties before showing the dialog,
 * because Load applies ClientDeviceText and DialogTitle.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using AM.Controls;
using AM.Utilities;
using AM.Language;
using CommonDialogs;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

namespace AM.Dialogs
{
    public partial class ClientDeviceSelectionDialog : XtraForm
    {
        /// <summary>
        /// Passed to HelpController.ShowHelp whenever help is requested, whether by F1 or by the
        /// help button.
        /// </summary>
        private const int helpId = 620;

        /// <summary>
        /// Accepted entries are appended here and returned as-is through ClientDevices, so the
        /// caller sees this same list object.
        /// </summary>
        private readonly List<string>
            _newDevices = new List<string>();

        /// <summary>
        /// Replaced by the constructor argument; used only for the duplicate check in the plain
        /// name or IP path.
        /// </summary>
        private readonly List<string>
            devicesAlreadyAdded = new List<string>();

        private readonly LanguageSupport
            language = new LanguageSupport();

        /// <summary>
        /// When true, IsDataValid ignores the regex and wildcard rules and accepts only a single
        /// host name or a single IP address.
        /// </summary>
        private bool _addingEPAOrRAEndpoint;
        /// <summary>
        /// True by default, so '*' and '?' pass ValidateComputerName and only '.' is rejected
        /// there.
        /// </summary>
        private bool _bComputerNameWildCardsAllowed = true;
        /// <summary>
        /// Set by IsDataValid's plain path and cleared after a picker selection; the endpoint and
        /// regex paths leave it unchanged.
        /// </summary>
        private bool _bIPAddress;
        private bool _bSingleSelect;
        /// <summary>
        /// Bound to the text box at Load, then overwritten from tbComputer.Text and trimmed during
        /// validation, so it holds the value that gets added.
        /// </summary>
        private string _strClientDevice;
        /// <summary>
        /// An empty title leaves whatever title InitDialogText or the designer set.
        /// </summary>
        private string _strDialogTitle = "";

        /// <summary>
        /// InitializeComponent must run first, because InitDialogText and UpdateRegexControls touch
        /// controls it creates; UpdateRegexControls aligns the match boxes with the initial regex
        /// checkbox state.
        /// </summary>
        public ClientDeviceSelectionDialog(List<string> devicesAdded, bool isEdit)
        {
            devicesAlreadyAdded = devicesAdded;
            InitializeComponent();
            InitDialogText(isEdit);
            UpdateRegexControls();

            HelpRequested += ClientDeviceSelectionDialog_HelpRequested;
        }

        public bool AddingEPAOrRAEndpoint
        {
            set { _addingEPAOrRAEndpoint = value; }
        }

        public bool AreComputerNameWildcardsAllowed
        {
            get { return _bComputerNameWildCardsAllowed; }
            set { _bComputerNameWildCardsAllowed = value; }
        }

        /// <summary>
        /// Returns the backing list itself rather than a copy.
        /// </summary>
        public List<string> ClientDevices
        {
            get { return _newDevices; }
        }

        public string ClientDeviceText
        {
            get { return _strClientDevice; }
            set { _strClientDevice = value; }
        }

        public string DialogTitle
        {
            get { return _strDialogTitle; }
            set { _strDialogTitle = value; }
        }

        public bool IsIPAddress
        {
            get { return _bIPAddress; }
        }

        public bool RegularExpressionHostMatch
        {
            get { return checkRegexHostMatch.Checked; }
            set { checkRegexHostMatch.Checked = value; }
        }

        public bool RegularExpressionHostMatchEnabled
        {
            get { return checkRegexHostMatch.Enabled; }
            set { checkRegexHostMatch.Enabled = value; }
        }

        public bool RegularExpressionIPMatch
        {
            get { return checkRegexIPMatch.Checked; }
            set { checkRegexIPMatch.Checked = value; }
        }

        public bool RegularExpressionIPMatchEnabled
        {
            get { return checkRegexIPMatch.Enabled; }
            set { checkRegexIPMatch.Enabled = value; }
        }

        public bool SingleSelect
        {
            get { return _bSingleSelect; }
            set { _bSingleSelect = value; }
        }

        /// <summary>
        /// Changing the value raises CheckedChanged, which runs UseRegExpr_CheckedChanged and
        /// resets both match boxes.
        /// </summary>
        public bool UseRegularExpression
        {
            get { return checkUseRegExpr.Checked; }
            set { checkUseRegExpr.Checked = value; }
        }

        #region Validation Methods

        /// <summary>
        /// Normalizes _strClientDevice in place: surrounding whitespace, then leading backslashes
        /// are removed, so " \\\\PC01 " becomes "PC01" and later checks and the duplicate test see
        /// "PC01". Text that is empty after trimming fails. '.', '*', '?' and '-' are not rejected
        /// here, so IP patterns and wildcards reach the later checks.
        /// </summary>
        private bool BasicValidation()
        {
            var
                returnValue = true;
            _strClientDevice = _strClientDevice.Trim();
            _strClientDevice = _strClientDevice.TrimStart('\\');

            if (_strClientDevice.Length > 0)
            {
                // device name can't have these characters
                var
                    badChars = " ~!'#$^&()=+[]{}\\|;:',<>/\"".ToCharArray();
                if (-1 != _strClientDevice.IndexOfAny(badChars))
                {
                    returnValue = false;
                }
            }
            else
            {
                returnValue = false;
            }

            return returnValue;
        }

        private void btnBrowseComputers_Click(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                using (var p = new ComputerPicker(false))
                {
                    // A user domain equal to the machine name means a local account, so domain
                    // lookup is turned off in that case.
                    p.DomainLookup =
                        !Environment.UserDomainName.Equals(
                            SystemInformation.ComputerName,
                            StringComparison.OrdinalIgnoreCase);

                    if (_bSingleSelect)
                    {
                        p.MultipleSelection = false;
                    }
                    else
                    {
                        p.MultipleSelection = true;
                    }

                    p.ClearFetchedAttributes();

                    // Names chosen here skip IsDataValid, so neither the format rules nor the
                    // duplicate check apply; each NetBIOS name is trimmed and appended, and the
                    // form closes.
                    if ((p.DoModal(this) == DialogResult.OK) &&
                        (p.SelectedComputers.Count > 0))
                    {
                        foreach (Computer comp in p.SelectedComputers)
                        {
                            _newDevices.Add(comp.NetbiosName.Trim());
                        }

                        _bIPAddress = false;
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                }
            }
            catch
            {
                XtraMessageBox.Show(this, language.GetString("ClientBrowseErrorText"),
                                   language.GetString("ClientBrowseErrorTitle"),
                                   MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// When validation fails, DialogResult is left unset, so the modal form stays open with the
        /// error shown. The extra Trim matters on the regex path, where _strClientDevice is the raw
        /// text box value.
        /// </summary>
        private void btnComputerNameOK_Click(object sender, EventArgs e)
        {
            if (IsDataValid())
            {
                _newDevices.Add(_strClientDevice.Trim());
                DialogResult = DialogResult.OK;
            }
        }

        private void ClientDeviceSelectionDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpController.ShowHelp(helpId);
            // Marking the event handled stops it from being passed on further.
            hlpevent.Handled = true;
        }

        /// <summary>
        /// The binding is added here rather than in the constructor, so a ClientDeviceText set
        /// before showing appears in the box. Because Load runs after the constructor, a non-empty
        /// DialogTitle overrides the edit-mode title.
        /// </summary>
        private void ClientDeviceSelectionDialog_Load(object sender, EventArgs e)
        {
            tbComputer.DataBindings.Add("Text", this, "ClientDeviceText");

            if (_strDialogTitle.Length != 0)
            {
                Text = _strDialogTitle;
            }

            SetResources();
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            // Raises HelpRequested so the button and F1 share one handler.
            OnHelpRequested(new HelpEventArgs(Point.Empty));
        }

        private void InitDialogText(bool isEdit)
        {
            if (isEdit)
            {
                Text = DialogResources.ClientDeviceSelectionDialogEditModeTitle;
                btnComputerNameOK.Text = DialogResources.OKButtonText;
            }
        }

        private bool IsDataValid()
        {
            var
                returnValue = true;

            // Reads the control directly instead of relying on the binding having pushed the value
            // yet.
            _strClientDevice = tbComputer.Text;

            // Host name is tried first and IP address only as a fallback; either success clears
            // the error.
            if (_addingEPAOrRAEndpoint)
            {
                returnValue = SingleHostNameValidator.IsValidName(_strClientDevice);
                if (returnValue)
                {
                    _strClientDevice = tbComputer.Text;
                    errorProvider.SetError(tbComputer, string.Empty);
                }
                else
                {
                    returnValue = SingleIpAddressValidator.IsValidAddress(_strClientDevice);
                    if (returnValue)
                    {
                        _strClientDevice = tbComputer.Text;
                        errorProvider.SetError(tbComputer, string.Empty);
                    }
                    else
                    {
                        errorProvider.SetError(tbComputer, language.GetString("EndpointNameAddressIncorrectFormat"));
                    }
                }
            }
            else if (!UsingRegularExpressionString())
            {
                var
                    errorText = "";
                _bIPAddress = false;
                if (!BasicValidation())
                {
                    errorText = language.GetString("BadFormatDeviceError");
                    returnValue = false;
                }

                if (returnValue)
                {
                    if (!ValidateComputerName())
                    {
                        if (!ValidateIPAddress())
                        {
                            errorText = language.GetString("NotValidDeviceFormatError");
                            returnValue = false;
                        }
                        else
                        {
                            _bIPAddress = true;
                        }
                    }
                    else
                    {
                        _bIPAddress = false;
                    }
                }

                // List.Contains uses ordinal, case-sensitive string equality on the trimmed text,
                // so "pc01" is not a duplicate of "PC01".
                if (returnValue && devicesAlreadyAdded.Contains(_strClientDevice))
                {
                    errorText = language.GetString("DuplicateDeviceError");
                    returnValue = false;
                }

                if (returnValue)
                {
                    errorProvider.SetError(tbComputer, string.Empty);
                }
                else
                {
                    errorProvider.SetError(tbComputer, errorText);
                }
            }
            else
            {
                // The helper's error text is shown on the text box as it stands.
                string
                    rxErrorText;
                if (
                    !
                    RegularExpressionInterop.ValidateRegularExpressionString(
                        _strClientDevice,
                        72,
                        out rxErrorText))
                {
                    errorProvider.SetError(tbComputer, rxErrorText);
                    returnValue = false;
                }
                else if (!RegularExpressionHostMatch && !RegularExpressionIPMatch)
                {
                    var error = language.GetString("RxMatchHostOrIPError");
                    errorProvider.SetError(checkRegexHostMatch, error);
                    returnValue = false;
                }
            }

            return returnValue;
        }

        private void SetResources()
        {
            helpButton.SetImage(DialogResources.Active_help_16);
        }

        /// <summary>
        /// The match boxes are enabled only while regex mode is checked.
        /// </summary>
        private void UpdateRegexControls()
        {
            if (UseRegularExpression)
            {
                RegularExpressionHostMatchEnabled = true;
                RegularExpressionIPMatchEnabled = true;
            }
            else
            {
                RegularExpressionHostMatchEnabled = false;
                RegularExpressionIPMatchEnabled = false;
            }
        }

        /// <summary>
        /// Turning regex mode on always starts with both match boxes checked, and turning it off
        /// unchecks both, so earlier choices are lost.
        /// </summary>
        private void UseRegExpr_CheckedChanged(object sender, EventArgs e)
        {
            if (UsingRegularExpressionString())
            {
                errorProvider.SetError(tbComputer, string.Empty);
            }

            UpdateRegexControls();
            if (UseRegularExpression)
            {
                RegularExpressionHostMatch = true;
                RegularExpressionIPMatch = true;
            }
            else
            {
                RegularExpressionHostMatch = false;
                RegularExpressionIPMatch = false;
            }
        }

        private bool UsingRegularExpressionString()
        {
            if (UseRegularExpression && !string.IsNullOrWhiteSpace(tbComputer.Text))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The only rule here is character exclusion. With wildcards allowed only '.' fails, so
        /// "WS-??" passes; without them '.', '*' and '?' all fail. Any dotted text therefore goes
        /// to ValidateIPAddress.
        /// </summary>
        private bool ValidateComputerName()
        {
            var
                returnValue = true;

            // check for wildcard computer names
            var
                badChars = ".*?";
            if (_bComputerNameWildCardsAllowed)
            {
                badChars = ".";
            }

            if (_strClientDevice.IndexOfAny(badChars.ToCharArray()) != -1)
            {
                returnValue = false;
            }

            return returnValue;
        }

        private bool ValidateIPAddress()
        {
            var
                returnValue = true;
            var
                ipLength = 4;
            var
                sections = _strClientDevice.Split('.');

            if (sections.Length != ipLength)
            {
                returnValue = false;
            }

            if (returnValue)
            {
                foreach (var sect in sections)
                {
                    // Marks the section as already handled so the later branches skip it.
                    var
                        visited = false;
                    if (0 == sect.Length)
                    {
                        returnValue = false;
                        visited = true;
                    }

                    if (returnValue && !visited)
                    {
                        // "1*" is rejected because a section containing '*' must be only that
                        // character.
                        if (-1 != sect.IndexOf('*')) // only single ip wildcard
                        {
                            if (1 != sect.Length)
                            {
                                returnValue = false;
                            }
                            visited = true;
                        }
                    }
                    if (returnValue && !visited)
                    {
                        if (-1 != sect.IndexOf('-')) // range wildcard
                        {
                            var
                                rangeChar = "-";
                            var
                                range = sect.Split(rangeChar.ToCharArray());
                            // "1-2-3" splits into three parts and fails; "-5" splits into "" and
                            // "5", and the empty start then fails to convert.
                            if (2 != range.Length)
                            {
                                returnValue = false;
                            }
                            else
                            {
                                try
                                {
                                    var
                                        start = Convert.ToInt32(range[0], NumberFormatInfo.InvariantInfo);
                                    var
                                        end = Convert.ToInt32(range[1], NumberFormatInfo.InvariantInfo);
                                    // The start must be strictly lower, so "5-5" and "9-3" are
                                    // rejected.
                                    if (start >= end)
                                    {
                                        returnValue = false;
                                    }
                                    if ((start < 0) || (start > 255) || (end < 0) || (end > 255))
                                    {
                                        returnValue = false;
                                    }
                                }
                                catch (Exception)
                                {
                                    // FormatException for non-digits and OverflowException for
                                    // huge values both end up here.
                                    returnValue = false;
                                    visited = true;
                                }
                            }
                            visited = true;
                        }
                    }
                    if (returnValue && !visited)
                    {
                        try
                        {
                            // Leading zeros are accepted, so "010" is read as 10.
                            var
                                num = Convert.ToInt32(sect, NumberFormatInfo.InvariantInfo);
                            if ((num < 0) || (num > 255))
                            {
                                returnValue = false;
                            }
                        }
                        catch (Exception)
                        {
                            returnValue = false;
                            visited = true;
                        }
                    }
                }
            }

            return returnValue;
        }

        #endregion
    }
}
