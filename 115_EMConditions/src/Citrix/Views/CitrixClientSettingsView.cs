/*
 * Builds a fixed set of editors for Citrix client settings in its constructor and exposes each
 * through a read-only property, so other code reads and fills the controls directly. Rows are
 * stacked with ViewLayout, each one RowHeight below the last, starting at 40 under the title. The
 * combo boxes accept picks from their item list only, because Combo turns off typing.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using EMConditions.CommonViews;

namespace EMConditions.Citrix.Views
{
    /// <summary>
    /// Page of the Citrix client settings condition: client OS and type, version and encryption
    /// each with an operator, and the NetScaler host name and session policies.
    /// </summary>
    public class CitrixClientSettingsView : XtraUserControl
    {
        private readonly ComboBoxEdit clientOS;
        private readonly ComboBoxEdit clientType;
        private readonly ComboBoxEdit clientVersionOperator;
        private readonly TextEdit clientVersion;
        private readonly ComboBoxEdit clientEncryptionOperator;
        private readonly ComboBoxEdit clientEncryption;
        private readonly TextEdit netScalerHostName;
        private readonly TextEdit netScalerSessionPolicies;
        private readonly CheckEdit isCached;

        public CitrixClientSettingsView()
        {
            // Layout is suspended while the controls are added. ResumeLayout(false) ends the
            // suspension without forcing an immediate layout pass.
            SuspendLayout();
            Name = "CitrixClientSettingsView";
            Size = new Size(636, 360);

            ViewLayout.Title(this, "titleLabel").Text = "Citrix Client Settings";

            int top = 40;
            clientOS = Combo("clientOS");
            ViewLayout.Row(this, "Client OS", clientOS, top);
            clientType = Combo("clientType");
            // top += RowHeight yields the new value, so rows land at 40, 40 + RowHeight, 40 + 2 ×
            // RowHeight and so on.
            ViewLayout.Row(this, "Client type", clientType, top += ViewLayout.RowHeight);

            clientVersionOperator = Combo("clientVersionOperator");
            ViewLayout.Row(this, "Client version", clientVersionOperator, top += ViewLayout.RowHeight);
            clientVersion = new TextEdit { Name = "clientVersion" };
            // The version value gets its own row with an empty label, directly under its operator;
            // the encryption pair below is laid out the same way.
            ViewLayout.Row(this, string.Empty, clientVersion, top += ViewLayout.RowHeight);

            clientEncryptionOperator = Combo("clientEncryptionOperator");
            ViewLayout.Row(this, "Client encryption", clientEncryptionOperator, top += ViewLayout.RowHeight);
            clientEncryption = Combo("clientEncryption");
            ViewLayout.Row(this, string.Empty, clientEncryption, top += ViewLayout.RowHeight);

            netScalerHostName = new TextEdit { Name = "netScalerHostName" };
            ViewLayout.Row(this, "NetScaler host name", netScalerHostName, top += ViewLayout.RowHeight);
            netScalerSessionPolicies = new TextEdit { Name = "netScalerSessionPolicies" };
            ViewLayout.Row(this, "NetScaler policies", netScalerSessionPolicies, top += ViewLayout.RowHeight);

            isCached = new CheckEdit { Name = "isCached" };
            // The policies row sits at 40 + 7 × RowHeight, so adding two rows puts the check box
            // at 40 + 9 × RowHeight and leaves one row empty.
            ViewLayout.Line(this, isCached, top + 2 * ViewLayout.RowHeight);

            ResumeLayout(false);
        }

        public ComboBoxEdit ClientOS => clientOS;

        public ComboBoxEdit ClientType => clientType;

        public ComboBoxEdit ClientVersionOperator => clientVersionOperator;

        public TextEdit ClientVersion => clientVersion;

        public ComboBoxEdit ClientEncryptionOperator => clientEncryptionOperator;

        public ComboBoxEdit ClientEncryption => clientEncryption;

        public TextEdit NetScalerHostName => netScalerHostName;

        public TextEdit NetScalerSessionPolicies => netScalerSessionPolicies;

        public CheckEdit IsCached => isCached;

        private static ComboBoxEdit Combo(string name)
        {
            var combo = new ComboBoxEdit { Name = name };
            // DisableTextEditor blocks typing, so a value can only come from the combo's items.
            combo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            return combo;
        }
    }
}
