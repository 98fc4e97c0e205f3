using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;

using UIFramework.ViewBanner;
using Resources = AMConsole.Properties.Resources;

using AM.Utilities;
using AM.Language;
using AM.Dialogs;
using static AM.Configuration;
using AMConsole.Controllers;
using Microsoft.Win32;

namespace AMConsole.Views
{
    // This class defines the ProcessRuleData layouts for config center
    // and also handle its events.

    #region AMConfigProcessRuleDataView

    /// <summary>
    /// This class defines the ProcessRuleData layouts for config center and 
    /// it also handles its events.
    /// </summary>
    public partial class AMConfigProcessRuleDataView : DevExpress.XtraEditors.XtraUserControl
    {
        private GridViewCustomized mainGridView; // Main grid-view for process rule data

        #region Constructor

        /// <summary>
        /// Constructor. Initializes all controls and their events.
        /// </summary>
        public AMConfigProcessRuleDataView()
        {
            InitializeComponent();
            // Applied after InitializeComponent so the feature setting overrides whatever
            // visibility the resources set.
            this.columnSecurityLevel.Visible = FeatureVisibility.SecurityLevelColumnEnabled;

            // Handlers are attached after InitializeComponent because the combo box and grid view
            // only exist once it has run.
            this.SecurityLevelImageComboBox.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(SecurityLevelImageComboBox_Closed);

            this.GridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(GridView_ValidatingEditor);

            viewBanner.Title = (string)Phrase.ProcessRulesTitle;
            viewBanner.LeftImage = Resources.Active_process_rule_48;

            // Clicking a rule name selects the row instead of opening the inline editor; renaming
            // still goes through the name column's edit path.
            mainGridView.SuppressMouseInlineEditTriggerForColumn(columnDeviceRuleName);
        }

        #endregion

        #region Public & Protected Methods/Properties

        // Event triggered when process rule name is changed
        /// <summary>
        /// Process Rule change event argument
        /// </summary>
        public event EventHandler<GroupNameEditorValidateEventArgs> ProcessRuleNameChanged;

        /// <summary>
        /// Main grid-view
        /// </summary>
        public GridView GridView
        {
            get
            {
                return this.mainGridView;
            }
        }

        /// <summary>
        /// Main grid-control
        /// </summary>
        public GridControl GridViewControl
        {
            get
            {
                return this.processRulesGridControl;
            }
        }

        // Added as part of Making Security Level column capability.
        // Property to get the Items of the SecurityLevel Image combobox. 
        /// <summary>
        /// Items of the Security Level Image combobox
        /// </summary>
        public DevExpress.XtraEditors.Controls.ImageComboBoxItemCollection SecurityItems
        {
            get { return this.SecurityLevelImageComboBox.Items; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Event raised when an editor value is validated
        /// </summary>
        private void GridView_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            // forward validating editor event if the edited column is the group name column
            if (this.ProcessRuleNameChanged != null && this.GridView.FocusedColumn == this.columnDeviceRuleName)
            {
                // MainView is mainGridView in the designer; the cast guards against another view
                // being assigned as main.
                DevExpress.XtraGrid.Views.Base.ColumnView view = this.GridViewControl.MainView as DevExpress.XtraGrid.Views.Base.ColumnView;
                if (view != null)
                {
                    // The grid allows multi-select, so this can return several handles; the
                    // focused row, which is the row being edited, is reported instead.
                    int[] selectedRowHandles = view.GetSelectedRows();

                    // row handle of to-be-edited row
                    //
                    if (selectedRowHandles.Length > 0)
                    {
                        int selectedRowHandle = view.FocusedRowHandle;

                        // invoke event handler to compare with older principal/group name
                        //
                        this.ProcessRuleNameChanged(sender, new GroupNameEditorValidateEventArgs(selectedRowHandle, e));
                    }
                }
            }
        }

        // Added as part of Making Security Level column capability.
        // Event handler for when Security Level Image combobox closed. 
        /// <summary>
        /// Event handler for when Security Level Image combobox closed
        /// </summary>
        private void SecurityLevelImageComboBox_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            // Closing the dropdown does not end editing by itself; closing the editor posts the
            // chosen level to the row at once instead of on focus loss.
            mainGridView.CloseEditor();
        }

        #endregion
    }

    #endregion
}
