namespace AM.Dialogs
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraWaitForm;

    /// <summary>
    /// The wait form shown while signatures are rescanned. The owning dialog hands it the shared
    /// cancel flag with <see cref="WaitFormCommand.SendObject"/>; the Cancel button raises that flag.
    /// </summary>
    public class WaitForm1 : WaitForm
    {
        private ILocked locked;
        private ProgressPanel progressPanel1;
        private SimpleButton cancelButton;

        public WaitForm1()
        {
            this.InitializeComponent();
        }

        /// <summary>Commands the owner sends through the splash screen manager.</summary>
        public enum WaitFormCommand
        {
            /// <summary>The argument is the <see cref="ILocked"/> flag the Cancel button sets.</summary>
            SendObject
        }

        public override void SetCaption(string caption)
        {
            base.SetCaption(caption);
            this.progressPanel1.Caption = caption;
        }

        public override void SetDescription(string description)
        {
            base.SetDescription(description);
            this.progressPanel1.Description = description;
        }

        public override void ProcessCommand(Enum cmd, object arg)
        {
            base.ProcessCommand(cmd, arg);
            if (cmd is WaitFormCommand && (WaitFormCommand)cmd == WaitFormCommand.SendObject)
            {
                this.locked = arg as ILocked;
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (this.locked != null)
            {
                this.locked.IsCanceled = true;
            }

            this.cancelButton.Enabled = false;
        }

        private void InitializeComponent()
        {
            this.progressPanel1 = new ProgressPanel();
            this.cancelButton = new SimpleButton();
            this.SuspendLayout();
            this.progressPanel1.Location = new Point(12, 12);
            this.progressPanel1.Size = new Size(246, 66);
            this.cancelButton.Location = new Point(183, 84);
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            this.ClientSize = new Size(270, 119);
            this.Controls.Add(this.progressPanel1);
            this.Controls.Add(this.cancelButton);
            this.ResumeLayout(false);
        }
    }
}
