using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AM.Dialogs
{
    /// <summary>
    /// Tells the user that a library item (a policy, a group, a file extension) cannot be removed
    /// because rules still use it, and lists those rules by name. Shown modeless by the views
    /// that refuse the removal, or modal with its texts set by the caller.
    /// </summary>
    public class LibraryReferenceInUseDialog : Form
    {
        private readonly Label m_inUseLabel = new Label();
        private readonly ListBox m_rules = new ListBox();
        private readonly Label m_pleaseRemoveLabel = new Label();
        private readonly Button m_closeButton = new Button();

        public LibraryReferenceInUseDialog(List<Rule> referencingRules)
        {
            Text = "Item in use";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 320);

            m_inUseLabel.Text = "The item is used by the following rules:";
            m_inUseLabel.AutoSize = false;
            m_inUseLabel.SetBounds(12, 12, 396, 32);

            m_rules.SetBounds(12, 48, 396, 190);
            m_rules.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            if (referencingRules != null)
            {
                m_rules.Items.AddRange(referencingRules.Where(r => r != null).Select(r => (object)r.Name).ToArray());
            }

            m_pleaseRemoveLabel.Text = "Remove it from these rules before removing it.";
            m_pleaseRemoveLabel.AutoSize = false;
            m_pleaseRemoveLabel.SetBounds(12, 244, 396, 32);
            m_pleaseRemoveLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            m_closeButton.Text = "Close";
            m_closeButton.DialogResult = DialogResult.OK;
            m_closeButton.SetBounds(333, 284, 75, 25);
            m_closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_closeButton.Click += (s, e) => Close();
            AcceptButton = m_closeButton;
            CancelButton = m_closeButton;

            Controls.AddRange(new Control[] { m_inUseLabel, m_rules, m_pleaseRemoveLabel, m_closeButton });
        }

        public string DialogTitle
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>The text above the list of rules.</summary>
        public string InUseLabel
        {
            get { return m_inUseLabel.Text; }
            set { m_inUseLabel.Text = value; }
        }

        /// <summary>The text below the list, telling what to do.</summary>
        public string PleaseRemoveLabel
        {
            get { return m_pleaseRemoveLabel.Text; }
            set { m_pleaseRemoveLabel.Text = value; }
        }
    }
}
