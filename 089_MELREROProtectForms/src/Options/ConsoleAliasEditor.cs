/*
 * Lets the user edit the list of host names and IP addresses in the console certificate, then
 * re-issues that certificate and restarts the console service. When the form is shown, it loads
 * the names the current certificate holds, orders them into the editable memo and lists the
 * machine's own computer names read-only. It then counts Windows agents older than a set version
 * and either shows a warning with an encoding checkbox or ticks that checkbox silently. Update
 * validates every line, asks for confirmation, re-issues the certificate, may schedule a policy
 * sync, restarts the service and sets DoExit. Cancel stops the pending agent count through the
 * shared _cts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Security;
using MELRERO.Branding;
using MELRERO.CA;
using MELRERO.Core;
using MELRERO.Deployment;
using MELRERO.UI.Controllers;
using MELRERO.UI.UserControls;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Machines;

namespace MELRERO.Protect.Forms.Options
{
    /// <summary>
    /// Re-issues the Console Service certificate with updated Subject Alternative Name values.
    /// </summary>
    public sealed class ConsoleAliasEditor : STForm 
    {
        /// <summary>
        /// Agents below this version are counted in OnShownAsync, and the same value is printed in
        /// the warning text.
        /// </summary>
        private readonly static Version MaximumAgentFrameworkVersion = new Version(9, 4, 34401, 0);
        /// <summary>
        /// Set true only after the console service restart returns, so a failed re-issue or restart
        /// leaves it false.
        /// </summary>
        private bool _doExit;

        private IContainer components;
        private STSimpleButton btnUpdate;
        private STMemoEdit txtHosts;
        private STLayoutControl pnlNavigationButtons;
        private STLayoutControlGroup Root;
        private DXErrorProvider ep;
        private STMemoEdit txtAlwaysAdded;
        private STCheckBox chkProperIPAddressEncoding;
        private STLayoutControl pnlConsoleAliasEditor;
        private STLayoutControlGroup cancellable;
        private LayoutControlItem lcTxtHosts;
        private LayoutControlItem lcTxtAlwaysAdded;
        private LayoutControlItem lcChkProperIPAddressEncoding;
        private STSimpleButton btnCancel;
        private LayoutControlItem lcBtnCancel;
        private LayoutControlItem lcBtnUpdate;
        private EmptySpaceItem emptySpaceItem1;
        private STLabel lblProperIPAddressEncoding;
        private LayoutControlItem lcLblProperIPAddressEncoding;

        /// <summary>
        /// This instance can cancel its asynchronous operation.
        /// </summary>
        private CancellationTokenSource _cts = new CancellationTokenSource();

        public ConsoleAliasEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Read by the caller after the dialog closes, to learn whether the re-issue and restart
        /// finished.
        /// </summary>
        internal bool DoExit => _doExit;

        protected override async Task OnShownAsync( )
        {
            // The memos are filled before the awaited agent count, so they hold data even if that
            // count is canceled.
            var previous = LoadPreviousAliases();
            BindPreviousAliases(previous);
            BindAlwaysAdded();

            try
            {
                // ConfigureAwait(true) resumes on the UI thread, which the control updates below
                // need; BtnCancelClick cancels this token.
                int counter = await AgentController.FindNumberOfWindowsAgentsOlderThanVersionAsync(MaximumAgentFrameworkVersion, _cts.Token).ConfigureAwait(true);

                // With outdated agents (for example a counter of 3), the checkbox and warning
                // label start hidden and are shown here with the box left unticked; with a counter
                // of 0 the box stays hidden but is ticked, so IP entries are later passed as real
                // IP addresses.
                if (counter > 0)
                {
                    lcChkProperIPAddressEncoding.SetVisibility(true);
                    lcLblProperIPAddressEncoding.SetVisibility(true);

                    string message = string.Format(CultureInfo.CurrentCulture, FormResources.IPAddressEncodingWarning_2, MaximumAgentFrameworkVersion, counter);
                    string banged = FormResources.WarningBang;

                    // The label allows HTML strings, so the warning symbol renders in bold ahead
                    // of the message.
                    lblProperIPAddressEncoding.Text = string.Format(CultureInfo.InvariantCulture, "<b>{0}</b> {1}", banged, message);
                }
                else
                {
                    chkProperIPAddressEncoding.Checked = true;
                }

                // Reached only once the count finishes, so the update button is enabled only after
                // loading ends.
                ToggleUIWhileLoading(true);
            }
            catch (OperationCanceledException)
            {
                // A canceled count closes the form without enabling anything.
                Trace.Out().Verbose("Canceled");
                Close();
            }
        }

        protected override void SetResources( )
        {
            GetHelpProvider().Register(this, HelpTopicIds.Console);
        }

        /// <summary>
        /// True enables the update button and stops the busy indicator; false starts the indicator
        /// over the editor panel.
        /// </summary>
        protected override void ToggleUIWhileLoading(bool enabled)
        {
            btnUpdate.Enabled = enabled;

            if (enabled)
            {
                StopBusyIndicator();
            }
            else
            {
                StartBusyIndicator(pnlConsoleAliasEditor);
            }
        }

        /// <summary>
        /// Parses with the encoding flag off, so IP entries count as host names and only entries
        /// Uri.CheckHostName rejects become errors; the message is a header, a blank line, then
        /// each bad entry indented four spaces on its own line.
        /// </summary>
        private bool AllEntriesAreValid(out string errorMessage)
        {
            var results = ParseAliasNames(false);

            bool valid = results.Errors.Count == 0;

            if (valid)
            {
                errorMessage = string.Empty;
            }
            else
            {
                var error = new StringBuilder();

                error.AppendLine(FormResources.PrefixHostnamesNotValid).AppendLine();

                foreach (string item in results.Errors )
                {
                    error.AppendFormat(CultureInfo.CurrentCulture, "    {0}", item).AppendLine();
                }

                errorMessage = error.ToString();
            }

            return valid;
        }

        /// <summary>
        /// Writes the fully qualified, NetBIOS and plain host names, dropping case-insensitive
        /// repeats, so a NetBIOS name "PC" and host name "pc" appear once.
        /// </summary>
        private void BindAlwaysAdded()
        {
            txtAlwaysAdded.Text = null;

            // 3 Fully Qualified Name
            // 1 Computer NetBIOS
            // 0 Hostname
            var inflexible = new[]
                             {
                                 EnvironmentExtensions.GetComputerName(ComputerNameFormat.FullyQualifiedName),
                                 EnvironmentExtensions.GetComputerName(ComputerNameFormat.NetBIOS),
                                 EnvironmentExtensions.GetComputerName(ComputerNameFormat.Hostname),
                             };

            var all = inflexible.Distinct(StringComparer.OrdinalIgnoreCase);

            var result = string.Join(Environment.NewLine, all);

            txtAlwaysAdded.Text = result;

            txtAlwaysAdded.ApplyReadOnlyStyle();
        }

        /// <summary>
        /// Each entry gets its own line with a trailing newline; ParseAliasNames later drops the
        /// resulting blank line. Any InvalidOperationException while building the list is logged,
        /// shown, and ends the application.
        /// </summary>
        private void BindPreviousAliases(HashSet<string> previous)
        {
            try
            {
                txtHosts.Text = null;

                var sb = new StringBuilder();

                var prioritized = GetPrioritizedAddress(previous);

                foreach (var item in prioritized)
                {
                    sb.AppendLine(item);
                }

                txtHosts.Text = sb.ToString();
            }
            catch (InvalidOperationException ex)
            {
                string appName = PropertiesController.GetApplicationName();
                Trace.Out().Critical(ex);
                STMessageBox.ShowError(this, string.Format(CultureInfo.CurrentCulture, FormResources.ConsoleCertWentGreaterThan88Mph, appName), appName);
                Application.Exit();
            }
        }

        /// <summary>
        /// Canceling the token ends the agent count still running in OnShownAsync before the form
        /// closes.
        /// </summary>
        private void BtnCancelClick(object sender, EventArgs e)
        {
            _cts.Cancel();
            Close();
        }

        /// <summary>
        /// Clears old errors, validates, shows the error list as a top-left icon on the memo, asks
        /// for confirmation, then re-issues. CancellationToken.None means the Cancel button cannot
        /// stop the re-issue.
        /// </summary>
        private async void BtnUpdateClick(object sender, EventArgs e)
        {
            ClearErrorIndicator();

            string reason;
            bool valid = AllEntriesAreValid(out reason);

            if (!valid)
            {
                ep.SetIconAlignment(txtHosts, ErrorIconAlignment.TopLeft);
                ep.SetError(txtHosts, reason);
                return;
            }

            string message = string.Format(CultureInfo.CurrentCulture,  FormResources.UpdatingWillForceClose_2, Branded.ConsoleServiceDisplayName, PropertiesController.GetApplicationName());
            // The confirmation text is the force-close message, a blank line, then the
            // background-operations warning.
            string buttonWarning = string.Format(CultureInfo.CurrentCulture, "{0}{1}{1}{2}", message, Environment.NewLine, FormResources.CanceledBackgroundOperationsWarning);

            if (DialogResult.No ==
                STMessageBox.ShowContinueQuestion(this, buttonWarning, FormResources.Update, FormResources.OperationMayTakeAWhile))
            {
                return;
            }

            await UpdateAndRestartAsync(CancellationToken.None).ConfigureAwait(true);
        }

        private void ClearErrorIndicator()
        {
            ep.ClearErrors();
        }

        /// <summary>
        /// RequiresRestart is set before the restart is awaited; if the restart throws, _doExit
        /// stays false and the exception goes to the caller.
        /// </summary>
        private async Task CompleteAliasChangeAsync()
        {
            ConsoleServiceController.RequiresRestart = true;

            await ConsoleServiceController.RestartAsync(StateEventAggregator.Default).ConfigureAwait(true);
            _doExit = true;

            StopBusyIndicator();

            Close();
        }

        private static List<string> GetPrioritizedAddress(HashSet<string> previous)
        {
            var prioritized = new List<string>();
            var uniqueNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            
            // 1 Computer NetBIOS
            string netbios = EnvironmentExtensions.GetComputerName(ComputerNameFormat.NetBIOS);
            // Contains uses the set's own comparer, which is case-insensitive when the set comes
            // from LoadPreviousAliases.
            if (previous.Contains(netbios))
            {
                uniqueNames.Add(netbios);
                prioritized.Add(netbios);
            }

            // 3 Fully Qualified Name
            string fqdn = EnvironmentExtensions.GetComputerName(ComputerNameFormat.FullyQualifiedName);
            // Skipped when the fully qualified name equals the NetBIOS name, ignoring case.
            if (previous.Contains(fqdn) && !uniqueNames.Contains(fqdn))
            {
                uniqueNames.Add(fqdn);
                prioritized.Add(fqdn);
            }
            
            // The hostnames should come first, then IPv4 and lastly IPv6,
            var otherhostnames = new List<string>();
            var ipv4Addresses = new List<string>();
            var ipv6Addresses = new List<string>();

            foreach (string item in previous)
            {
                IPAddress ipAddress;
                // Any entry that IPAddress.TryParse rejects is treated as a host name.
                if (IPAddress.TryParse(item, out ipAddress))
                {
                    if (IPAddress.IsLoopback(ipAddress))
                    {
                        continue;
                    }

                    if (ipAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                        // ipv4
                        ipv4Addresses.Add(item);
                    }

                    if (ipAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                    {
                        // ipv6
                        ipv6Addresses.Add(item);
                    }
                }
                else
                {
                    // hostname
                    otherhostnames.Add(item);
                }
            }

            var sorted = otherhostnames.Concat(ipv4Addresses).Concat(ipv6Addresses);

            // The filter runs lazily while uniqueNames grows, so a name already placed first is
            // not added twice.
            foreach (string item in sorted.Where(s => !uniqueNames.Contains(s)))
            {
                uniqueNames.Add(item);
                prioritized.Add(item);
            }

            return prioritized;
        }

        private static HashSet<string> LoadPreviousAliases()
        {
            var allNames = ConsoleCertificateManager.FindConsoleCertificateSubjectAlternativeNames().GetAllNames();
            // Case-insensitive, so names that differ only in case collapse into one entry.
            return new HashSet<string>(allNames, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Convert the text lines into distinct items including a populated error list.
        /// </summary>
        /// <param name="properIPAddressEncoding">When <c>true</c> populates the IP addresses list.</param>
        /// <returns>Returns the results of a <see cref="ParseAliasNames"/> method.</returns>
        private ConsoleAliasParseResults ParseAliasNames( bool properIPAddressEncoding)
        {
            // Splits on CRLF or LF, drops blank and whitespace-only lines and collapses
            // case-insensitive repeats; lines are not trimmed.
            var unique = new HashSet<string>(txtHosts.Text.Split(new[] {"\r\n", "\n"}, StringSplitOptions.None).Where(s => !string.IsNullOrWhiteSpace(s)), StringComparer.OrdinalIgnoreCase);

            var hostnames = new List<string>();
            var ipAddresses = new List<IPAddress>();
            var errors = new List<string>();

            foreach (string item in unique)
            {
                switch (Uri.CheckHostName(item))
                {
                    case UriHostNameType.Dns:
                    {
                        hostnames.Add(item);
                        break;
                    }

                    case UriHostNameType.IPv4:
                    case UriHostNameType.IPv6:
                    {
                        if (properIPAddressEncoding)
                        {
                            // Parse is reached only for text CheckHostName already classed as IPv4
                            // or IPv6.
                            ipAddresses.Add(IPAddress.Parse(item));
                        }
                        else
                        {
                            hostnames.Add(item);
                        }
                        break;
                    }

                    default:
                    {
                        errors.Add(item);
                        break;
                    }
                }
            }

            return new ConsoleAliasParseResults(hostnames, ipAddresses, errors);
        }

        /// <summary>
        /// Re-enables the form after the policy sync could not be scheduled, so the user can retry.
        /// </summary>
        private void ScheduleFailed()
        {
            Enabled = true;
        }

        /// <summary>
        /// Any edit removes the validation icon until the next update attempt.
        /// </summary>
        private void TxtHostsTextChanged(object sender, EventArgs e)
        {
            ClearErrorIndicator();
        }
        
        /// <summary>
        /// Re-parses using the checkbox state and re-issues with the existing keys. With remote
        /// sync set up, a full policy sync is scheduled two minutes out before the restart; a
        /// UserViewableException there is published and leaves the dialog open. A Win32Exception
        /// from anywhere in the block stops the busy indicator and is shown with the update
        /// button's text as the title.
        /// </summary>
        private async Task UpdateAndRestartAsync(CancellationToken cancellationToken)
        {
            StartBusyIndicator();

            // Re-issue the certificate for the console generic host certificate validation...
            try
            {
                var aliases = ParseAliasNames(chkProperIPAddressEncoding.Checked);
                
                await ConsoleCertificateConfiguration.ReissueAsync(aliases.Hostnames, aliases.IPAddresses, useExistingKeys: true, cancellationToken: cancellationToken).ConfigureAwait(true);

                if (await EnvironmentSettingsController.IsRemoteSyncConfiguredAsync().ConfigureAwait(true))
                {
                    try
                    {
                        await PolicySynchronizationController.ScheduleFullPolicySyncAsync(TimeSpan.FromMinutes(2)).ConfigureAwait(true);
                        await CompleteAliasChangeAsync().ConfigureAwait(true);
                    }
                    catch (UserViewableException ex)
                    {
                        ScheduleFailed();
                        StateEventAggregator.Publish(new DelegatedExceptionMessage(ex));
                    }
                }
                else
                {
                    await CompleteAliasChangeAsync().ConfigureAwait(true);
                }
            }
            catch (Win32Exception ex)
            {
                StopBusyIndicator();
                Trace.Out().Error(ex);

                STMessageBox.ShowError(this, ex.Message, btnUpdate.Text);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // _cts is set to null before disposal, so a second Dispose call skips it.
                var cts = _cts;
                _cts = null;
                if (cts != null)
                {
                    cts.Dispose();
                }
            }

            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Both encoding items start with Visibility Never until OnShownAsync reveals them; Enter
        /// triggers Update, Esc triggers Cancel, and the error provider is bound to this form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConsoleAliasEditor));
            this.pnlNavigationButtons = new STLayoutControl();
            this.btnCancel = new STSimpleButton();
            this.btnUpdate = new STSimpleButton();
            this.Root = new STLayoutControlGroup();
            this.lcBtnCancel = new LayoutControlItem();
            this.lcBtnUpdate = new LayoutControlItem();
            this.emptySpaceItem1 = new EmptySpaceItem();
            this.pnlConsoleAliasEditor = new STLayoutControl();
            this.lblProperIPAddressEncoding = new STLabel();
            this.txtHosts = new STMemoEdit();
            this.txtAlwaysAdded = new STMemoEdit();
            this.chkProperIPAddressEncoding = new STCheckBox();
            this.cancellable = new STLayoutControlGroup();
            this.lcTxtHosts = new LayoutControlItem();
            this.lcTxtAlwaysAdded = new LayoutControlItem();
            this.lcLblProperIPAddressEncoding = new LayoutControlItem();
            this.lcChkProperIPAddressEncoding = new LayoutControlItem();
            this.ep = new DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pnlNavigationButtons)).BeginInit();
            this.pnlNavigationButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlConsoleAliasEditor)).BeginInit();
            this.pnlConsoleAliasEditor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtHosts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAlwaysAdded.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkProperIPAddressEncoding.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancellable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtHosts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtAlwaysAdded)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblProperIPAddressEncoding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkProperIPAddressEncoding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlNavigationButtons
            // 
            this.pnlNavigationButtons.AllowCustomization = false;
            resources.ApplyResources(this.pnlNavigationButtons, "pnlNavigationButtons");
            this.pnlNavigationButtons.Controls.Add(this.btnCancel);
            this.pnlNavigationButtons.Controls.Add(this.btnUpdate);
            this.pnlNavigationButtons.Name = "pnlNavigationButtons";
            this.pnlNavigationButtons.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1191, 197, 544, 350);
            this.pnlNavigationButtons.Root = this.Root;
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlNavigationButtons;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // btnUpdate
            // 
            this.btnUpdate.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.StyleController = this.pnlNavigationButtons;
            this.btnUpdate.Click += new System.EventHandler(this.BtnUpdateClick);
            // 
            // Root
            // 
            resources.ApplyResources(this.Root, "Root");
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcBtnCancel,
            this.lcBtnUpdate,
            this.emptySpaceItem1});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 0, 10);
            this.Root.Size = new System.Drawing.Size(428, 37);
            this.Root.TextVisible = false;
            // 
            // lcBtnCancel
            // 
            this.lcBtnCancel.Control = this.btnCancel;
            resources.ApplyResources(this.lcBtnCancel, "lcBtnCancel");
            this.lcBtnCancel.Location = new System.Drawing.Point(329, 0);
            this.lcBtnCancel.Name = "lcBtnCancel";
            this.lcBtnCancel.Size = new System.Drawing.Size(79, 27);
            this.lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnCancel.TextVisible = false;
            // 
            // lcBtnUpdate
            // 
            this.lcBtnUpdate.Control = this.btnUpdate;
            resources.ApplyResources(this.lcBtnUpdate, "lcBtnUpdate");
            this.lcBtnUpdate.Location = new System.Drawing.Point(250, 0);
            this.lcBtnUpdate.Name = "lcBtnUpdate";
            this.lcBtnUpdate.Size = new System.Drawing.Size(79, 27);
            this.lcBtnUpdate.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnUpdate.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(250, 27);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // pnlConsoleAliasEditor
            // 
            this.pnlConsoleAliasEditor.AllowCustomization = false;
            this.pnlConsoleAliasEditor.Controls.Add(this.lblProperIPAddressEncoding);
            this.pnlConsoleAliasEditor.Controls.Add(this.txtHosts);
            this.pnlConsoleAliasEditor.Controls.Add(this.txtAlwaysAdded);
            this.pnlConsoleAliasEditor.Controls.Add(this.chkProperIPAddressEncoding);
            resources.ApplyResources(this.pnlConsoleAliasEditor, "pnlConsoleAliasEditor");
            this.pnlConsoleAliasEditor.Name = "pnlConsoleAliasEditor";
            this.pnlConsoleAliasEditor.Root = this.cancellable;
            // 
            // lblProperIPAddressEncoding
            // 
            this.lblProperIPAddressEncoding.AllowHtmlString = true;
            resources.ApplyResources(this.lblProperIPAddressEncoding, "lblProperIPAddressEncoding");
            this.lblProperIPAddressEncoding.Name = "lblProperIPAddressEncoding";
            this.lblProperIPAddressEncoding.StyleController = this.pnlConsoleAliasEditor;
            // 
            // txtHosts
            // 
            resources.ApplyResources(this.txtHosts, "txtHosts");
            this.txtHosts.Name = "txtHosts";
            this.txtHosts.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtHosts.StyleController = this.pnlConsoleAliasEditor;
            this.txtHosts.TextChanged += new System.EventHandler(this.TxtHostsTextChanged);
            // 
            // txtAlwaysAdded
            // 
            resources.ApplyResources(this.txtAlwaysAdded, "txtAlwaysAdded");
            this.txtAlwaysAdded.Name = "txtAlwaysAdded";
            this.txtAlwaysAdded.Properties.ReadOnly = true;
            this.txtAlwaysAdded.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtAlwaysAdded.StyleController = this.pnlConsoleAliasEditor;
            // 
            // chkProperIPAddressEncoding
            // 
            this.chkProperIPAddressEncoding.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkProperIPAddressEncoding, "chkProperIPAddressEncoding");
            this.chkProperIPAddressEncoding.Name = "chkProperIPAddressEncoding";
            this.chkProperIPAddressEncoding.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkProperIPAddressEncoding.Properties.Caption = resources.GetString("chkProperIPAddressEncoding.Properties.Caption");
            this.chkProperIPAddressEncoding.StyleController = this.pnlConsoleAliasEditor;
            // 
            // cancellable
            // 
            resources.ApplyResources(this.cancellable, "cancellable");
            this.cancellable.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.cancellable.GroupBordersVisible = false;
            this.cancellable.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTxtHosts,
            this.lcTxtAlwaysAdded,
            this.lcLblProperIPAddressEncoding,
            this.lcChkProperIPAddressEncoding});
            this.cancellable.Name = "cancellable";
            this.cancellable.Size = new System.Drawing.Size(428, 362);
            this.cancellable.TextVisible = false;
            // 
            // lcTxtHosts
            // 
            this.lcTxtHosts.Control = this.txtHosts;
            this.lcTxtHosts.Location = new System.Drawing.Point(0, 0);
            this.lcTxtHosts.Name = "lcTxtHosts";
            this.lcTxtHosts.Size = new System.Drawing.Size(408, 208);
            resources.ApplyResources(this.lcTxtHosts, "lcTxtHosts");
            this.lcTxtHosts.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcTxtHosts.TextSize = new System.Drawing.Size(231, 13);
            // 
            // lcTxtAlwaysAdded
            // 
            this.lcTxtAlwaysAdded.Control = this.txtAlwaysAdded;
            this.lcTxtAlwaysAdded.Location = new System.Drawing.Point(0, 208);
            this.lcTxtAlwaysAdded.Name = "lcTxtAlwaysAdded";
            this.lcTxtAlwaysAdded.Size = new System.Drawing.Size(408, 93);
            resources.ApplyResources(this.lcTxtAlwaysAdded, "lcTxtAlwaysAdded");
            this.lcTxtAlwaysAdded.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcTxtAlwaysAdded.TextSize = new System.Drawing.Size(231, 13);
            // 
            // lcLblProperIPAddressEncoding
            // 
            this.lcLblProperIPAddressEncoding.Control = this.lblProperIPAddressEncoding;
            this.lcLblProperIPAddressEncoding.Location = new System.Drawing.Point(0, 325);
            this.lcLblProperIPAddressEncoding.Name = "lcLblProperIPAddressEncoding";
            this.lcLblProperIPAddressEncoding.Size = new System.Drawing.Size(408, 17);
            this.lcLblProperIPAddressEncoding.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblProperIPAddressEncoding.TextVisible = false;
            this.lcLblProperIPAddressEncoding.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcChkProperIPAddressEncoding
            // 
            this.lcChkProperIPAddressEncoding.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lcChkProperIPAddressEncoding.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lcChkProperIPAddressEncoding.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.lcChkProperIPAddressEncoding.Control = this.chkProperIPAddressEncoding;
            this.lcChkProperIPAddressEncoding.Location = new System.Drawing.Point(0, 301);
            this.lcChkProperIPAddressEncoding.Name = "lcChkProperIPAddressEncoding";
            this.lcChkProperIPAddressEncoding.Size = new System.Drawing.Size(408, 24);
            resources.ApplyResources(this.lcChkProperIPAddressEncoding, "lcChkProperIPAddressEncoding");
            this.lcChkProperIPAddressEncoding.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcChkProperIPAddressEncoding.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkProperIPAddressEncoding.TextVisible = false;
            this.lcChkProperIPAddressEncoding.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // ep
            // 
            this.ep.ContainerControl = this;
            // 
            // ConsoleAliasEditor
            // 
            this.AcceptButton = this.btnUpdate;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlConsoleAliasEditor);
            this.Controls.Add(this.pnlNavigationButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConsoleAliasEditor";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pnlNavigationButtons)).EndInit();
            this.pnlNavigationButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlConsoleAliasEditor)).EndInit();
            this.pnlConsoleAliasEditor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtHosts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAlwaysAdded.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkProperIPAddressEncoding.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancellable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtHosts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtAlwaysAdded)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblProperIPAddressEncoding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkProperIPAddressEncoding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
