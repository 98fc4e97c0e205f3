/*
 * Runs a connect attempt through the connection manager on a background thread while a modal
 * dialog shows progress. WaitUntilConnectionDone starts the worker and a 100 ms UI timer, then
 * blocks in ShowDialog. The timer closes the dialog with OK once the worker sets m_done. The
 * Cancel button disconnects, waits for the worker and closes with Cancel.
 * SetupConnectionParameters must be called first, and the outcome is read from Exception
 * afterwards.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using ValroTro.Aom.BranchManagement;

namespace ValroTro.Aom.UI.QuickUI
{
    /// <summary>
    /// Small modal form that runs a connect attempt on a worker thread and lets the user cancel it.
    /// A failure of the attempt is kept in <see cref="Exception"/> for the caller to rethrow.
    /// </summary>
    public class QuickConnectCancelForm : Form
    {
        private readonly ILiveConnectionManager m_manager;
        private string m_machineName;
        private InitialSynchronizationMode m_syncMode;
        private ConnectionUpdateMode m_updateMode;
        private string m_connectionString;
        private Thread m_worker;
        /// <summary>
        /// Set by the worker thread and read by the UI timer; volatile so each tick sees the latest
        /// value.
        /// </summary>
        private volatile bool m_done;
        private Label labelMessage;
        private Button buttonCancel;
        private System.Windows.Forms.Timer timerPoll;

        public QuickConnectCancelForm(ILiveConnectionManager manager)
        {
            if (manager == null)
                throw new ArgumentNullException("manager");
            m_manager = manager;
            InitializeComponent();
        }

        /// <summary>The exception the connect attempt ended with, or null when it succeeded.</summary>
        public Exception Exception { get; private set; }

        /// <summary>Stores the parameters used by the connect attempt.</summary>
        public void SetupConnectionParameters(string machineName, InitialSynchronizationMode syncMode, ConnectionUpdateMode updateMode, string connectionString)
        {
            m_machineName = machineName;
            m_syncMode = syncMode;
            m_updateMode = updateMode;
            m_connectionString = connectionString;
        }

        /// <summary>
        /// Starts the connect attempt and shows the form until it completes or is cancelled.
        /// </summary>
        public void WaitUntilConnectionDone()
        {
            // Cleared on every call so a reused form does not report the previous attempt's
            // outcome.
            Exception = null;
            m_done = false;
            m_worker = new Thread(Connect) { IsBackground = true, Name = "QuickConnect" };
            m_worker.Start();
            timerPoll.Start();
            ShowDialog();
            timerPoll.Stop();
            // Closing before the worker finished still waits for it, so Exception is final when
            // this returns.
            if (!m_done)
                m_worker.Join();
        }

        private void Connect()
        {
            try
            {
                // A null or empty connection string selects the overload without one.
                if (string.IsNullOrEmpty(m_connectionString))
                    m_manager.Connect(m_machineName, m_syncMode, m_updateMode);
                else
                    m_manager.Connect(m_machineName, m_syncMode, m_updateMode, m_connectionString);
            }
            catch (Exception ex)
            {
                Exception = ex;
            }
            finally
            {
                // Set in finally so the dialog closes whether the connect call returned or threw.
                m_done = true;
            }
        }

        private void timerPoll_Tick(object sender, EventArgs e)
        {
            if (m_done)
            {
                timerPoll.Stop();
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            buttonCancel.Enabled = false;
            labelMessage.Text = "Cancelling...";
            try
            {
                m_manager.Disconnect();
            }
            catch (Exception ex)
            {
                Exception = ex;
            }
            // Joining first lets an exception from the attempt or from Disconnect take precedence
            // over the cancellation exception below.
            if (m_worker != null)
                m_worker.Join();
            if (Exception == null)
                Exception = new OperationCanceledException("The connection attempt was cancelled.");
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.labelMessage = new Label();
            this.buttonCancel = new Button();
            this.timerPoll = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            this.labelMessage.AutoSize = false;
            this.labelMessage.Location = new Point(12, 12);
            this.labelMessage.Size = new Size(276, 36);
            this.labelMessage.Text = "Connecting...";
            this.buttonCancel.Location = new Point(213, 56);
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.timerPoll.Interval = 100;
            this.timerPoll.Tick += new EventHandler(this.timerPoll_Tick);
            this.ClientSize = new Size(300, 91);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Connect";
            this.ResumeLayout(false);
        }
    }
}
