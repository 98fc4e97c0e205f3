/*
 * Lets the user pick a security level from a radio group and stores the choice in a field read
 * through SecurityLevel. UpdateControl fills the radio items before setting a value. For process
 * rules it leaves out the self-authorizing choice. It then selects the given level, which updates
 * the field and raises SecurityLevelChanged.
 */
using System;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout.Utils;

namespace AM.Controls
{
    public sealed partial class SecurityLevelSelector : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Stays Restricted until the radio group's edit value first changes.
        /// </summary>
        private SecurityLevel _securityLevel = SecurityLevel.Restricted;

        // Events
        public event EventHandler SecurityLevelChanged;

        // Properties
        public SecurityLevel SecurityLevel
        {
            get { return this._securityLevel; }
        }

        public SecurityLevelSelector()
        {
            this.InitializeComponent();
        }

        public void UpdateControl(SecurityLevel securityLevel, bool isProcessRule)
        {
            this.InitRadioGroupControl(isProcessRule);
            this.securityLevelRadioGroup.EditValue = securityLevel;
        }

        private void InitRadioGroupControl(bool isProcessRule)
        {
            // BeginUpdate and EndUpdate batch the clear and the adds into a single refresh.
            securityLevelRadioGroup.Properties.Items.BeginUpdate();
            securityLevelRadioGroup.Properties.Items.Clear();

            securityLevelRadioGroup.Properties.Items.Add(new RadioGroupItem(SecurityLevel.Unrestricted, Language.Resources.SecurityLevelUnrestricted));
            securityLevelRadioGroup.Properties.Items.Add(new RadioGroupItem(SecurityLevel.AuditOnly, Language.Resources.SecurityLevelAuditOnly));
            if (!isProcessRule)
                securityLevelRadioGroup.Properties.Items.Add(new RadioGroupItem(SecurityLevel.SelfAuthorizing, Language.Resources.SecurityLevelSelfAuthorizing));
            securityLevelRadioGroup.Properties.Items.Add(new RadioGroupItem(SecurityLevel.Restricted, Language.Resources.SecurityLevelRestricted));

            securityLevelRadioGroup.Properties.Items.EndUpdate();
        }

        private void securityLevelRadioGroup_EditValueChanged(object sender, EventArgs e)
        {
            // Every item's value is a SecurityLevel, so the selected edit value casts straight
            // back.
            this._securityLevel = (SecurityLevel) (this.securityLevelRadioGroup.EditValue);
            // The handler receives the radio group as sender, not this selector.
            if (this.SecurityLevelChanged != null)
                this.SecurityLevelChanged(sender, e);
        }
    }
}
