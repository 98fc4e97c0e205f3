/*
 * Exposes whether an application-instance limit is on and its maximum count through a check box
 * and a spin editor. The spin editor's layout item is enabled only while the box is checked, and
 * this is refreshed on load and on each check change.
 */
using System;
using DevExpress.XtraEditors;

namespace AM.Controls
{
    public partial class ApplicationLimitsControl : XtraUserControl
    {
        public ApplicationLimitsControl()
        {
            InitializeComponent();
        }

        public bool ApplicationLimitsEnabled
        {
            get
            {
                return this.checkUseAppLimits.Checked;
            }
            set
            {
                this.checkUseAppLimits.Checked = value;
            }
        }

        public int ApplicationLimitsMaxInstances
        {
            get
            {
                // Convert.ToInt32 turns the spin editor's decimal value into an int; the designer
                // limits that value to whole numbers from 1 to 1024.
                return Convert.ToInt32(this.spinEdit.Value);
            }
            set
            {
                this.spinEdit.Value = value;
            }
        }
        
        private void ApplicationLimitsDialog_Load(object sender, EventArgs e)
        {
            RefreshControls();
        }
        
        private void checkUseAppLimits_CheckedChanged(object sender, EventArgs e)
        {
            RefreshControls();                
        }

        private void RefreshControls()
        {
            this.spinEdititem.Enabled = this.checkUseAppLimits.Checked;
        }
    }
}
