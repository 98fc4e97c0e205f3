/*
 * Shows a read-only grid of rule items, one row per item, with an OK button that closes the dialog
 * with an OK result. The constructor keeps the caller's list, builds the controls, then scans the
 * list once to decide whether the signature column is visible. On load the list is bound to the
 * grid and any selection is cleared. While cells are drawn, the name column's text is chosen by
 * rule type, and the signature column shows a hash only for signature-file rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using AM.Controls;
using AM.Utilities;
using AM.Language;
using AM.ObjectModel;
using DevExpress.XtraEditors;
using ValroTro.Aom;

namespace AM.Dialogs
{
    public class DragAndDropDuplicatesDialog : XtraForm
    {
        /// <summary>
        /// Handed to the grid as its data source on load; may be null, in which case the signature
        /// column stays hidden.
        /// </summary>
        private readonly List<RuleItem> m_ruleItems;
        /// <summary>
        /// Set only in CreateDialog and read again while drawing, so hashes are written only when
        /// the column was made visible.
        /// </summary>
        private bool m_includeSignatures;

        public DragAndDropDuplicatesDialog(List<RuleItem> ruleItems)
        {
            m_ruleItems = ruleItems;
            CreateDialog();
        }

        private void CreateDialog()
        {
            // initialize our component parts
            InitializeComponent();
            
            // Determine whether to include file signature column
            if ( m_ruleItems != null )
            {
                // Stops at the first SignatureFile found; for three items where the second is a
                // SignatureFile, the third is never examined.
                foreach ( RuleItem item in m_ruleItems )
                {
                    if (item is SignatureFile )
                    {
                        m_includeSignatures = true;
                        break;
                    }
                }
            }
            // Must follow InitializeComponent, because signatureColumn is created there.
            signatureColumn.Visible = m_includeSignatures;            
        }

        /// <summary>
        /// Handle the load event to populate the grid
        /// </summary>
        private void DragAndDropDuplicatesDialog_Load(object sender, EventArgs e)
        {
            filesGrid.DataSource = m_ruleItems;
            // Runs after binding so the dialog opens with no row shown as selected.
            mainView.ClearSelection();
        }

        /// <summary>
        /// Changes only the text drawn, never the bound objects; rows of types not tested below
        /// keep the grid's own text for the column's bound Path field.
        /// </summary>
        private void mainView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if ( e.Column == fileNameColumn )
            {
                // get the item
                object row = mainView.GetRow(e.RowHandle);
                
                //application groups
                ApplicationGroupReference applicationGroupReference = row as ApplicationGroupReference;
                // Each cast is null unless the row is of that type; the if chain below uses the
                // first non-null match in this order.
                WellKnownControlPanelApplet controlPanelApplet = row as WellKnownControlPanelApplet;
                DigitalCertificate certificateRule = row as DigitalCertificate;
                UninstallControl uninstallControl = row as UninstallControl;
                EventlogControl eventlogControl = row as EventlogControl;
                ServiceControl serviceControl = row as ServiceControl;
                WindowsStoreApp windowsStoreApp = row as WindowsStoreApp;
                WindowsStorePublisher windowsStorePublisher = row as WindowsStorePublisher;
                
                if (applicationGroupReference != null)
                {

                    e.DisplayText = applicationGroupReference.Group;
                }
                else if (controlPanelApplet != null)
                {
                    //Applet - get the canonical name
                    string canonicalName, displayName, controlName;
                    // Only the canonical name is shown; the display and control names returned
                    // alongside it are discarded.
                    ControlPanelAppletHelper.GetAppletData(controlPanelApplet.ControlPanelId, out canonicalName, out displayName, out controlName);
                    e.DisplayText = canonicalName;
                }
                else if (certificateRule != null)
                {
                    e.DisplayText = certificateRule.IssuedTo;
                }
                else if (uninstallControl != null)
                {
                    e.DisplayText = uninstallControl.DisplayName;
                }
                else if (eventlogControl != null)
                {
                    e.DisplayText = eventlogControl.LogName;
                }
                else if (serviceControl != null)
                {
                    e.DisplayText = serviceControl.ServiceDisplayName;
                }
                else if (windowsStoreApp != null)
                {
                    e.DisplayText = windowsStoreApp.DisplayName;
                }
                else if (windowsStorePublisher != null)
                {
                    // A null or empty publisher display name falls back to Path, so a publisher
                    // with no display name is shown through the format phrase using its path.
                    string data = !string.IsNullOrEmpty(windowsStorePublisher.PublisherDisplayName) ? windowsStorePublisher.PublisherDisplayName : windowsStorePublisher.Path;
                    e.DisplayText = Phrase.WindowsStorePublisherRuleGridDisplayFormat(data);
                }
            }
            else if ( e.Column == signatureColumn && m_includeSignatures )
            {
                // get the item
                SignatureFile file = mainView.GetRow(e.RowHandle) as SignatureFile;
                if ( file != null )
                {
                    // Overrides the bound SHA1Hash text; rows that are not SignatureFile keep
                    // whatever the grid draws by default.
                    e.DisplayText = file.SHA1Hash;
                }
            }
        }

        /// <summary>
        /// Releases designer components when disposing explicitly, then lets the base form release
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DragAndDropDuplicatesDialog));
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.pnlDialogLayout = new DevExpress.XtraLayout.LayoutControl();
            this.filesGrid = new DevExpress.XtraGrid.GridControl();
            this.mainView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.fileNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.signatureColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.filesGriditem = new DevExpress.XtraLayout.LayoutControlItem();
            this.okButtonitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDialogLayout)).BeginInit();
            this.pnlDialogLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesGriditem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButtonitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.AutoWidthInLayoutControl = true;
            this.okButton.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.StyleController = this.pnlDialogLayout;
            // 
            // pnlDialogLayout
            // 
            this.pnlDialogLayout.AllowCustomization = false;
            resources.ApplyResources(this.pnlDialogLayout, "pnlDialogLayout");
            this.pnlDialogLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlDialogLayout.Controls.Add(this.filesGrid);
            this.pnlDialogLayout.Controls.Add(this.okButton);
            this.pnlDialogLayout.Name = "pnlDialogLayout";
            this.pnlDialogLayout.Root = this.layoutControlGroup1;
            // 
            // filesGrid
            // 
            resources.ApplyResources(this.filesGrid, "filesGrid");
            this.filesGrid.MainView = this.mainView;
            this.filesGrid.Name = "filesGrid";
            this.filesGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mainView});
            // 
            // mainView
            // 
            this.mainView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.fileNameColumn,
            this.signatureColumn});
            this.mainView.GridControl = this.filesGrid;
            this.mainView.Name = "mainView";
            this.mainView.OptionsBehavior.Editable = false;
            this.mainView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.mainView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.mainView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.mainView.OptionsView.ShowGroupPanel = false;
            this.mainView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.mainView.OptionsView.ShowIndicator = false;
            this.mainView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.mainView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.mainView_CustomDrawCell);
            // 
            // fileNameColumn
            // 
            resources.ApplyResources(this.fileNameColumn, "fileNameColumn");
            this.fileNameColumn.FieldName = "Path";
            this.fileNameColumn.Name = "fileNameColumn";
            // 
            // signatureColumn
            // 
            resources.ApplyResources(this.signatureColumn, "signatureColumn");
            this.signatureColumn.FieldName = "SHA1Hash";
            this.signatureColumn.Name = "signatureColumn";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.filesGriditem,
            this.okButtonitem,
            this.emptySpaceItem1});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(669, 256);
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.TextVisible = false;
            // 
            // filesGriditem
            // 
            this.filesGriditem.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("filesGriditem.AppearanceItemCaption.Font")));
            this.filesGriditem.AppearanceItemCaption.Options.UseFont = true;
            this.filesGriditem.Control = this.filesGrid;
            this.filesGriditem.Location = new System.Drawing.Point(0, 0);
            this.filesGriditem.Name = "filesGriditem";
            this.filesGriditem.Size = new System.Drawing.Size(649, 209);
            resources.ApplyResources(this.filesGriditem, "filesGriditem");
            this.filesGriditem.TextLocation = DevExpress.Utils.Locations.Top;
            this.filesGriditem.TextSize = new System.Drawing.Size(363, 15);
            // 
            // okButtonitem
            // 
            this.okButtonitem.Control = this.okButton;
            this.okButtonitem.Location = new System.Drawing.Point(570, 209);
            this.okButtonitem.Name = "okButtonitem";
            this.okButtonitem.Size = new System.Drawing.Size(79, 27);
            resources.ApplyResources(this.okButtonitem, "okButtonitem");
            this.okButtonitem.TextSize = new System.Drawing.Size(0, 0);
            this.okButtonitem.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 209);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(570, 27);
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // DragAndDropDuplicatesDialog
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlDialogLayout);
            this.MinimizeBox = false;
            this.Name = "DragAndDropDuplicatesDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.DragAndDropDuplicatesDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlDialogLayout)).EndInit();
            this.pnlDialogLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.filesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesGriditem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButtonitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private IContainer components;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraGrid.GridControl filesGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView mainView;
        private DevExpress.XtraGrid.Columns.GridColumn fileNameColumn;
        /// <summary>
        /// Bound to SHA1Hash, but its visibility is decided at construction by whether the list
        /// holds any SignatureFile.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn signatureColumn;
        private DevExpress.XtraLayout.LayoutControl pnlDialogLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem filesGriditem;
        private DevExpress.XtraLayout.LayoutControlItem okButtonitem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    }
}
