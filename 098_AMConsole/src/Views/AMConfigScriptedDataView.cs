/*
 * Sets up the scripted-rules grid: name edits raise ScriptedRuleNameChanged, and the security
 * dropdown is closed out on close. Banner and feature-flag settings are also applied.
 */
using DevExpress.XtraGrid;
using AM.Utilities;
using AM.Language;

namespace AMConsole.Views
{
    public partial class AMConfigScriptedDataView : DevExpress.XtraEditors.XtraUserControl
    {
        public AMConfigScriptedDataView()
        {
            InitializeComponent();

            // Ending the edit when the dropdown closes commits the chosen level at once.
            SecurityLevelImageComboBox.Closed += SecurityLevelImageComboBox_Closed;

            this.GridView.ValidatingEditor += GridView_ValidatingEditor;
            viewBanner.LeftImage = global::AMConsole.Properties.Resources.Active_scripted_rules_48;
            this.viewBanner.Title = Phrase.ScriptedRulesViewTitle;

            this.columnScriptedSecurityLevel.Visible = FeatureVisibility.SecurityLevelColumnEnabled;

            this.mainGridView.SuppressMouseInlineEditTriggerForColumn(this.columnScriptedRuleName);
        }
    }
}
