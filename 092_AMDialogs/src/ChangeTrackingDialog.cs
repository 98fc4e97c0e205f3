/*
 * A DevExpress dialog that lists tracked changes in a read-only grid, with the layout chosen by
 * Mode. Mode must be set before the form loads. OnLoad arranges the controls for that mode, binds
 * DataSource, sorts the Change column by source order and expands any groups. Rows are grouped and
 * ordered by Version through comparisons on each GridData's TrackingSessionId, so the bound items
 * must be GridData or those casts fail. A double-click on a row or the details button raises
 * ShowDetails after the current event returns, and the print button shows a preview of the grid
 * with its own header and footer.
 */
namespace AM.Dialogs
{
    using System;
    using System.Globalization;
    using System.Reflection;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraPrintingLinks;

    public class ChangeTrackingDialog : XtraForm
    {
        private System.ComponentModel.IContainer components;
        private SimpleButton buttonClose;
        private LabelControl title;
        private SimpleButton buttonExpandAll;
        private SimpleButton buttonCollapseAll;
        private SimpleButton buttonShowDetails;
        private SimpleButton buttonOK;
        private MemoEdit editComments;
        private LabelControl labelComments;
        private LabelControl labelUser;
        private TextEdit textUser;
        private DevExpress.XtraGrid.GridControl grid;
        private GridView gridView;
        private GridColumn gridColumnType;
        private GridColumn gridColumnChange;
        private GridColumn gridColumnOldValue;
        private GridColumn gridColumnVersion;
        private SimpleButton buttonPrint;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;

        /// <summary>
        /// Raised only when a data row is focused; handlers get the whole DataSource and a
        /// data-source index, not the grid's row handle.
        /// </summary>
        public event EventHandler<ShowDetailsEventArgs> ShowDetails;

        public ChangeTrackingDialog()
        {
            // OnLoad reads Mode only once, so a later change has no effect on an open dialog.
            this.Mode = ChangeTrackingDialogMode.ConfigurationHistory;
            this.InitializeComponent();
        }

        public string Comments
        {
            get
            {
                return this.editComments.Text;
            }
            set
            {
                this.editComments.Text = value;
            }
        }

        /// <summary>
        /// Read only in OnLoad, so assigning it after the form has loaded does not rebind the grid;
        /// null leaves the grid unbound.
        /// </summary>
        public object DataSource { get; set; }

        public ChangeTrackingDialogMode Mode { get; set; }

