using System.Windows.Forms;

using DevExpress.XtraEditors;
using Resources = AMConsole.Properties.Resources;

using AM.Language;

namespace AMConsole.Views
{
    // Control UI for Policy Change Request in config center view. 

    #region AMConfigPolicyChangeRequestView

    /// <summary>
    /// This class defines Policy Change Request layout in config view
    /// </summary>
    public partial class AMConfigPolicyChangeRequestView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Constructor of AMConfigPolicyChangeRequestView class
        /// </summary>
        public AMConfigPolicyChangeRequestView()
        {
            // The designer builds every check box here; the properties below return null if this
            // call is skipped or moved after them.
            InitializeComponent();
        }

        /// <summary>
        /// Property for the checkbox to accept email requests for policy change.
        /// </summary>
        public CheckEdit AllowEmailRequests 
        { 
            // Callers read and set Checked on the control itself, so settings stay in sync with
            // what is shown without a separate model.
            get { return this.checkEditAllowEmailRequests; } 
        }

        /// <summary>
        /// Property for the checkbox to accept immediate request for policy change
        /// </summary>
        public CheckEdit AllowImmediateRequests 
        { 
            get { return this.checkEditAllowImmediate; } 
        }

        /// <summary>
        /// Property for checkbox via context menu to show policy change request
        /// </summary>
        public CheckEdit ShowContextMenu 
        { 
            // The three Show options are independent check boxes; nothing here stops all of them
            // being cleared or set at once.
            get { return this.checkEditViaContextMenu; } 
        }

        /// <summary>
        /// Property for checkbox via desktop icon to show policy change request
        /// </summary>
        public CheckEdit ShowDesktopIcon 
        { 
            get { return this.checkEditViaDesktopIcon; } 
        }

        /// <summary>
        /// Property for checkbox via message box to show policy change request
        /// </summary>
        public CheckEdit ShowMessageBoxLink 
        { 
            get { return this.checkEditViaMessageBox; } 
        }
    }

    #endregion
}
