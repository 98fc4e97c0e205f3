/*
 * Builds a fixed-size Yes/No dialog that lists rule names. The constructor rejects a null list,
 * builds the controls, then adds each rule's Name to the list box. The buttons set
 * DialogResult.Yes or No, and Enter and Escape map to them.
 */
namespace AM.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    /// <summary>
    /// Lists the rules that protect the ValroTro suite but not the Quamenia suite, and asks whether
    /// matching uninstall control items should be added. Yes adds them; No leaves the rules as they are.
    /// </summary>
    public class UpdateUninstallControlItemsDialog : XtraForm
    {
        private Label messageLabel;
        private ListBox rulesList;
        private SimpleButton yesButton;
        private SimpleButton noButton;

        public UpdateUninstallControlItemsDialog(List<Rule> rules)
        {
            if (rules == null)
            {
                throw new ArgumentNullException("rules");
            }

            // The controls must exist before the loop below fills rulesList.
            this.InitializeComponent();
            foreach (Rule rule in rules)
            {
                this.rulesList.Items.Add(rule.Name);
            }
        }

        private void InitializeComponent()
        {
            this.messageLabel = new Label();
            this.rulesList = new ListBox();
            this.yesButton = new SimpleButton();
            this.noButton = new SimpleButton();
            this.SuspendLayout();
            this.messageLabel.Location = new Point(12, 12);
            this.messageLabel.Size = new Size(400, 48);
            this.messageLabel.Text = "The following rules allow the ValroTro suite to be uninstalled or modified from Control Panel, "
                + "but not the Quamenia suite. Do you want to add matching uninstall control items for the Quamenia suite?";
            this.rulesList.Location = new Point(12, 64);
            this.rulesList.Size = new Size(400, 160);
            this.rulesList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.yesButton.Location = new Point(256, 232);
            this.yesButton.Size = new Size(75, 23);
            this.yesButton.Text = "Yes";
            this.yesButton.DialogResult = DialogResult.Yes;
            this.yesButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.noButton.Location = new Point(337, 232);
            this.noButton.Size = new Size(75, 23);
            this.noButton.Text = "No";
            this.noButton.DialogResult = DialogResult.No;
            this.noButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.AcceptButton = this.yesButton;
            this.CancelButton = this.noButton;
            this.ClientSize = new Size(424, 267);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.rulesList);
            this.Controls.Add(this.yesButton);
            this.Controls.Add(this.noButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Update Uninstall Control Items";
            this.ResumeLayout(false);
        }
    }
}
