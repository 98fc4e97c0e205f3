namespace AM.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    /// <summary>
    /// Lets the user tick ports from the list of well-known ports. After OK, <see cref="Ports"/>
    /// holds the ticked port numbers.
    /// </summary>
    public class WellKnownPortsDialog : XtraForm
    {
        private readonly WellKnownPortsList portsList = new WellKnownPortsList();
        private CheckedListBox listPorts;
        private SimpleButton okButton;
        private SimpleButton cancelButton;

        public WellKnownPortsDialog()
        {
            this.InitializeComponent();
            foreach (WellKnownPort port in this.portsList)
            {
                this.listPorts.Items.Add(string.Format("{0} - {1}", port.PortNumber, port.PortDescription));
            }
        }

        /// <summary>Gets the port numbers ticked by the user.</summary>
        public List<int> Ports
        {
            get
            {
                var ports = new List<int>();
                foreach (int index in this.listPorts.CheckedIndices)
                {
                    ports.Add(this.portsList[index].PortNumber);
                }

                return ports;
            }
        }

        private void InitializeComponent()
        {
            this.listPorts = new CheckedListBox();
            this.okButton = new SimpleButton();
            this.cancelButton = new SimpleButton();
            this.SuspendLayout();
            this.listPorts.Location = new Point(12, 12);
            this.listPorts.Size = new Size(360, 300);
            this.listPorts.CheckOnClick = true;
            this.listPorts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.okButton.Location = new Point(216, 320);
            this.okButton.Size = new Size(75, 23);
            this.okButton.Text = "OK";
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.Location = new Point(297, 320);
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.Text = "Cancel";
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(384, 355);
            this.Controls.Add(this.listPorts);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Well Known Ports";
            this.ResumeLayout(false);
        }
    }
}
