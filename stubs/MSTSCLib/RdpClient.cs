// Stand-in for MSTSCLib and AxMSTSCLib (the COM interop and ActiveX wrapper of the Windows Remote
// Desktop client control, mstscax.dll), which no package registry serves. A plain stand-in: the
// control and interfaces the callers use, with no Remote Desktop protocol behind them. Connect
// shows the connecting text and then reports a disconnect (reason 516: the remote computer could
// not be reached), as a client that cannot reach the server does.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MSTSCLib
{
    public interface IMsRdpClient8
    {
        string GetErrorDescription(uint disconnectReason, uint extendedDisconnectReason);

        string GetStatusText(uint statusCode);
    }

    public interface IMsRdpClientNonScriptable4
    {
        bool EnableCredSspSupport { get; set; }

        bool AllowCredentialSaving { get; set; }
    }

    /// <summary>Stand-in: the client's advanced settings (one object behind every version of the interface).</summary>
    public interface IMsRdpClientAdvancedSettings7
    {
        bool ConnectToServerConsole { get; set; }

        bool ConnectToAdministerServer { get; set; }

        int BitmapPersistence { get; set; }

        int Compress { get; set; }

        bool DisplayConnectionBar { get; set; }

        int EncryptionEnabled { get; set; }

        int RDPPort { get; set; }

        int ContainerHandledFullScreen { get; set; }

        bool EnableAutoReconnect { get; set; }

        int MaxReconnectAttempts { get; set; }

        string ClearTextPassword { set; }
    }

    internal sealed class AdvancedSettings : IMsRdpClientAdvancedSettings7
    {
        public AdvancedSettings()
        {
            RDPPort = 3389;
            MaxReconnectAttempts = 20;
        }

        public bool ConnectToServerConsole { get; set; }

        public bool ConnectToAdministerServer { get; set; }

        public int BitmapPersistence { get; set; }

        public int Compress { get; set; }

        public bool DisplayConnectionBar { get; set; }

        public int EncryptionEnabled { get; set; }

        public int RDPPort { get; set; }

        public int ContainerHandledFullScreen { get; set; }

        public bool EnableAutoReconnect { get; set; }

        public int MaxReconnectAttempts { get; set; }

        // Kept only until the control would have used it; nothing reads it back.
        public string ClearTextPassword { private get; set; }
    }

    /// <summary>Stand-in: the client object behind the control.</summary>
    internal sealed class RdpClientOcx : IMsRdpClient8, IMsRdpClientNonScriptable4
    {
        internal const int CannotReach = 516;

        public bool EnableCredSspSupport { get; set; }

        public bool AllowCredentialSaving { get; set; }

        /// <summary>
        /// The real control returns the system's description of the reason; here every reason but
        /// 516 gives only a generic sentence with its number.
        /// </summary>
        public string GetErrorDescription(uint disconnectReason, uint extendedDisconnectReason)
        {
            return disconnectReason == CannotReach
                ? "Remote Desktop can't connect to the remote computer: this build has no Remote Desktop client."
                : string.Format("Remote Desktop disconnected (reason {0}).", disconnectReason);
        }

        /// <summary>
        /// Returns a generic sentence holding the code in place of the real control's status
        /// description.
        /// </summary>
        public string GetStatusText(uint statusCode)
        {
            return string.Format("Remote Desktop status {0}.", statusCode);
        }
    }
}

namespace AxMSTSCLib
{
    using MSTSCLib;

    public class IMsTscAxEvents_OnDisconnectedEvent
    {
        public IMsTscAxEvents_OnDisconnectedEvent(int discReason)
        {
            this.discReason = discReason;
        }

        public int discReason;
    }

    public class IMsTscAxEvents_OnFatalErrorEvent
    {
        public IMsTscAxEvents_OnFatalErrorEvent(int errorCode)
        {
            this.errorCode = errorCode;
        }

        public int errorCode;
    }

    public class IMsTscAxEvents_OnLogonErrorEvent
    {
        public IMsTscAxEvents_OnLogonErrorEvent(int lError)
        {
            this.lError = lError;
        }

        public int lError;
    }

    public delegate void IMsTscAxEvents_OnDisconnectedEventHandler(object sender, IMsTscAxEvents_OnDisconnectedEvent e);

    public delegate void IMsTscAxEvents_OnFatalErrorEventHandler(object sender, IMsTscAxEvents_OnFatalErrorEvent e);

    public delegate void IMsTscAxEvents_OnLogonErrorEventHandler(object sender, IMsTscAxEvents_OnLogonErrorEvent e);

    /// <summary>Stand-in: the Remote Desktop client control; it shows its status text and cannot connect.</summary>
    public class AxMsRdpClient8NotSafeForScripting : Control
    {
        private readonly AdvancedSettings _settings = new AdvancedSettings();
        private readonly RdpClientOcx _ocx = new RdpClientOcx();
        private string _status = string.Empty;

        public AxMsRdpClient8NotSafeForScripting()
        {
            BackColor = Color.Black;
            ForeColor = Color.White;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public string Server { get; set; }

        public string Domain { get; set; }

        public string UserName { get; set; }

        public int DesktopWidth { get; set; }

        public int DesktopHeight { get; set; }

        public bool FullScreen { get; set; }

        /// <summary>1 while connected, 0 otherwise.</summary>
        public short Connected { get; private set; }

        public string ConnectedStatusText { get; set; }

        public string ConnectingText { get; set; }

        public string DisconnectedText
        {
            get { return _disconnectedText; }
            set
            {
                _disconnectedText = value;
                if (Connected == 0 && _status.Length > 0)
                {
                    ShowStatus(value);
                }
            }
        }

        private string _disconnectedText;

        public int StartConnected { get; set; }

        public IMsRdpClientAdvancedSettings7 AdvancedSettings3
        {
            get { return _settings; }
        }

        public IMsRdpClientAdvancedSettings7 AdvancedSettings5
        {
            get { return _settings; }
        }

        public IMsRdpClientAdvancedSettings7 AdvancedSettings7
        {
            get { return _settings; }
        }

        public event IMsTscAxEvents_OnDisconnectedEventHandler OnDisconnected;

        /// <summary>
        /// OnFatalError, OnIdleTimeoutNotification and OnLogonError are never raised by this stub,
        /// whereas the real control raises them.
        /// </summary>
        public event IMsTscAxEvents_OnFatalErrorEventHandler OnFatalError;

        public event EventHandler OnIdleTimeoutNotification;

        public event IMsTscAxEvents_OnLogonErrorEventHandler OnLogonError;

        public object GetOcx()
        {
            return _ocx;
        }

        /// <summary>Tries to connect: shows the connecting text, then reports that the server could not be reached.</summary>
        public void Connect()
        {
            // Connect here is synchronous: it raises OnDisconnected with reason 516 before it
            // returns and never sets Connected to 1, whereas the real control connects
            // asynchronously and reports the connection or the disconnection through later events.
            ShowStatus(ConnectingText);
            Connected = 0;
            ShowStatus(DisconnectedText);
            var handler = OnDisconnected;
            if (handler != null)
            {
                handler(this, new IMsTscAxEvents_OnDisconnectedEvent(RdpClientOcx.CannotReach));
            }
        }

        /// <summary>
        /// Unlike the real control, this Disconnect raises no OnDisconnected event; it only clears
        /// Connected and shows the disconnected text.
        /// </summary>
        public void Disconnect()
        {
            Connected = 0;
            ShowStatus(DisconnectedText);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, _status, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }

        private void ShowStatus(string text)
        {
            _status = text ?? string.Empty;
            Invalidate();
        }
    }
}
