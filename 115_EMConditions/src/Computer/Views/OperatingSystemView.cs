/*
 * Lays out the operating system condition page as eight stacked rows of editors under a title and
 * an instruction label, and exposes each editor so a caller can fill the lists and read the
 * choices. The operator lists and the terminal services list only accept picks from their items,
 * while version, service pack, edition and architecture also take typed text. ResetUI is meant to
 * run before a caller binds stored values: it puts every list on its first item and empties the
 * build number, so choices left from an earlier condition don't show through.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using EMConditions.CommonViews;

namespace EMConditions.Computer.Views
{
    /// <summary>
    /// Page of the operating system condition: the version with its operator, the service pack,
    /// edition, processor architecture, terminal services capability and the build number with
    /// its operator.
    /// </summary>
    public class OperatingSystemView : XtraUserControl
    {
        private readonly LabelControl titleLabel;
        private readonly LabelControl instructionLabel;
        private readonly ComboBoxEdit operators;
        private readonly ComboBoxEdit version;
        private readonly ComboBoxEdit servicePack;
        private readonly ComboBoxEdit edition;
        private readonly ComboBoxEdit cpuArchitecture;
        private readonly ComboBoxEdit tsCapabilities;
        private readonly ComboBoxEdit buildNumberOperators;
        private readonly TextEdit buildNumber;

        public OperatingSystemView()
        {
            SuspendLayout();
            Name = "OperatingSystemView";
            Size = new Size(636, 380);

            titleLabel = ViewLayout.Title(this, "titleLabel");
            instructionLabel = ViewLayout.Description(this, "instructionLabel", 30);

            // Running top offset. Each "top += RowHeight" inside a call moves the next row one row
            // height lower, so inserting a row here shifts every row after it.
            int top = 80;
            operators = Combo("operators", false);
            ViewLayout.Row(this, "Operator", operators, top);
            version = Combo("version", true);
            ViewLayout.Row(this, "Version", version, top += ViewLayout.RowHeight);
            servicePack = Combo("servicePack", true);
            ViewLayout.Row(this, "Service pack", servicePack, top += ViewLayout.RowHeight);
            edition = Combo("edition", true);
            ViewLayout.Row(this, "Edition", edition, top += ViewLayout.RowHeight);
            cpuArchitecture = Combo("cpuArchitecture", true);
            ViewLayout.Row(this, "Architecture", cpuArchitecture, top += ViewLayout.RowHeight);
            tsCapabilities = Combo("tsCapabilities", false);
            ViewLayout.Row(this, "Terminal services", tsCapabilities, top += ViewLayout.RowHeight);
            buildNumberOperators = Combo("buildNumberOperators", false);
            ViewLayout.Row(this, "Build number", buildNumberOperators, top += ViewLayout.RowHeight);
            buildNumber = new TextEdit { Name = "buildNumber" };
            // An empty label puts the build number box on its own row directly under its operator
            // list, so the two read as one test.
            ViewLayout.Row(this, string.Empty, buildNumber, top += ViewLayout.RowHeight);

            ResumeLayout(false);
        }

        /// <summary>
        /// Set-only, because the caller supplies the title text and nothing reads it back.
        /// </summary>
        public string TitleLabel
        {
            set { titleLabel.Text = value; }
        }

        public string InstructionText
        {
            set { instructionLabel.Text = value; }
        }

        public ComboBoxEdit Operators => operators;

        public ComboBoxEdit Version => version;

        public ComboBoxEdit ServicePack => servicePack;

        public ComboBoxEdit Edition => edition;

        public ComboBoxEdit CpuArchitecture => cpuArchitecture;

        public ComboBoxEdit TSCapabilities => tsCapabilities;

        public ComboBoxEdit BuildNumberOperators => buildNumberOperators;

        public TextEdit BuildNumber => buildNumber;

        /// <summary>
        /// Selects the first choice of every list and clears the build number and any error
        /// marks, so binding afterwards leaves the stored values selected.
        /// </summary>
        public void ResetUI()
        {
            foreach (var combo in new[] { operators, version, servicePack, edition, cpuArchitecture, tsCapabilities, buildNumberOperators })
            {
                // An empty list gets -1, meaning no selection, since index 0 would be out of
                // range; for example, a list filled with three versions gets 0.
                combo.SelectedIndex = combo.Properties.Items.Count > 0 ? 0 : -1;
                combo.ErrorText = string.Empty;
            }

            buildNumber.EditValue = string.Empty;
            buildNumber.ErrorText = string.Empty;
        }

        /// <summary>
        /// When editable is false the text part is disabled, so the value can only come from the
        /// list items.
        /// </summary>
        private static ComboBoxEdit Combo(string name, bool editable)
        {
            var combo = new ComboBoxEdit { Name = name };
            if (!editable)
            {
                combo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            }

            return combo;
        }
    }
}
