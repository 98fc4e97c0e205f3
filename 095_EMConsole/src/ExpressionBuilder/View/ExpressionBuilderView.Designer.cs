namespace EMConsole.ExpressionBuilder.View
{
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using EMConsole.ExpressionBuilder.Interfaces;

    public class ExpressionBuilderView : XtraUserControl, ISupportsAutoEndUpdate
    {
        public ExpressionBuilderView()
        {
            this.InitializeComponent();
        }

        public event ItemClickEventHandler DeleteButtonItemClick
        {
            add
            {
                this.deleteBarButtonItem.ItemClick += value;
            }

            remove
            {
                this.deleteBarButtonItem.ItemClick -= value;
            }
        }

        public event ItemClickEventHandler EditButtonItemClick
        {
            add
            {
                this.editButtonItem.ItemClick += value;
            }

            remove
            {
                this.editButtonItem.ItemClick -= value;
            }
        }

        public event System.EventHandler EnabledStateChanged
        {
            add
            {
                this.enableCheckEdit.EditValueChanged += value;
            }

            remove
            {
                this.enableCheckEdit.EditValueChanged -= value;
            }
        }

        public event DevExpress.XtraEditors.Controls.ChangingEventHandler EnabledStateChanging
        {
            add
            {
                this.enableCheckEdit.EditValueChanging += value;
            }

            remove
            {
                this.enableCheckEdit.EditValueChanging -= value;
            }
        }

        public event ItemClickEventHandler MoveDownButtonItemClick
        {
            add
            {
                this.downBarButtonItem.ItemClick += value;
            }

            remove
            {
                this.downBarButtonItem.ItemClick -= value;
            }
        }

        public event ItemClickEventHandler MoveLeftButtonItemClick
        {
            add
            {
                this.leftBarButtonItem.ItemClick += value;
            }

            remove
            {
                this.leftBarButtonItem.ItemClick -= value;
            }
        }

        public event ItemClickEventHandler MoveRightButtonItemClick
        {
            add
            {
                this.rightBarButtonItem.ItemClick += value;
            }

            remove
            {
                this.rightBarButtonItem.ItemClick -= value;
            }
        }

        public event ItemClickEventHandler MoveUpButtonItemClick
        {
            add
            {
                this.upBarButtonItem.ItemClick += value;
            }

            remove
            {
                this.upBarButtonItem.ItemClick -= value;
            }
        }

        public event CustomDrawNodeCellEventHandler TreeListCustomCustomDrawNodeCell
        {
            add
            {
                this.expressionBuilderTreeList.CustomDrawNodeCell += value;
            }

            remove
            {
                this.expressionBuilderTreeList.CustomDrawNodeCell -= value;
            }
        }

        public event CustomDrawNodeImagesEventHandler TreeListCustomDrawNodeImages
        {
            add
            {
                this.expressionBuilderTreeList.CustomDrawNodeImages += value;
            }

            remove
            {
                this.expressionBuilderTreeList.CustomDrawNodeImages -= value;
            }
        }

        public event CustomDrawNodeIndicatorEventHandler TreeListCustomDrawNodeIndicator
        {
            add
            {
                this.expressionBuilderTreeList.CustomDrawNodeIndicator += value;
            }

            remove
            {
                this.expressionBuilderTreeList.CustomDrawNodeIndicator -= value;
            }
        }

        public event System.EventHandler TreeListDoubleClick
        {
            add
            {
                this.expressionBuilderTreeList.DoubleClick += value;
            }

            remove
            {
                this.expressionBuilderTreeList.DoubleClick -= value;
            }
        }

        public event MouseEventHandler TreeListMouseDownEvent
        {
            add
            {
                this.expressionBuilderTreeList.MouseDown += value;
            }

            remove
            {
                this.expressionBuilderTreeList.MouseDown -= value;
            }
        }

        public event MouseEventHandler TreeListMouseUpEvent
        {
            add
            {
                this.expressionBuilderTreeList.MouseUp += value;
            }

            remove
            {
                this.expressionBuilderTreeList.MouseUp -= value;
            }
        }

        public event System.EventHandler TreeListSelectionChanged
        {
            add
            {
                this.expressionBuilderTreeList.SelectionChanged += value;
            }

            remove
            {
                this.expressionBuilderTreeList.SelectionChanged -= value;
            }
        }

        public void TreeListBeginUpdate()
        {
            this.expressionBuilderTreeList.BeginUpdate();
        }

        public void TreeListEndUpdate()
        {
            this.expressionBuilderTreeList.EndUpdate();
        }

        public BarManager BarManager => this.barManager;

        public bool ConditionsButtonEnabled
        {
            set
            {
                this.conditionsBarSubItem.Enabled = value;
            }
        }

        public EMConsole.ExpressionBuilder.Controllers.Expression CurrentSelected
        {
            get { return (EMConsole.ExpressionBuilder.Controllers.Expression)this.expressionBuilderTreeList.GetDataRecordByNode(this.expressionBuilderTreeList.FocusedNode); }
        }

        public bool DeleteButtonEnabled
        {
            set
            {
                this.deleteBarButtonItem.Enabled = value;
            }
        }

        public bool DescriptionPanelVisible
        {
            set
            {
                this.descriptionPanelControl.Visible = value;
            }
        }

        public UserControl DescriptionView
        {
            set
            {
                if (value != null)
                {
                    value.Dock = System.Windows.Forms.DockStyle.Fill;
                    this.descriptionPanelControl.Controls.Add(value);
                }
            }
        }

        public bool EditButtonEnabled
        {
            set
            {
                this.editButtonItem.Enabled = value;
            }
        }

        public bool ExpressionBuildEnabled
        {
            set
            {
                this.expressionBuilderTreeList.Enabled = value;
            }
        }

        public object ExpressionBuilderDataSource
        {
            set
            {
                this.expressionBuilderTreeList.DataSource = value;
            }
        }

        public bool MenuVisible
        {
            set
            {
                this.bar2.Visible = value;
            }
        }

        public bool MoveDownButtonEnabled
        {
            set
            {
                this.downBarButtonItem.Enabled = value;
            }
        }

        public bool MoveLeftButtonEnabled
        {
            set
            {
                this.leftBarButtonItem.Enabled = value;
            }
        }

        public bool MoveRightButtonEnabled
        {
            set
            {
                this.rightBarButtonItem.Enabled = value;
            }
        }

        public bool MoveUpButtonEnabled
        {
            set
            {
                this.upBarButtonItem.Enabled = value;
            }
        }

        public System.Func<bool> ReadOnlyEditorState { private get; set; }

        public bool ReusableConditionButtonVisible
        {
            set
            {
                this.reusableConditionsBarSubItem.Visibility = value
                                                                   ? BarItemVisibility.Always
                                                                   : BarItemVisibility.Never;
            }
        }

        public bool ReusableConditionsButtonEnabled
        {
            set
            {
                if (this.reusableConditionsBarSubItem.ItemLinks.Count > 0)
                {
                    this.reusableConditionsBarSubItem.Enabled = value;
                }
                else
                {
                    this.reusableConditionsBarSubItem.Enabled = false;
                }
            }
        }

        public bool StopIfFailsColumnVisible
        {
            set
            {
                this.stopIfFailsColumn.Visible = value;
            }
        }

        public void AddConditionsMenuItems(BarItem[] items)
        {
            this.conditionsBarSubItem.BeginUpdate();
            this.conditionsBarSubItem.AddItems(items);
            this.conditionsBarSubItem.EndUpdate();
        }

        public void AddReusableConditionItems(BarItem[] items)
        {
            this.reusableConditionsBarSubItem.BeginUpdate();
            this.reusableConditionsBarSubItem.AddItems(items);
            this.reusableConditionsBarSubItem.EndUpdate();
        }

        public void ControlTreeFocusedNode(MouseEventArgs e)
        {
            if (e == null)
            {
                throw new System.ArgumentNullException("e");
            }

            TreeListHitInfo treeListHitInfo = this.expressionBuilderTreeList.CalcHitInfo(e.Location);
            if (treeListHitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Empty)
            {
                this.DeselectCurrentSelection();
                return;
            }

            if ((ModifierKeys & (Keys.Shift | Keys.Control)) == 0)
            {
                if (treeListHitInfo.Node != null)
                {
                    this.expressionBuilderTreeList.Selection.Clear();
                    treeListHitInfo.Node.Selected = true;
                }
            }
        }

        public void DeselectCurrentSelection()
        {
            this.expressionBuilderTreeList.Selection.Clear();
            this.expressionBuilderTreeList.FocusedNode = null;
        }

        public void DisplayCheckBoxesAsEnabled(bool isEnabled)
        {
            this.expressionBuilderTreeList.OptionsBehavior.Editable = isEnabled;
            foreach (RepositoryItem repo in this.expressionBuilderTreeList.RepositoryItems)
            {
                repo.Enabled = isEnabled;
            }
        }

        public System.Collections.Generic.IList<DevExpress.XtraBars.BarItemLink> ContextMenu =>
            this.bar2.ItemLinks.OfType<BarItemLink>().ToList();

        public EMConsole.ExpressionBuilder.Controllers.Expression GetDataRecordFromNode(TreeListNode node)
        {
            return (EMConsole.ExpressionBuilder.Controllers.Expression)this.expressionBuilderTreeList.GetDataRecordByNode(node);
        }

        public bool IsConditionColumn(TreeListColumn column)
        {
            return this.conditionColumn.Equals(column);
        }

        public void PerformNodeIterator(DevExpress.XtraTreeList.Nodes.Operations.TreeListOperation operation)
        {
            this.expressionBuilderTreeList.NodesIterator.DoOperation(operation);
        }

        public void RefreshExpressionTreeDataSource()
        {
            this.expressionBuilderTreeList.RefreshDataSource();
        }

        public void SetBorderStyle(DevExpress.XtraEditors.Controls.BorderStyles borderStyle)
        {
            this.expressionBuilderTreeList.BorderStyle = borderStyle;
        }

        public void ShowPopupMenu(Point location, System.Collections.Generic.List<BarItemLink> menuItemLinks)
        {
            if (menuItemLinks == null)
            {
                throw new System.ArgumentNullException("menuItemLinks");
            }

            this.contextMenu.ClearLinks();
            this.contextMenu.BeginUpdate();
            menuItemLinks.ForEach(itemLink =>
                {
                    BarItemLink menuItemLink = this.contextMenu.AddItem(itemLink.Item);
                    menuItemLink.BeginGroup = itemLink.BeginGroup;
                    menuItemLink.UserPaintStyle = menuItemLink.PaintStyle == BarItemPaintStyle.CaptionGlyph
                                                          ? BarItemPaintStyle.Caption
                                                          : BarItemPaintStyle.Standard;
                });
            this.contextMenu.EndUpdate();
            this.contextMenu.ShowPopup(this.expressionBuilderTreeList.PointToScreen(location));
        }

        public void TreeCollapseAllNodes()
        {
            TreeListNode node = this.expressionBuilderTreeList.FocusedNode;
            if (node != null)
            {
                node.CollapseAll();
            }
            else
            {
                this.expressionBuilderTreeList.CollapseAll();
            }
        }

        public void TreeExpandAllNodes()
        {
            TreeListNode node = this.expressionBuilderTreeList.FocusedNode;
            if (node != null)
            {
                node.ExpandAll();
            }
            else
            {
                this.expressionBuilderTreeList.ExpandAll();
            }
        }

        private void OnCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column.Equals(this.enabledColumn) || e.Column.Equals(this.stopIfFailsColumn))
            {
                if (!ReadOnlyEditorState())
                {
                    e.RepositoryItem = this.disabledCheckEdit;
                }
            }
        }

        private void OnEditValueChanged(object sender, System.EventArgs e)
        {
            this.expressionBuilderTreeList.CloseEditor();
            this.expressionBuilderTreeList.EndCurrentEdit();
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(ExpressionBuilderView));
            
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.conditionsBarSubItem = new DevExpress.XtraBars.BarSubItem();
            this.reusableConditionsBarSubItem = new DevExpress.XtraBars.BarSubItem();
            this.leftBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.rightBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.downBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.upBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.deleteBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.editButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.expressionBuilderTreeList = new DevExpress.XtraTreeList.TreeList();
            this.conditionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.enabledColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.enableCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.stopIfFailsColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.stopIfFailCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.disabledCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.contextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.descriptionPanelControl = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expressionBuilderTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enableCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stopIfFailCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.disabledCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionPanelControl)).BeginInit();
            this.SuspendLayout();
            this.barManager.AllowCustomization = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] { this.bar2 });
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[]
                                               {
                                                   this.conditionsBarSubItem,
                                                   this.leftBarButtonItem,
                                                   this.rightBarButtonItem,
                                                   this.downBarButtonItem,
                                                   this.upBarButtonItem,
                                                   this.deleteBarButtonItem,
                                                   this.reusableConditionsBarSubItem,
                                                   this.editButtonItem
                                               });
            this.barManager.MainMenu = this.bar2;
            this.barManager.MaxItemId = 14;
            
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Left;
            this.bar2.LinksPersistInfo.AddRange(new LinkPersistInfo[]
                                                    {
                                                        new LinkPersistInfo(this.conditionsBarSubItem),
                                                        new LinkPersistInfo(this.reusableConditionsBarSubItem, true),
                                                        new LinkPersistInfo(this.leftBarButtonItem, true),
                                                        new LinkPersistInfo(this.rightBarButtonItem),
                                                        new LinkPersistInfo(this.downBarButtonItem),
                                                        new LinkPersistInfo(this.upBarButtonItem),
                                                        new LinkPersistInfo(this.deleteBarButtonItem),
                                                        new LinkPersistInfo(this.editButtonItem)
                                                    });
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DisableCustomization = true;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            
            resources.ApplyResources(this.conditionsBarSubItem, "conditionsBarSubItem");
            this.conditionsBarSubItem.Id = 0;
            this.conditionsBarSubItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("conditionsBarSubItem.ImageOptions.Image")));
            this.conditionsBarSubItem.Name = "conditionsBarSubItem";
            this.conditionsBarSubItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            
            resources.ApplyResources(this.reusableConditionsBarSubItem, "reusableConditionsBarSubItem");
            this.reusableConditionsBarSubItem.Id = 10;
            this.reusableConditionsBarSubItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("reusableConditionsBarSubItem.ImageOptions.Image")));
            this.reusableConditionsBarSubItem.Name = "reusableConditionsBarSubItem";
            this.reusableConditionsBarSubItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            
            resources.ApplyResources(this.leftBarButtonItem, "leftBarButtonItem");
            this.leftBarButtonItem.Id = 1;
            this.leftBarButtonItem.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("leftBarButtonItem.ImageOptions.DisabledImage")));
            this.leftBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("leftBarButtonItem.ImageOptions.Image")));
            this.leftBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton)
                        | System.Windows.Forms.Keys.Space)
                       | System.Windows.Forms.Keys.Control));
            this.leftBarButtonItem.Name = "leftBarButtonItem";
            
            resources.ApplyResources(this.rightBarButtonItem, "rightBarButtonItem");
            this.rightBarButtonItem.Id = 3;
            this.rightBarButtonItem.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("rightBarButtonItem.ImageOptions.DisabledImage")));
            this.rightBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("rightBarButtonItem.ImageOptions.Image")));
            this.rightBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton)
                        | System.Windows.Forms.Keys.MButton)
                       | System.Windows.Forms.Keys.Space)
                       | System.Windows.Forms.Keys.Control));
            this.rightBarButtonItem.Name = "rightBarButtonItem";
            
            resources.ApplyResources(this.downBarButtonItem, "downBarButtonItem");
            this.downBarButtonItem.Id = 7;
            this.downBarButtonItem.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("downBarButtonItem.ImageOptions.DisabledImage")));
            this.downBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("downBarButtonItem.ImageOptions.Image")));
            this.downBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.Control)));
            this.downBarButtonItem.Name = "downBarButtonItem";
            
            resources.ApplyResources(this.upBarButtonItem, "upBarButtonItem");
            this.upBarButtonItem.Id = 8;
            this.upBarButtonItem.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("upBarButtonItem.ImageOptions.DisabledImage")));
            this.upBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("upBarButtonItem.ImageOptions.Image")));
            this.upBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton)
                        | System.Windows.Forms.Keys.Space)
                       | System.Windows.Forms.Keys.Control));
            this.upBarButtonItem.Name = "upBarButtonItem";
            
            resources.ApplyResources(this.deleteBarButtonItem, "deleteBarButtonItem");
            this.deleteBarButtonItem.Id = 9;
            this.deleteBarButtonItem.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("deleteBarButtonItem.ImageOptions.DisabledImage")));
            this.deleteBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("deleteBarButtonItem.ImageOptions.Image")));
            this.deleteBarButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Delete);
            this.deleteBarButtonItem.Name = "deleteBarButtonItem";
            
            resources.ApplyResources(this.editButtonItem, "editButtonItem");
            this.editButtonItem.Id = 13;
            this.editButtonItem.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("editButtonItem.ImageOptions.DisabledImage")));
            this.editButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("editButtonItem.ImageOptions.Image")));
            this.editButtonItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton)
                        | System.Windows.Forms.Keys.Back)
                       | System.Windows.Forms.Keys.Shift)));
            this.editButtonItem.Name = "editButtonItem";
            
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Manager = this.barManager;
            
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Manager = this.barManager;
            
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Manager = this.barManager;
            
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Manager = this.barManager;
            
            this.expressionBuilderTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.conditionColumn, this.enabledColumn, this.stopIfFailsColumn });
            this.expressionBuilderTreeList.DataSource = null;
            resources.ApplyResources(this.expressionBuilderTreeList, "expressionBuilderTreeList");
            this.expressionBuilderTreeList.Name = "expressionBuilderTreeList";
            this.expressionBuilderTreeList.OptionsLayout.AddNewColumns = false;
            this.expressionBuilderTreeList.OptionsMenu.EnableColumnMenu = false;
            this.expressionBuilderTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.expressionBuilderTreeList.OptionsSelection.MultiSelect = true;
            this.expressionBuilderTreeList.OptionsView.ShowHorzLines = false;
            this.expressionBuilderTreeList.OptionsView.ShowVertLines = false;
            this.expressionBuilderTreeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.enableCheckEdit, this.stopIfFailCheckEdit, this.disabledCheckEdit });
            this.expressionBuilderTreeList.SelectImageList = this.imageCollection1;
            this.expressionBuilderTreeList.StateImageList = this.imageCollection1;
            this.expressionBuilderTreeList.CustomNodeCellEdit += this.OnCustomNodeCellEdit;
            
            resources.ApplyResources(this.conditionColumn, "conditionColumn");
            this.conditionColumn.FieldName = "Name";
            this.conditionColumn.Name = "conditionColumn";
            this.conditionColumn.OptionsColumn.AllowEdit = false;
            this.conditionColumn.OptionsColumn.AllowMove = false;
            this.conditionColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.conditionColumn.OptionsColumn.AllowSort = false;
            
            resources.ApplyResources(this.enabledColumn, "enabledColumn");
            this.enabledColumn.ColumnEdit = this.enableCheckEdit;
            this.enabledColumn.FieldName = "Enabled";
            this.enabledColumn.Name = "enabledColumn";
            this.enabledColumn.OptionsColumn.AllowMove = false;
            this.enabledColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.enabledColumn.OptionsColumn.AllowSort = false;
            
            resources.ApplyResources(this.enableCheckEdit, "enableCheckEdit");
            this.enableCheckEdit.Name = "enableCheckEdit";
            this.enableCheckEdit.EditValueChanged += this.OnEditValueChanged;
            
            resources.ApplyResources(this.stopIfFailsColumn, "stopIfFailsColumn");
            this.stopIfFailsColumn.ColumnEdit = this.stopIfFailCheckEdit;
            this.stopIfFailsColumn.FieldName = "StopIfFails";
            this.stopIfFailsColumn.Name = "stopIfFailsColumn";
            this.stopIfFailsColumn.OptionsColumn.AllowMove = false;
            this.stopIfFailsColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.stopIfFailsColumn.OptionsColumn.AllowSort = false;
            
            resources.ApplyResources(this.stopIfFailCheckEdit, "stopIfFailCheckEdit");
            this.stopIfFailCheckEdit.Name = "stopIfFailCheckEdit";
            this.stopIfFailCheckEdit.EditValueChanged += this.OnEditValueChanged;
            
            resources.ApplyResources(this.disabledCheckEdit, "disabledCheckEdit");
            this.disabledCheckEdit.Name = "disabledCheckEdit";
            this.disabledCheckEdit.ReadOnly = true;
            
            this.imageCollection1.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imageCollection1.ImageStream");
            this.imageCollection1.Images.SetKeyName(0, "stop.png");
            
            this.contextMenu.Manager = this.barManager;
            this.contextMenu.Name = "contextMenu";
            
            resources.ApplyResources(this.descriptionPanelControl, "descriptionPanelControl");
            this.descriptionPanelControl.Name = "descriptionPanelControl";
            
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.expressionBuilderTreeList);
            this.Controls.Add(this.descriptionPanelControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ExpressionBuilderView";
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expressionBuilderTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enableCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stopIfFailCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.disabledCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionPanelControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private BarManager barManager;
        private Bar bar2;
        private BarSubItem conditionsBarSubItem;
        private BarButtonItem leftBarButtonItem;
        private BarButtonItem rightBarButtonItem;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem downBarButtonItem;
        private BarButtonItem upBarButtonItem;
        private TreeList expressionBuilderTreeList;
        private TreeListColumn conditionColumn;
        private TreeListColumn enabledColumn;
        private TreeListColumn stopIfFailsColumn;
        private RepositoryItemCheckEdit enableCheckEdit;
        private ImageCollection imageCollection1;
        private BarButtonItem deleteBarButtonItem;
        private BarSubItem reusableConditionsBarSubItem;
        private PopupMenu contextMenu;
        private BarButtonItem editButtonItem;
        private RepositoryItemCheckEdit stopIfFailCheckEdit;
        private RepositoryItemCheckEdit disabledCheckEdit;
        private PanelControl descriptionPanelControl;
    }
}
