/*
 * Shows a snippet before it is merged. The constructor checks both arguments, builds the controls,
 * and shows the target rule's name and the configuration XML, which cannot be edited. Callers set
 * the name and description afterwards through the two properties. The result is read from
 * DialogResult.
 */
namespace AM.Dialogs
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    /// <summary>
    /// Shows what a snippet (template) brings before it is merged: its name and description, the
    /// rule it is imported into, and the unpacked configuration. OK confirms the import.
    /// </summary>
    public class SnippetSummaryDialog : XtraForm
    {
        private Label nameLabel;
        private Label descriptionLabel;
        private Label ruleLabel;
        private TextBox contentText;
        private SimpleButton okButton;
        private SimpleButton cancelButton;

        public SnippetSummaryDialog(Configuration importConfig, Rule importToRule)
        {
            if (importConfig == null)
            {
                throw new ArgumentNullException("importConfig");
            }

            if (importToRule == null)
            {
                throw new ArgumentNullException("importToRule");
            }

            // The controls have to exist before the labels and text box below are filled.
            this.InitializeComponent();
            this.ruleLabel.Text = "Import into: " + importToRule.Name;
            this.contentText.Text = importConfig.Xml;
        }

        /// <summary>Gets or sets the snippet name shown to the user.</summary>
        public string TemplateName
        {
            // The raw name is kept in Tag, so the getter returns it without the "Snippet: "
            // prefix, and returns null before any name is set.
            get { return this.nameLabel.Tag as string; }
            set
            {
                this.nameLabel.Tag = value;
                this.nameLabel.Text = "Snippet: " + value;
            }
        }

        /// <summary>Gets or sets the snippet description shown to the user.</summary>
        public string TemplateDescription
        {
            get { return this.descriptionLabel.Text; }
            set { this.descriptionLabel.Text = value; }
        }

        /// <summary>
        /// OK and Cancel each carry a DialogResult and serve as the Accept and Cancel buttons, so
        /// Enter or Esc closes the dialog with that result.
        /// </summary>
        private void InitializeComponent()
        {
            this.nameLabel = new Label();
            this.descriptionLabel = new Label();
            this.ruleLabel = new Label();
            this.contentText = new TextBox();
            this.okButton = new SimpleButton();
            this.cancelButton = new SimpleButton();
            this.SuspendLayout();
            this.nameLabel.Location = new Point(12, 12);
            this.nameLabel.Size = new Size(460, 18);
            this.descriptionLabel.Location = new Point(12, 34);
            this.descriptionLabel.Size = new Size(460, 36);
            this.ruleLabel.Location = new Point(12, 74);
            this.ruleLabel.Size = new Size(460, 18);
            this.contentText.Location = new Point(12, 96);
            this.contentText.Size = new Size(460, 220);
            this.contentText.Multiline = true;
            this.contentText.ReadOnly = true;
            this.contentText.ScrollBars = ScrollBars.Both;
            this.contentText.WordWrap = false;
            this.contentText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.okButton.Location = new Point(316, 324);
            this.okButton.Size = new Size(75, 23);
            this.okButton.Text = "OK";
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.Location = new Point(397, 324);
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.Text = "Cancel";
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(484, 359);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.ruleLabel);
            this.Controls.Add(this.contentText);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Snippet Summary";
            this.ResumeLayout(false);
        }
    }
}
