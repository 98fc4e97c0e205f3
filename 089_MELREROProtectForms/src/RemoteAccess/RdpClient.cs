/*
 * Hosts a Remote Desktop ActiveX viewer in a form, configures it from a settings object and reacts
 * to its disconnect and error events. When the form is shown, RdpClient creates the viewer
 * control. RdpClientPresenter then sizes the window and copies RdpClientConfiguration values
 * (port, credentials, display and reconnect options) onto the control before it connects. A
 * disconnect event either closes the form, shows an error, or waits and reconnects, up to a retry
 * count tracked for the form's whole lifetime. Closing the form asks the user to confirm while a
 * session is live, and disposal unhooks the event handlers and releases the control.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using AxMSTSCLib;
using MSTSCLib;
using MELRERO.UI.UserControls;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Core.Security;
using MELRERO.Core.Win32;

namespace MELRERO.Protect.Forms.RemoteAccess
{
    /// <summary>
    /// Window that owns one viewer control and one configuration; the configuration is fixed at
    /// construction and read again by every handler.
    /// </summary>
    public sealed class RdpClient : STForm
    {
        /// <summary>
        /// Disconnect reason codes reported in e.discReason by the viewer's OnDisconnected event;
        /// ViewerOnDisconnected and ShouldRetryConnection compare against them.
        /// </summary>
        private const Int32 DisconnectReasonByServer = 3;
        private const Int32 DisconnectReasonLocalNotError = 1;
        private const Int32 DisconnectReasonLocalUserTookOver = 2824;
        private const Int32 DisconnectReasonNlaRequired = 2825;
        private const Int32 DisconnectReasonRemoteByUser = 2;
        private const Int32 DisconnectReasonSocketConnectFailed = 516;
        private readonly RdpClientConfiguration _configuration;
        /// <summary>
        /// Counts reconnects started by ViewerOnDisconnected. Nothing shown here resets it, so the
        /// MaxRetryAttempts limit covers the whole life of the form, not just consecutive failures.
        /// </summary>
        private Int32 _retryAttempts;
        /// <summary>
        /// Null until OnShown creates the control, and null again after a failed creation or after
        /// Dispose; the delayed reconnect checks this before using it.
        /// </summary>
        private AxMsRdpClient8NotSafeForScripting _viewer;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Chains to the private constructor so the designer layout is built before the
        /// configuration is stored; a null configuration is rejected.
        /// </summary>
        public RdpClient(RdpClientConfiguration configuration) : this()
        {
            Argument.NotNull(configuration, "configuration");
            _configuration = configuration;
        }

        private RdpClient()
        {
            InitializeComponent();
            AllowBuiltInCloseOnEscapeKey = false;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            Argument.NotNull(e, "e");
            // The base handlers run first, then DisconnectViewer may set e.Cancel from the user's
            // answer, which decides whether the close goes ahead.
            base.OnFormClosing(e);
            DisconnectViewer(e);
        }

        /// <summary>
        ///     Raises the <see cref="Form.Shown" /> event.
        /// </summary>
        /// <param name="e">
        ///     An <see cref="EventArgs" /> containing the event data.
        /// </param>
        protected override void OnShown(EventArgs e)
        {
            // A COMException while building the control is logged and treated like a missing
            // viewer. The user then gets the not-available message and the form closes, instead of
            // the exception escaping OnShown.
            try
            {
                TryCreateVersion8Client();
            }
            catch (COMException exception)
            {
                _viewer = null;
                Trace.Out().Error(exception);
            }

            if (_viewer == null)
            {
                STMessageBox.ShowError(this, FormResources.RdpClientNotAvailable, Text);
                Close();
                return;
            }

            // Settings must be on the control before InitialConnect calls Connect, because the
            // server, port, credentials and desktop size are read from it at that point.
            LoadConfiguration();
            InitialConnect();
            base.OnShown(e);
        }

        protected override void SetResources()
        {
            SetIcon(SvgImages.Rdp);

            Text = String.Format(CultureInfo.CurrentCulture, FormResources.RdpWindowTitle_1, _configuration.FullAddress);
        }

        private void Disconnect()
        {
            // Connected is compared with 1 so Disconnect is only called on a live session; this
            // method uses _viewer without a null check, so callers must know it exists.
            if (_viewer.Connected == 1)
                _viewer.Disconnect();
        }

        private void DisconnectViewer(CancelEventArgs e)
        {
            DisconnectViewer8(e);
        }

        private void DisconnectViewer8(CancelEventArgs e)
        {
            // The prompt appears only when a viewer exists and reports a connection; otherwise the
            // close proceeds silently. If the user cancels, the form stays open and the session is
            // left running.
            if (_viewer != null && _viewer.Connected == 1)
            {
                e.Cancel = UserPrompt.CancelRemoteDesktopClose(this);

                if (!e.Cancel)
                {
                    Disconnect();
                }
            }
        }

        private void InitialConnect()
        {
            // Handlers are attached before Connect so that errors raised during the first
            // connection reach them; Dispose removes these same four.
            _viewer.OnFatalError += ViewerOnFatalError;
            _viewer.OnDisconnected += ViewerOnDisconnected;
            _viewer.OnIdleTimeoutNotification += ViewerOnIdleTimeoutNotification;
            _viewer.OnLogonError += ViewerOnLogonError;
            _viewer.ConnectedStatusText = FormResources.Connected;
            _viewer.ConnectingText = String.Format(CultureInfo.CurrentCulture, FormResources.ConnectingToXDots, _configuration.FullAddress);
            _viewer.DisconnectedText = String.Format(CultureInfo.CurrentCulture, FormResources.DisconnectFromX, _configuration.FullAddress);
            _viewer.StartConnected = 1;

            // These values were set by SetAdvancedSettings, because LoadConfiguration runs before
            // this method.
            Trace.Out().Verbose("ConnectToAdministerServer = {0}", _viewer.AdvancedSettings7.ConnectToAdministerServer);
            Trace.Out().Verbose("ConnectToServerConsole = {0}", _viewer.AdvancedSettings7.ConnectToServerConsole);

            _viewer.Connect();
        }

        private void LoadConfiguration()
        {
            // ResizePerSettings writes the resulting client size into the configuration, and
            // SetViewerSettings reads it back as the remote desktop size, so these two calls must
            // stay in this order.
            RdpClientPresenter.ResizePerSettings(this, _configuration);
            RdpClientPresenter.SetAdvancedSettings(_viewer, _configuration);
            RdpClientPresenter.SetViewerSettings(_viewer, _configuration);
        }

        private void SendCloseMessage()
        {
            // PostMessage queues the message on this form's own handle and returns at once. The
            // close is therefore processed after the current viewer event handler returns, not
            // inside it.
            NativeMethods.PostMessage(Handle, 16, IntPtr.Zero, IntPtr.Zero);
        }

        private Boolean ShouldRetryConnection(RdpClientConfiguration configuration, Int32 disconnectReason)
        {
            Argument.NotNull(configuration, "configuration");

            // Remote-user and server disconnects are never retried, whatever the reconnect
            // settings say.
            if (disconnectReason == DisconnectReasonRemoteByUser || disconnectReason == DisconnectReasonByServer)
                return false;

            // Example with the defaults (6 attempts, auto-reconnect on): attempts 0 to 5 retry and
            // the seventh failure does not. With auto-reconnect off, only reason 516 (socket
            // connect failed) is retried, within the same limit.
            return _retryAttempts < configuration.MaxRetryAttempts && (configuration.AutoReconnectionEnabled || disconnectReason == DisconnectReasonSocketConnectFailed);
        }

        private void TryCreateVersion8Client()
        {
            // The control is built in code rather than by the designer. Dock Fill makes it cover
            // the form's client area, so the fixed size here is only its starting size.
            _viewer = new AxMsRdpClient8NotSafeForScripting();
            _viewer.Dock = DockStyle.Fill;
            _viewer.Enabled = true;
            _viewer.Location = new System.Drawing.Point(0, 0);
            _viewer.Name = "rdpViewer";
            _viewer.Size = new System.Drawing.Size(732, 431);
            _viewer.TabIndex = 0;

            Controls.Add(_viewer);

            Trace.Out().Verbose("Created RDPv8 client.");
        }

        /// <summary>
        /// async void so the retry delay does not block the UI thread. Each branch either closes
        /// the form, schedules a reconnect, or shows the error text.
        /// </summary>
        private async void ViewerOnDisconnected(Object sender, IMsTscAxEvents_OnDisconnectedEvent e)
        {
            // A local, user-initiated or server-side disconnect closes the window without an
            // error box and never reaches the retry logic.
            if (e.discReason == DisconnectReasonRemoteByUser || e.discReason == DisconnectReasonByServer || e.discReason == DisconnectReasonLocalNotError)
            {
                SendCloseMessage();
                return;
            }

            // The session was taken over elsewhere: the user is told why, the form closes, and no
            // retry is attempted.
            if (e.discReason == DisconnectReasonLocalUserTookOver)
            {
                STMessageBox.ShowError(this, FormResources.RdpSessionTakenOver, Text);
                SendCloseMessage();
                Trace.Out().Error("Disconnected from machine '{0}' with reason: '{1}'", _configuration.FullAddress, e.discReason);
                return;
            }

            // The server requires Network Level Authentication: the message names MachineName
            // rather than FullAddress, and the form closes without retrying.
            if (e.discReason == DisconnectReasonNlaRequired)
            {
                String message = String.Format(CultureInfo.CurrentCulture, FormResources.RdpSessionRequriesNLA_1, _configuration.MachineName);
                STMessageBox.ShowError(this, message, Text);
                SendCloseMessage();
                Trace.Out().Error("Disconnected from machine '{0}' with reason: '{1}'", _configuration.FullAddress, e.discReason);
                return;
            }

            // Any other reason is turned into readable text by the control itself; the extended
            // reason is passed as 0.
            String disconnectText = ((IMsRdpClient8)_viewer.GetOcx()).GetErrorDescription((UInt32)e.discReason, 0);
            Trace.Out().Error("Disconnected from machine '{0}' with reason: '{1}'", _configuration.FullAddress, disconnectText);
            if (ShouldRetryConnection(_configuration, e.discReason))
            {
                // The counter goes up before reconnecting, so the limit counts attempts started,
                // not attempts that failed.
                _retryAttempts++;
                // Disconnect acts only if the control still reports a connection.
                Disconnect();
                Trace.Out().Verbose("Retrying after {0} second(s)", _configuration.DelayBetweenRetries.TotalSeconds);
                // Changes the text the control shows while disconnected, so the user sees the
                // retry delay during the wait.
                _viewer.DisconnectedText = String.Format(CultureInfo.CurrentCulture, FormResources.DisconnectedFromWithRetry_2, _configuration.FullAddress, _configuration.DelayBetweenRetries.TotalSeconds);
                // ConfigureAwait(true) resumes on the UI thread, which is needed because _viewer
                // is a UI control.
                await Task.Delay(_configuration.DelayBetweenRetries).ConfigureAwait(true);
                // The form may be closed and disposed during the delay; Dispose sets _viewer to
                // null, and this check stops the reconnect.
                if (_viewer == null)
                    return;
                _viewer.Connect();
                return;
            }

            // When no retry happens and the description is empty, no error is shown and the form
            // stays open on the disconnected view.
            if (!String.IsNullOrEmpty(disconnectText))
            {
                STMessageBox.ShowError(this, disconnectText, Text);
                SendCloseMessage();
            }
        }

        /// <summary>
        /// A fatal error shows its description but leaves the form open. The log records the
        /// numeric code while the user sees the text.
        /// </summary>
        private void ViewerOnFatalError(Object sender, IMsTscAxEvents_OnFatalErrorEvent e)
        {
            String errorMessage = ((MSTSCLib.IMsRdpClient8)_viewer.GetOcx()).GetErrorDescription((UInt32)e.errorCode, 0);
            Trace.Out().Error("Machine '{0}' with reason: '{1}'", _viewer.Server, e.errorCode);
            STMessageBox.ShowError(this, errorMessage, Text);
        }

        /// <summary>
        /// The posted close goes through OnFormClosing, so the confirmation prompt appears only if
        /// the control still reports a connection at that moment.
        /// </summary>
        private void ViewerOnIdleTimeoutNotification(Object sender, EventArgs e)
        {
            Trace.Out().Information("Idle connection timeout, closing RDP for machine '{0}'", _viewer.Server);
            SendCloseMessage();
        }

        private void ViewerOnLogonError(Object sender, IMsTscAxEvents_OnLogonErrorEvent e)
        {
            // Logon errors are mapped through GetStatusText rather than GetErrorDescription; the
            // message is shown when non-empty, and the connection is not closed here.
            String message = ((MSTSCLib.IMsRdpClient8)_viewer.GetOcx()).GetStatusText((UInt32)e.lError);
            Trace.Out().Error("Logon error from machine '{0}' with reason: '{1}'", _viewer.Server, message);
            if (!String.IsNullOrEmpty(message))
            {
                STMessageBox.ShowError(this, message, Text);
            }
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        ///     True if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(Boolean disposing)
        {
            // Runs as part of the form's disposal after it is closed.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            if (disposing && _viewer != null)
            {
                // Handlers are detached before the control is disposed, so no event reaches a
                // disposed control. Setting the field to null also stops any reconnect still
                // waiting in ViewerOnDisconnected.
                _viewer.OnFatalError -= ViewerOnFatalError;
                _viewer.OnDisconnected -= ViewerOnDisconnected;
                _viewer.OnIdleTimeoutNotification -= ViewerOnIdleTimeoutNotification;
                _viewer.OnLogonError -= ViewerOnLogonError;
                _viewer.Dispose();
                _viewer = null;
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 561);
            Margin = new System.Windows.Forms.Padding(4);
            Name = "RdpClient";
            ResumeLayout(false);
        }

        #endregion
    }

    /// <summary>
    /// Settings for one session. Only machine name, address and port are fixed by the constructor;
    /// the rest are mutable with defaults. FullAddress is not set here and stays null until a
    /// caller assigns it; it becomes the viewer's Server and the window title.
    /// </summary>
    public sealed class RdpClientConfiguration
    {
        private readonly IPAddress _ipAddress;
        private readonly String _machineName;
        private readonly Int32 _port;
        private Credential _credential;
        private Boolean _disableThemes;
        private String _fullAddress;
        private Int32 _managedMachineId;
        private Boolean _promptCredentialsOnce;
        private Boolean _promptForCredentials;
        private Boolean _autoReconnectionEnabled = true;
        private Boolean _bitmapCachePersistEnable = true;
        private Boolean _compression = true;
        /// <summary>
        /// With these defaults a failing connection gets up to 6 reconnects, 10 seconds apart,
        /// before the error is shown.
        /// </summary>
        private TimeSpan _delayBetweenRetries = TimeSpan.FromSeconds(10);
        private Int32 _desktopHeight = 768;
        private Int32 _desktopWidth = 1024;
        private Boolean _disableFullWindowDrag = true;
        private Boolean _disableMenuAnimations = true;
        private Boolean _disableWallpaper = true;
        private Boolean _displayConnectionBar = true;
        private Int32 _keyboardHook = 2; //CKH_FULLSCREEN - this setting is invalid unless the Containerized property is set to true
        private Int32 _maxRetryAttempts = 6;

        public RdpClientConfiguration(String machineName, IPAddress ipAddress, Int32? rdpPort)
        {
            Argument.NotNullOrEmpty(machineName, "machineName");
            _machineName = machineName;
            _ipAddress = ipAddress;
            // A null port falls back to 3389.
            _port = rdpPort ?? 3389;
        }

        public Boolean AdminMode
        {
            // Read from the shared application configuration on every access rather than stored
            // per instance.
            get { return MELRERO.UI.Controllers.Configuration.Protect.RdpConnectAsAdmin; }
        }

        public Boolean AutoReconnectionEnabled
        {
            get { return _autoReconnectionEnabled; }
            set { _autoReconnectionEnabled = value; }
        }

        public Boolean BitmapCachePersistEnable
        {
            get { return _bitmapCachePersistEnable; }
            set { _bitmapCachePersistEnable = value; }
        }

        public Boolean Compression
        {
            get { return _compression; }
            set { _compression = value; }
        }

        public Credential Credential
        {
            get { return _credential; }
            set { _credential = value; }
        }

        public TimeSpan DelayBetweenRetries
        {
            get { return _delayBetweenRetries; }
            set { _delayBetweenRetries = value; }
        }

        public Int32 DesktopHeight
        {
            get { return _desktopHeight; }
            set { _desktopHeight = value; }
        }

        public Int32 DesktopWidth
        {
            get { return _desktopWidth; }
            set { _desktopWidth = value; }
        }

        public Boolean DisableFullWindowDrag
        {
            get { return _disableFullWindowDrag; }
            set { _disableFullWindowDrag = value; }
        }

        public Boolean DisableMenuAnimations
        {
            get { return _disableMenuAnimations; }
            set { _disableMenuAnimations = value; }
        }

        public Boolean DisableThemes
        {
            get { return _disableThemes; }
            set { _disableThemes = value; }
        }

        public Boolean DisableWallpaper
        {
            get { return _disableWallpaper; }
            set { _disableWallpaper = value; }
        }

        public Boolean DisplayConnectionBar
        {
            get { return _displayConnectionBar; }
            set { _displayConnectionBar = value; }
        }

        public String FullAddress
        {
            get { return _fullAddress; }
            set { _fullAddress = value; }
        }

        public IPAddress IPAddress
        {
            get { return _ipAddress; }
        }

        public Int32 KeyboardHook
        {
            get { return _keyboardHook; }
            set { _keyboardHook = value; }
        }

        public String MachineName
        {
            get { return _machineName; }
        }

        public Int32 ManagedMachineId
        {
            get { return _managedMachineId; }
            set { _managedMachineId = value; }
        }

        public Int32 MaxRetryAttempts
        {
            get { return _maxRetryAttempts; }
            set { _maxRetryAttempts = value; }
        }

        public Boolean MultipleMonitors
        {
            // Fixed at false, so SetViewerSettings always sets the control's FullScreen to false.
            get { return false; }
        }

        public Int32 Port
        {
            get { return _port; }
        }

        public Boolean PromptCredentialsOnce
        {
            get { return _promptCredentialsOnce; }
            set { _promptCredentialsOnce = value; }
        }

        public Boolean PromptForCredentials
        {
            get { return _promptForCredentials; }
            set { _promptForCredentials = value; }
        }

        public DesktopSize ScreenMode
        {
            // Fixed value; ResizePerSettings maximizes the form when it sees FullScreen.
            get { return DesktopSize.FullScreen; }
        }
    }

    /// <summary>
    /// Static helpers that push an RdpClientConfiguration onto the form and the viewer control;
    /// RdpClient.LoadConfiguration calls them in order.
    /// </summary>
    public static class RdpClientPresenter
    {
        internal static void ResizePerSettings(Form owner, RdpClientConfiguration configuration)
        {
            Int32 width = 1024;
            Int32 height = 768;

            if (configuration.ScreenMode == DesktopSize.FullScreen)
            {
                GetSize(owner, DesktopSize.FullScreen, ref height, ref width);
                owner.WindowState = FormWindowState.Maximized;
            }
            else
            {
                owner.WindowState = FormWindowState.Normal;
                GetSize(owner, DesktopSize.AutoScale, ref height, ref width);
                owner.Location = new System.Drawing.Point(0, 0);
                owner.Size = new System.Drawing.Size(width, height);
            }

            // Uses the client size after the window state change, so the remote desktop resolution
            // matches the visible area of the form.
            configuration.DesktopHeight = owner.ClientSize.Height;
            configuration.DesktopWidth = owner.ClientSize.Width;
        }

        internal static void SetAdvancedSettings(AxMsRdpClient8NotSafeForScripting client, RdpClientConfiguration configuration)
        {
            // AdminMode is written to three separate settings interfaces of the control, each
            // version exposing its own property.
            client.AdvancedSettings3.ConnectToServerConsole = configuration.AdminMode;

            client.AdvancedSettings5.BitmapPersistence = configuration.BitmapCachePersistEnable
                ? 1
                : 0;
            client.AdvancedSettings5.Compress = 1;
            client.AdvancedSettings5.ConnectToServerConsole = configuration.AdminMode;
            client.AdvancedSettings5.DisplayConnectionBar = configuration.DisplayConnectionBar;
            client.AdvancedSettings5.EncryptionEnabled = 1;
            client.AdvancedSettings5.RDPPort = configuration.Port;
            client.AdvancedSettings5.ContainerHandledFullScreen = 0;

            ///AutoReconnectEnable Indicates whether the ActiveX control should automatically attempt to reconnect when disconnected.
            ///https://msdn.microsoft.com/en-us/library/aa382905(v=vs.85).aspx
            client.AdvancedSettings5.EnableAutoReconnect = configuration.AutoReconnectionEnabled;
            client.AdvancedSettings5.MaxReconnectAttempts = 3;

            client.AdvancedSettings7.ConnectToAdministerServer = configuration.AdminMode;

            // An as cast gives null when the control does not expose this interface; the CredSSP
            // and credential-saving settings are then skipped.
            IMsRdpClientNonScriptable4 nonScriptableClient = client.GetOcx() as IMsRdpClientNonScriptable4;

            if (nonScriptableClient != null)
            {
                nonScriptableClient.EnableCredSspSupport = true;
                nonScriptableClient.AllowCredentialSaving = true;
            }

            if (configuration.Credential != null)
            {
                // The decrypted password object lives only inside the using block. The clear-text
                // char array is zeroed as soon as the string for the control has been built.
                using (var password = configuration.Credential.Password.FromSecureData())
                {
                    char[] plainPassword = password.ToClearTextCharArray();
                    client.AdvancedSettings5.ClearTextPassword = new String(plainPassword);
                    Array.Clear(plainPassword, 0, plainPassword.Length);
                }
            }
        }

        internal static void SetViewerSettings(AxMsRdpClient8NotSafeForScripting client, RdpClientConfiguration configuration)
        {
            client.Server = configuration.FullAddress;
            client.DesktopWidth = configuration.DesktopWidth;
            client.DesktopHeight = configuration.DesktopHeight;
            if (configuration.Credential != null)
            {
                WindowsAccount account;

                // A name that WindowsAccount can split fills both Domain and UserName. Otherwise
                // the whole text becomes UserName and Domain keeps its current value.
                if (WindowsAccount.TryParse(configuration.Credential.UserName, out account))
                {
                    client.Domain = account.Domain;
                    client.UserName = account.UserName;
                }
                else
                {
                    client.UserName = configuration.Credential.UserName;
                }
            }
            client.FullScreen = configuration.MultipleMonitors;
        }

        /// <summary>
        /// Example: AutoScale on a 1920x1080 screen gives 1888x1048; FullScreen on a 5120x2880
        /// screen gives 5107x2879, which the final clamps reduce to 4096x2048. Custom keeps the
        /// incoming values but is still clamped, and FitToWindow uses the owner's outer size.
        /// </summary>
        private static void GetSize(Control owner, DesktopSize size, ref Int32 height, ref Int32 width)
        {
            switch (size)
            {
                case DesktopSize.FitToWindow:
                    width = owner.Width;
                    height = owner.Height;
                    break;
                case DesktopSize.FullScreen:
                    width = Screen.FromControl(owner).Bounds.Width - 13;
                    height = Screen.FromControl(owner).Bounds.Height - 1;
                    break;
                case DesktopSize.AutoScale:
                    width = Screen.FromControl(owner).Bounds.Width - 32;
                    height = Screen.FromControl(owner).Bounds.Height - 32;
                    break;
                case DesktopSize.Custom:
                    break;
            }

            width = Math.Min(4096, width);
            height = Math.Min(2048, height);
        }
    }
}
