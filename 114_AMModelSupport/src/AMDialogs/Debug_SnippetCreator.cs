/*
 * Builds a snippet file from one rule of the open configuration. The constructor builds the
 * controls first and then lists every group, user and device rule. The list of rules and the list
 * box are filled together, so a selected index in one picks the same rule in the other. Save
 * copies the whole configuration XML and the chosen rule's XML into a new Template, then writes
 * its XML to a file the user chooses.
 */
namespace AM.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using UIFramework.DocumentManagement;

    /// <summary>
    /// Developer tool: builds a snippet (template) from one rule of the open configuration, with a
    /// name and a description, and saves it to a file the snippet import can load.
    /// </summary>
    public class Debug_SnippetCreator : Form
    {
        private readonly AM.ObjectModel.Application application;
        /// <summary>
        /// Parallel to rulesList.Items: entry i here is the rule shown at row i.
        /// </summary>
        private readonly List<Rule> rules = new List<Rule>();
        private ListBox rulesList;
        private TextBox nameText;
        private TextBox descriptionText;
        private Button saveButton;
        private Button closeButton;

        public Debug_SnippetCreator(AM.ObjectModel.Application application, DocumentManager documentManager)
        {
            if (application == null)
            {
                throw new ArgumentNullException("application");
            }

            this.application = application;
            // The controls must exist before LoadRules, because AddRule writes into rulesList.
            this.InitializeComponent();
            this.LoadRules();
        }

        /// <summary>
        /// Rules are listed in a fixed order: group rules first, then user rules, then device
        /// rules.
        /// </summary>
        private void LoadRules()
        {
            Configuration configuration = this.application.Configuration;
            foreach (Rule rule in configuration.GroupRules.ArrayView)
            {
                this.AddRule(rule);
            }

            foreach (Rule rule in configuration.UserRules.ArrayView)
            {
                this.AddRule(rule);
            }

            foreach (Rule rule in configuration.DeviceRules.ArrayView)
            {
                this.AddRule(rule);
            }
        }

        private void AddRule(Rule rule)
        {
            this.rules.Add(rule);
            // Each row shows the rule's class name, a colon and the rule's name.
            this.rulesList.Items.Add(rule.GetType().Name + ": " + rule.Name);
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // A name made only of spaces passes this check, because only null or empty is refused.
            if (this.rulesList.SelectedIndex < 0 || string.IsNullOrEmpty(this.nameText.Text))
            {
                MessageBox.Show(this, "Select a rule and enter a name.", this.Text);
                return;
            }

            Rule rule = this.rules[this.rulesList.SelectedIndex];
            Template template = Template.ManufactureInstance();
            template.Name = this.nameText.Text;
            template.Description = this.descriptionText.Text;
            // The snippet keeps the whole configuration XML, not only the parts the chosen rule
            // uses.
            template.Configuration.ParseXml(this.application.Configuration.Xml);
            template.Rule.ParseXml(rule.Xml);

            using (var dialog = new SaveFileDialog())
            {
                // The dialog opens in the default template folder and proposes the snippet name
                // plus ".xml"; if the user cancels, nothing is written.
                dialog.InitialDirectory = new WebInstallTemplateHelper().DefaultTemplatePath;
                dialog.FileName = this.nameText.Text + ".xml";
                dialog.Filter = "Snippet files (*.xml)|*.xml|All files (*.*)|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // WriteAllText replaces any existing file at that path.
                    File.WriteAllText(dialog.FileName, template.Xml);
                }
            }
        }

        /// <summary>
        /// Places the controls at fixed pixel positions and wires Save and Close.
        /// </summary>
        private void InitializeComponent()
        {
            this.rulesList = new ListBox();
            this.nameText = new TextBox();
            this.descriptionText = new TextBox();
            this.saveButton = new Button();
            this.closeButton = new Button();
            this.SuspendLayout();
            this.rulesList.Location = new Point(12, 12);
            this.rulesList.Size = new Size(360, 160);
            this.nameText.Location = new Point(12, 180);
            this.nameText.Size = new Size(360, 20);
            this.descriptionText.Location = new Point(12, 206);
            this.descriptionText.Size = new Size(360, 60);
            this.descriptionText.Multiline = true;
            this.saveButton.Location = new Point(216, 274);
            this.saveButton.Size = new Size(75, 23);
            this.saveButton.Text = "Save...";
            this.saveButton.Click += new EventHandler(this.saveButton_Click);
            this.closeButton.Location = new Point(297, 274);
            this.closeButton.Size = new Size(75, 23);
            this.closeButton.Text = "Close";
            this.closeButton.Click += (s, e) => this.Close();
            this.ClientSize = new Size(384, 309);
            this.Controls.Add(this.rulesList);
            this.Controls.Add(this.nameText);
            this.Controls.Add(this.descriptionText);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.closeButton);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Snippet Creator";
            this.ResumeLayout(false);
        }
    }
}
