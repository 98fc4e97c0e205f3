/*
 * Polls a TaskMonitor every 500 ms on the UI timer and shows its state, clamped percentage and
 * final outcome in the dialog. Initialize must follow construction, because it supplies the
 * monitor and is the only place the timer starts. Polling stops for good when the task completes,
 * when any error occurs while reading the monitor, or when the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ValroTro.Aom.Tasks;

namespace ValroTro.Aom.UI.QuickUI
{
    /// <summary>
    /// Shows the progress of a scheduled task: it refreshes the monitor on a timer and shows the
    /// state, the percentage and, once completed, the result. Cancel asks the host to cancel the task.
    /// </summary>
    public class QuickTaskMonitorForm : Form
    {
        private TaskMonitor m_monitor;
        private Label labelState;
        private ProgressBar progressBar;
        private TextBox textBoxResult;
        private Button buttonCancelTask;
        private Button buttonClose;
        private System.Windows.Forms.Timer timerRefresh;

        public QuickTaskMonitorForm()
        {
            InitializeComponent();
        }

        /// <summary>Sets the task to watch.</summary>
        public void Initialize(TaskMonitor monitor)
        {
            if (monitor == null)
                throw new ArgumentNullException("monitor");
            m_monitor = monitor;
            this.Text = "Task " + monitor.TaskGuid;
            timerRefresh.Start();
        }

        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            if (m_monitor == null)
                return;
            try
            {
                m_monitor.Refresh();
                SchedulingState state = m_monitor.SchedulingState;
                labelState.Text = state.ToString();
                // ProgressBar.Value throws outside its 0 to 100 range, so the reported percentage
                // is clamped first: 120 shows as 100 and -5 as 0.
                progressBar.Value = Math.Max(0, Math.Min(100, m_monitor.PercentCompleted));
                if (m_monitor.IsCompleted)
                {
                    timerRefresh.Stop();
                    buttonCancelTask.Enabled = false;
                    // An exception takes precedence over the result, and Cancel Task is disabled
                    // because the task is already over.
                    textBoxResult.Text = m_monitor.Exception != null ? m_monitor.Exception.Message : m_monitor.Result;
                }
            }
            catch (Exception ex)
            {
                // Any failure while refreshing or reading the monitor stops polling instead of
                // repeating on every tick, and its message replaces the result text.
                timerRefresh.Stop();
                textBoxResult.Text = ex.Message;
            }
        }

        private void buttonCancelTask_Click(object sender, EventArgs e)
        {
            if (m_monitor != null)
                m_monitor.Cancel();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            timerRefresh.Stop();
            base.OnFormClosed(e);
        }

        private void InitializeComponent()
        {
            this.labelState = new Label();
            this.progressBar = new ProgressBar();
            this.textBoxResult = new TextBox();
            this.buttonCancelTask = new Button();
            this.buttonClose = new Button();
            this.timerRefresh = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            this.labelState.Location = new Point(12, 12);
            this.labelState.Size = new Size(360, 20);
            this.progressBar.Location = new Point(12, 36);
            this.progressBar.Size = new Size(360, 20);
            this.textBoxResult.Location = new Point(12, 62);
            this.textBoxResult.Size = new Size(360, 150);
            this.textBoxResult.Multiline = true;
            this.textBoxResult.ReadOnly = true;
            this.textBoxResult.ScrollBars = ScrollBars.Both;
            this.buttonCancelTask.Location = new Point(216, 220);
            this.buttonCancelTask.Size = new Size(75, 23);
            this.buttonCancelTask.Text = "Cancel Task";
            this.buttonCancelTask.Click += new EventHandler(this.buttonCancelTask_Click);
            this.buttonClose.Location = new Point(297, 220);
            this.buttonClose.Size = new Size(75, 23);
            this.buttonClose.Text = "Close";
            this.buttonClose.DialogResult = DialogResult.OK;
            this.timerRefresh.Interval = 500;
            this.timerRefresh.Tick += new EventHandler(this.timerRefresh_Tick);
            this.AcceptButton = this.buttonClose;
            this.ClientSize = new Size(384, 255);
            this.Controls.Add(this.labelState);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.textBoxResult);
            this.Controls.Add(this.buttonCancelTask);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