        /// <summary>
        /// Hides Form.Text so that setting it also updates the title label; a set made through a
        /// Form reference skips the label.
        /// </summary>
        public new string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                this.title.Text = value;
            }
        }

        public string User
        {
            get
            {
                return this.textUser.Text;
            }
            set
            {
                this.textUser.Text = value;
            }
        }

        /// <summary>
        /// GetRowHandle maps a position in the bound list to the grid's row handle, so sorting and
        /// grouping do not change which record is chosen.
        /// </summary>
        public void SelectRow(int index)
        {
            this.gridView.FocusedRowHandle = this.gridView.GetRowHandle(index);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            switch (this.Mode)
            {
                case ChangeTrackingDialogMode.LiveChanges:
                    this.buttonOK.Visible = false;
                    // Stretches the grid so its bottom lines up with the comments box; with the
                    // grid bottom at 300 and the box bottom at 380, the height grows by 80.
                    this.grid.Height += this.editComments.Bottom - this.grid.Bottom;
                    // Live changes share the review layout but without the OK button or the comments
                    // and user boxes, so nothing is confirmed from this mode.
                    this.InitializeForReview();
                    this.labelComments.Visible = false;
                    this.editComments.Visible = false;
                    this.labelUser.Visible = false;
                    this.textUser.Visible = false;
                    break;
                case ChangeTrackingDialogMode.ConfigurationHistory:
                    // History mode keeps the Version grouping and has no OK button, so the dialog
                    // only closes.
                    this.buttonOK.Visible = false;
                    this.grid.Height += this.editComments.Bottom - this.grid.Bottom;
                    break;
                case ChangeTrackingDialogMode.ReviewChanges:
                    this.buttonOK.Visible = true;
                    // The Close button already carries DialogResult.Cancel, so in review it is
                    // relabelled to match that result.
                    this.buttonClose.Text = DialogResources.CancelButtonText;
                    this.InitializeForReview();
                    break;
            }

            // The Change sort is set after binding; together with the custom compare below, rows
            // inside a group keep their order from the source list.
            this.BindDataToGrid();
            this.gridView.Columns["Change"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            this.gridView.Columns["Change"].SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // In review and live modes grouping was cleared, so this only affects history mode.
            this.gridView.ExpandAllGroups();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Reads attribute T from the assembly that contains this dialog and hands it, as found, to
        /// the selector.
        /// </summary>
        private static string GetAssemblyAttribute<T>(Func<T, string> value)
            where T : Attribute
        {
            T attribute = (T)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(T));
            return value(attribute);
        }

        private void BindDataToGrid()
        {
            if (this.DataSource != null)
            {
                var bindingSource = new System.Windows.Forms.BindingSource();
                bindingSource.DataSource = this.DataSource;
                this.grid.DataSource = bindingSource;
            }
        }

        private void buttonCollapseAll_Click(object sender, EventArgs e)
        {
            this.gridView.CollapseAllGroups();
        }

        private void buttonExpandAll_Click(object sender, EventArgs e)
        {
            this.gridView.ExpandAllGroups();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Also wired to the Close button; each button's DialogResult becomes the form's result
            // before Close runs.
            this.Close();
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            // ShowPreviewDialog is modal, so the link and the printing system are disposed only
            // after the preview closes.
            using (PrintingSystem printingSystem = new PrintingSystem())
            {
                using (PrintableComponentLink link = new PrintableComponentLink(printingSystem))
                {
                    link.Component = this.grid;
                    PageHeaderFooter header = link.PageHeaderFooter as PageHeaderFooter;
                    header.Header.Content.Clear();
                    header.Footer.Content.Clear();

                    var date = DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.CurrentCulture);
                    // The three strings fill the left, centre and right header slots, so the date
                    // appears at the right.
                    header.Header.Content.AddRange(new string[] { "Configuration History", string.Empty, "Date: " + date });
                    header.Header.LineAlignment = BrickAlignment.Near;

                    var copyright = GetAssemblyAttribute<AssemblyCopyrightAttribute>(a => a.Copyright);
                    var product = GetAssemblyAttribute<AssemblyProductAttribute>(a => a.Product);
                    var version = string.Format(CultureInfo.CurrentCulture, "{0} {1}", product, copyright);
                    // The bracketed text is a page-number field that the printing system fills on
                    // each page.
                    header.Footer.Content.AddRange(new string[] { "Page [Page # of Pages #]", string.Empty, version });
                    header.Footer.LineAlignment = BrickAlignment.Far;

                    link.ShowPreviewDialog();
                }
            }
        }

        private void buttonShowDetails_Click(object sender, EventArgs e)
        {
            this.DoShowDetails();
        }

        private void ChangeTrackingDialog_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.OnHelpRequested(new System.Windows.Forms.HelpEventArgs(System.Drawing.Point.Empty));
        }

        private void DoShowDetails()
        {
            // Queues InvokeShowDetails on the form's message loop, so ShowDetails is raised after
            // the current click or double-click handler has returned.
            this.BeginInvoke(new System.Windows.Forms.MethodInvoker(this.InvokeShowDetails));
        }

        private void gridView_CalcRowHeight(object sender, RowHeightEventArgs e)
        {
            GridView view = sender as GridView;

            // Only group rows are measured here; data rows size themselves through RowAutoHeight.
            if (view.IsGroupRow(e.RowHandle))
            {
                GridViewInfo viewInfo = this.gridView.GetViewInfo() as GridViewInfo;
                // horzIndent holds the height of one line of text, and vertIndent is the padding
                // the row has beyond it. With a 24-pixel row and a 16-pixel line the padding is 8,
                // so text that wraps to 48 pixels gives a row of 56.
                int horzIndent = viewInfo.PaintAppearance.GroupRow.CalcTextSizeInt(viewInfo.GInfo.Graphics, "Wg", 100).Height;
                int vertIndent = e.RowHeight - horzIndent;

                string text = this.gridView.GetGroupRowDisplayText(e.RowHandle);
                // Line breaks become spaces so that the text wraps only by width, as the group
                // row's WordWrap setting draws it.
                text = text.Replace("\r", "  ");
                text = text.Replace("\n", "  ");
                int horzPadding = viewInfo.Painter.ElementsPainter.RowPreview.GetPreviewTextHorizontalPadding(viewInfo);
                // The width loses one padding per nesting level plus two more; with 800 pixels, a
                // padding of 5 and level 0, this gives 790.
                int width = viewInfo.ViewRects.Rows.Width - (horzPadding * (viewInfo.View.GetRowLevel(e.RowHandle) + 2));
                System.Drawing.Size newSize = viewInfo.PaintAppearance.GroupRow.CalcTextSizeInt(viewInfo.GInfo.Graphics, text, width);

                e.RowHeight = newSize.Height + vertIndent;
            }
        }

        private void gridView_CustomColumnGroup(object sender, CustomColumnSortEventArgs e)
        {
            // Rows with equal TrackingSessionId share a group even when their Version text
            // differs, and different ids give separate groups.
            e.Result = ((GridData)e.RowObject1).TrackingSessionId.CompareTo(((GridData)e.RowObject2).TrackingSessionId);
            e.Handled = true;
        }

        private void gridView_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            if (e.Column.FieldName == "Version")
            {
                // Versions are ordered by the numeric TrackingSessionId rather than by their text;
                // with the descending SortInfo, the highest id comes first.
                e.Result = ((GridData)e.RowObject1).TrackingSessionId.CompareTo(((GridData)e.RowObject2).TrackingSessionId);
                e.Handled = true;
            }
            else if (e.Column.FieldName == "Change")
            {
                // Compares positions in the source list, so Change rows keep the order in which
                // they were supplied.
                e.Result = e.ListSourceRowIndex1.CompareTo(e.ListSourceRowIndex2);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Turns the grid into a flat list: it shows the comment and user fields, frees the
        /// Expand/Collapse slot for the details button, removes grouping and hides the Version
        /// column.
        /// </summary>
        private void InitializeForReview()
        {
            this.labelComments.Visible = true;
            this.editComments.Visible = true;
            this.labelUser.Visible = true;
            this.textUser.Visible = true;

            this.buttonExpandAll.Visible = false;
            this.buttonCollapseAll.Visible = false;

            this.buttonShowDetails.Left = this.buttonExpandAll.Left;

            this.gridView.ClearGrouping();
            this.gridColumnVersion.Visible = false;
        }

        private void InvokeShowDetails()
        {
            // Group rows have negative handles and no focus gives a negative value as well, so
            // neither raises the event.
            int index = this.gridView.FocusedRowHandle;

            if (index >= 0)
            {
                var e = new ShowDetailsEventArgs();
                e.DataIndex = gridView.GetDataSourceRowIndex(index);
                e.Data = this.DataSource;
                this.ShowDetails?.Invoke(this, e);
            }
        }

        private void searchGridView_DoubleClick(object sender, EventArgs e)
        {
            GridView grid = sender as GridView;
            System.Windows.Forms.MouseEventArgs me = e as System.Windows.Forms.MouseEventArgs;
            // Double-clicks away from a row, such as on a header or empty space, are ignored.
            if (!grid.CalcHitInfo(me.Location).InRow)
            {
                return;
            }

            this.DoShowDetails();
        }

        private void searchGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            this.UpdateShowDetailsButton();
        }

        private void UpdateShowDetailsButton()
        {
            // The button is usable only while a data row, not a group row, has focus.
            this.buttonShowDetails.Enabled = this.gridView.FocusedRowHandle >= 0;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeTrackingDialog));
            this.buttonClose = new SimpleButton();
            this.title = new LabelControl();
            this.buttonExpandAll = new SimpleButton();
            this.buttonCollapseAll = new SimpleButton();
            this.buttonShowDetails = new SimpleButton();
            this.buttonOK = new SimpleButton();
            this.editComments = new MemoEdit();
            this.labelComments = new LabelControl();
            this.labelUser = new LabelControl();
            this.textUser = new TextEdit();
            this.grid = new DevExpress.XtraGrid.GridControl();
            this.gridView = new GridView();
            this.gridColumnType = new GridColumn();
            this.gridColumnChange = new GridColumn();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.gridColumnOldValue = new GridColumn();
            this.gridColumnVersion = new GridColumn();
            this.buttonPrint = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)this.editComments.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.textUser.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.grid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.repositoryItemMemoEdit1).BeginInit();
            this.SuspendLayout();

            // buttonClose
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Click += new EventHandler(this.buttonOK_Click);

            // title
            this.title.Appearance.Font = (System.Drawing.Font)resources.GetObject("title.Appearance.Font");
            this.title.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.title, "title");
            this.title.Name = "title";

            // buttonExpandAll
            resources.ApplyResources(this.buttonExpandAll, "buttonExpandAll");
            this.buttonExpandAll.Name = "buttonExpandAll";
            this.buttonExpandAll.Click += new EventHandler(this.buttonExpandAll_Click);

            // buttonCollapseAll
            resources.ApplyResources(this.buttonCollapseAll, "buttonCollapseAll");
            this.buttonCollapseAll.Name = "buttonCollapseAll";
            this.buttonCollapseAll.Click += new EventHandler(this.buttonCollapseAll_Click);

            // buttonShowDetails
            resources.ApplyResources(this.buttonShowDetails, "buttonShowDetails");
            this.buttonShowDetails.Name = "buttonShowDetails";
            this.buttonShowDetails.Click += new EventHandler(this.buttonShowDetails_Click);

            // buttonOK
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);

            // editComments
            resources.ApplyResources(this.editComments, "editComments");
            this.editComments.Name = "editComments";

            // labelComments
            resources.ApplyResources(this.labelComments, "labelComments");
            this.labelComments.Appearance.Font = (System.Drawing.Font)resources.GetObject("labelComments.Appearance.Font");
            this.labelComments.Appearance.Options.UseFont = true;
            this.labelComments.Name = "labelComments";

            // labelUser
            resources.ApplyResources(this.labelUser, "labelUser");
            this.labelUser.Appearance.Font = (System.Drawing.Font)resources.GetObject("labelUser.Appearance.Font");
            this.labelUser.Appearance.Options.UseFont = true;
            this.labelUser.Name = "labelUser";

            // textUser
            resources.ApplyResources(this.textUser, "textUser");
            this.textUser.Name = "textUser";

            // grid
            resources.ApplyResources(this.grid, "grid");
            this.grid.EmbeddedNavigator.Margin = (System.Windows.Forms.Padding)resources.GetObject("grid.EmbeddedNavigator.Margin");
            this.grid.MainView = this.gridView;
            this.grid.Name = "grid";
            this.grid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repositoryItemMemoEdit1 });
            this.grid.TabStop = false;
            this.grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView });

            // gridView
            this.gridView.Appearance.GroupRow.BackColor = (System.Drawing.Color)resources.GetObject("gridView.Appearance.GroupRow.BackColor");
            this.gridView.Appearance.GroupRow.BorderColor = (System.Drawing.Color)resources.GetObject("gridView.Appearance.GroupRow.BorderColor");
            this.gridView.Appearance.GroupRow.Options.UseBorderColor = true;
            this.gridView.Appearance.GroupRow.Options.UseTextOptions = true;
            this.gridView.Appearance.GroupRow.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridView.Appearance.Row.BackColor = (System.Drawing.Color)resources.GetObject("gridView.Appearance.Row.BackColor");
            this.gridView.Appearance.Row.Font = (System.Drawing.Font)resources.GetObject("gridView.Appearance.Row.Font");
            this.gridView.AppearancePrint.GroupRow.Options.UseTextOptions = true;
            this.gridView.AppearancePrint.GroupRow.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridView.AppearancePrint.Row.Options.UseTextOptions = true;
            this.gridView.AppearancePrint.Row.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridView.Columns.AddRange(new GridColumn[] { this.gridColumnType, this.gridColumnChange, this.gridColumnOldValue, this.gridColumnVersion });
            this.gridView.DetailVerticalIndent = 15;
            this.gridView.GridControl = this.grid;
            this.gridView.GroupCount = 1;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsBehavior.ReadOnly = true;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gridView.OptionsDetail.AllowZoomDetail = false;
            this.gridView.OptionsDetail.ShowDetailTabs = false;
            this.gridView.OptionsFind.AlwaysVisible = true;
            this.gridView.OptionsFind.ShowCloseButton = false;
            this.gridView.OptionsFind.ShowFindButton = false;
            this.gridView.OptionsMenu.EnableColumnMenu = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsView.RowAutoHeight = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(this.gridColumnVersion, DevExpress.Data.ColumnSortOrder.Descending) });
            this.gridView.CalcRowHeight += new RowHeightEventHandler(this.gridView_CalcRowHeight);
            this.gridView.CustomColumnGroup += new CustomColumnSortEventHandler(this.gridView_CustomColumnGroup);
            this.gridView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.searchGridView_FocusedRowChanged);
            this.gridView.CustomColumnSort += new CustomColumnSortEventHandler(this.gridView_CustomColumnSort);
            this.gridView.DoubleClick += new EventHandler(this.searchGridView_DoubleClick);

            // gridColumnType
            resources.ApplyResources(this.gridColumnType, "gridColumnType");
            this.gridColumnType.FieldName = "ChangeType";
            this.gridColumnType.Name = "gridColumnType";

            // gridColumnChange
            resources.ApplyResources(this.gridColumnChange, "gridColumnChange");
            this.gridColumnChange.ColumnEdit = this.repositoryItemMemoEdit1;
            this.gridColumnChange.FieldName = "Change";
            this.gridColumnChange.Name = "gridColumnChange";

            // repositoryItemMemoEdit1
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";

            // gridColumnOldValue
            resources.ApplyResources(this.gridColumnOldValue, "gridColumnOldValue");
            this.gridColumnOldValue.FieldName = "OldValue";
            this.gridColumnOldValue.Name = "gridColumnOldValue";

            // gridColumnVersion
            resources.ApplyResources(this.gridColumnVersion, "gridColumnVersion");
            this.gridColumnVersion.FieldName = "Version";
            this.gridColumnVersion.Name = "gridColumnVersion";
            this.gridColumnVersion.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;

            // buttonPrint
            resources.ApplyResources(this.buttonPrint, "buttonPrint");
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Click += new EventHandler(this.buttonPrint_Click);

            // ChangeTrackingDialog
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonClose;
            this.Controls.Add(this.grid);
            this.Controls.Add(this.textUser);
            this.Controls.Add(this.editComments);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.buttonShowDetails);
            this.Controls.Add(this.buttonCollapseAll);
            this.Controls.Add(this.labelUser);
            this.Controls.Add(this.buttonExpandAll);
            this.Controls.Add(this.labelComments);
            this.Controls.Add(this.title);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonClose);
            this.HelpButton = true;
            this.Name = "ChangeTrackingDialog";
            this.ShowIcon = false;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.ChangeTrackingDialog_HelpButtonClicked);
            ((System.ComponentModel.ISupportInitialize)this.editComments.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.textUser.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.grid).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.gridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.repositoryItemMemoEdit1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// DataIndex is a position in Data, the dialog's unchanged DataSource.
    /// </summary>
    public class ShowDetailsEventArgs : EventArgs
    {
        public object Data { get; set; }

        public int DataIndex { get; set; }
    }

    /// <summary>
    /// The row type the grid's custom group and sort handlers cast to. ChangeType, Change, OldValue
    /// and Version match the column FieldNames, TrackingSessionId sets the order of versions, and
    /// Row has no column.
    /// </summary>
    public class GridData
    {
        public string Change { get; set; }

        public string ChangeType { get; set; }

        public string OldValue { get; set; }

        public object Row { get; set; }

        public int TrackingSessionId { get; set; }

        public string Version { get; set; }
    }
}
