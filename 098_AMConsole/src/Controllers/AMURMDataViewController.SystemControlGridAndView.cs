/*
 * Builds and runs the system control grid of a URM rule view, and holds the controller's
 * constructor, view lifetime and a few interface members. SetupSystemControlsGrid creates three
 * unbound columns (item type, item text, policy) over a BindableRuleItemsCollection, groups the
 * rows by item type and wires the mouse, keyboard, selection and drawing handlers.
 * SystemControlView_CustomUnboundColumnData supplies every displayed cell value and writes policy
 * edits back into the item. User input is routed to context menus, InternalSystemControlEdit and
 * InternalRemoveSystemControls. CreateView builds the view and its grid controllers once, and
 * DestroyView detaches handlers and disposes controllers before disposing the view.
 * GetDefaultPolicyReference points at the first configured policy, or creates and commits a
 * default policy when there is none.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using AM;
using AM.Dialogs;
using AM.Language;
using AMConsole.Help;
using AMConsole.Helper_Classes;
using AMConsole.Models;
using AMConsole.Utilities;
using AMConsole.Views;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using UIFramework.Controllers;
using UIFramework.Ribbons.Command;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using Control = System.Windows.Forms.Control;

namespace AMConsole.Controllers
{
    public partial class AMURMDataViewController : BaseGridViewController, ISetItemFocus, AMConsole.Help.IHelpTopicSource, IGridUpdateHelper, AMConsole.Helper_Classes.IACEventDragDropHandler
    {
        #region RuleItem Grid
        /// <summary>
        /// Header bounds captured from the first header draw, then widened to the full control
        /// width; the Resize handler keeps the width in step with the control.
        /// </summary>
        private Rectangle SystemControlColumnHeaderRegion = Rectangle.Empty;
        /// <summary>
        /// Starts true and is cleared after the first CustomDrawColumnHeader event, so the header
        /// region is captured only once; nothing here sets it back to true.
        /// </summary>
        private bool SystemControlFirstColumnHeader = true;

        /// <summary>
        /// Initial setup of the view and definition of events on which the view needs to
        /// respond.
        /// </summary>
        private void SetupSystemControlsGrid()
        {
            // Process rules hide the uninstall message settings link.
            if (data is ProcessRule)
                m_view.UninstallMessageSettingsLink.Visible = false;

            m_view.SystemControlGridView.SelectionChanged += new SelectionChangedEventHandler(SystemControlGridView_SelectionChanged);

            m_view.SystemControlGridViewControl.KeyDown += new KeyEventHandler(SystemControlGridViewControl_KeyDown);
            m_view.SystemControlGridViewControl.KeyUp += new KeyEventHandler(SystemControlGridViewControl_KeyUp);
            m_view.SystemControlGridViewControl.DoubleClick += new EventHandler(SystemControlGridViewControl_DoubleClick);
            m_view.SystemControlGridViewControl.MouseUp += new MouseEventHandler(systemControlGridControl_MouseUp);

            // The unbound column handler indexes this collection by list source row, so it must
            // exist before it is assigned as the grid's DataSource below.
            systemControlBindableSource = new BindableRuleItemsCollection(data, APItemListType.URMSystemControl);

            if (m_view.SystemControlGridViewControl.MainView is ColumnView view)
            {
                // Clearing first means running setup again does not add a second set of columns.
                view.Columns.Clear();

                // The order of this collection becomes each column's VisibleIndex through IndexOf:
                // type is 0, item text is 1, policy is 2.
                APItemColumnDefinitionCollection cols = new APItemColumnDefinitionCollection();
                cols.Add(CreateRuleItemTypeColumn());
                cols.Add(new APItemColumnDefinition("CustomPath", Phrase.ItemText, 400));
                cols.Add(new APItemColumnDefinition("URMPolicy", Phrase.Policy, 230));

                // AddComboItems is called again by GetDefaultPolicyReference after a new policy
                // has been committed.
                AddComboItems();

                // Picks the policy editor row by row, because process termination rows and other
                // system control rows use different combos.
                m_view.SystemControlGridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(SystemControlGridView_CustomRowCellEdit);

                foreach (APItemColumnDefinition col in cols)
                {
                    // The handlers below find these columns by Name (colRuleItemType,
                    // colCustomPath, colURMPolicy), not by FieldName.
                    GridColumn gridCol = view.Columns.AddField(col.FieldName);
                    gridCol.MinWidth = 150;

                    if (string.Compare(col.FieldName, "RuleItemType", StringComparison.Ordinal) == 0)
                    {
                        // The type column holds an integer order value and is the grouping column,
                        // so it is read-only.
                        gridCol.UnboundType = UnboundColumnType.Integer;
                        col.AllowEdit = false;
                        gridCol.GroupIndex = 1;
                    }
                    else if (string.Compare(col.FieldName, "URMPolicy", StringComparison.Ordinal) == 0)
                    {
                        gridCol.UnboundType = UnboundColumnType.String;
                        // The policy column is the only editable one, and its dropdown button is
                        // always shown rather than only while editing.
                        gridCol.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
                        col.AllowEdit = true;
                    }
                    else if (string.Compare(col.FieldName, "CustomPath", StringComparison.Ordinal) == 0)
                    {
                        // Item text is display-only; clicks on it are handled through info links
                        // in RowCellClick instead of by editing.
                        gridCol.UnboundType = UnboundColumnType.String;
                        col.AllowEdit = false;
                    }

                    gridCol.VisibleIndex = cols.IndexOf(col);
                    gridCol.Caption = col.Caption;
                    gridCol.Width = col.Width;
                    gridCol.OptionsColumn.AllowEdit = col.AllowEdit;
                    gridCol.Fixed = col.Fixed ? FixedStyle.Left : FixedStyle.None;
                }
                (m_view.SystemControlGridViewControl.MainView as GridViewCustomized).RowCellClick += SystemControlGridView_RowCellClick;
                // All three columns are unbound, so this one handler provides every cell value,
                // and the policy value written back on edit.
                view.CustomUnboundColumnData += new CustomColumnDataEventHandler(SystemControlView_CustomUnboundColumnData);

                if (m_view.SystemControlGridViewControl.MainView is GridView gridView)
                {
                    // One grouping level, sorted ascending on column 0, which is the item type
                    // column, so the groups come out in RuleItemOrder order.
                    gridView.GroupCount = 1;
                    gridView.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(view.Columns[0], ColumnSortOrder.Ascending) });
                    gridView.CustomDrawGroupRow += new RowObjectCustomDrawEventHandler(SystemControlGridView_CustomDrawGroupRow);
                    gridView.CustomDrawColumnHeader += new ColumnHeaderCustomDrawEventHandler(SystemControlGridView_CustomDrawColumnHeader);

                    // The source is bound after the columns and handlers exist, so the first load
                    // already gets unbound values and custom group text.
                    m_view.SystemControlGridViewControl.DataSource = systemControlBindableSource;

                    gridView.OptionsView.ColumnAutoWidth = true;

                    m_view.SystemControlGridViewControl.Resize += new EventHandler(SystemControlGridViewControl_Resize);

                    // Groups are expanded so every item is visible without the user opening each
                    // group.
                    gridView.ExpandAllGroups();
                }
            }
        }

        /// <summary>
        /// x and y are client coordinates of the grid control. The menu depends on the hit: column
        /// header gives the empty menu, empty space gives the empty menu, and a row gives the
        /// single or multi menu depending on how many items are selected.
        /// </summary>
        private void ShowSystemControlContextMenu(int xPosition, int yPosition)
        {
            if (m_view.SystemControlGridViewControl.MainView.CalcHitInfo(new Point(xPosition, yPosition)) is GridHitInfo hitInfo)
            {
                if (!hitInfo.InColumn)
                {
                    // The click is below or between rows, so copy and cut have nothing to act on;
                    // paste still depends on the clipboard.
                    if (hitInfo.RowHandle == GridControl.InvalidRowHandle)
                    {
                        copyCommand.Enabled = false;
                        cutCommand.Enabled = false;
                        pasteCommand.Enabled = ClipboardHasData(false);
                        systemControlEmptyMenu.Show(m_view.SystemControlGridViewControl, new Point(xPosition, yPosition));
                    }
                    else
                    {
                        copyCommand.Enabled = true;
                        cutCommand.Enabled = true;
                        pasteCommand.Enabled = ClipboardHasData(false);
                        GetSystemControlSelectedItems(out List<RuleItem> selectedItems);
                        if (selectedItems.Count == 1)
                        {
                            systemControlSingleSelectMenu.Show(m_view.SystemControlGridViewControl, new Point(xPosition, yPosition));
                        }
                        else if (selectedItems.Count == 0)
                        {
                            copyCommand.Enabled = false;
                            cutCommand.Enabled = false;
                            pasteCommand.Enabled = ClipboardHasData(false);
                            systemControlEmptyMenu.Show(m_view.SystemControlGridViewControl, new Point(xPosition, yPosition));
                        }
                        else
                        {
                            systemControlMultiSelectMenu.Show(m_view.SystemControlGridViewControl, new Point(xPosition, yPosition));
                        }
                    }
                }
                else
                {
                    // On a header only cut and copy are turned off; paste keeps whatever state it
                    // last had.
                    cutCommand.Enabled = false;
                    copyCommand.Enabled = false;
                    systemControlEmptyMenu.Show(m_view.SystemControlGridViewControl, new Point(xPosition, yPosition));
                }

                // Process rules cannot receive application, service or event log control items, so
                // those add commands are disabled.
                if (data is ProcessRule)
                {
                    cmdAddApplicationControlItem.Enabled = false;
                    cmdAddServiceControlItem.Enabled = false;
                    cmdAddEventLogControlItem.Enabled = false;
                }
            }
        }

        private void systemControlGridControl_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the right button opens a menu, and clicks on the column panel are skipped.
            if (e.Button == MouseButtons.Right)
            {
                GridHitInfo hitInfo = m_view.SystemControlGridView.CalcHitInfo(new Point(e.X, e.Y));
                if (!hitInfo.InColumnPanel)
                {
                    ShowSystemControlContextMenu(e.X, e.Y);
                }
            }
        }

        private void SystemControlGridView_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            // Records the bounds of the first header drawn, widened to the whole control, and
            // never updates them afterwards except through Resize.
            if (SystemControlFirstColumnHeader)
            {
                SystemControlColumnHeaderRegion = e.Bounds;
                SystemControlColumnHeaderRegion.Width = m_view.SystemControlGridViewControl.Width;
            }
            SystemControlFirstColumnHeader = false;
        }

        private void SystemControlGridView_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            if (e.Info is GridGroupRowInfo groupInfo)
            {
                // The group value is the RuleItemOrder produced for the type column, turned into
                // its display phrase here.
                groupInfo.GroupText = RuleItemGridController.RuleItemOrderToPhrase((RuleItemGridController.RuleItemOrder)groupInfo.EditValue);
            }
        }
        private void SystemControlGridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column.Name.Equals("colURMPolicy"))
            {
                if (sender is GridView view)
                {
                    object ap = view.GetRow(e.RowHandle);
                    ProcessTerminationControl pc = ap as ProcessTerminationControl;
                    SystemControl sc = ap as SystemControl;
                    // ProcessTerminationControl is tested first, so it wins even if the row is
                    // also a SystemControl. Rows of neither type keep the column's default editor.
                    if (pc != null)
                    {
                        e.RepositoryItem = m_view.ProcessTerminationBuiltinPolicyCombo;
                        return;
                    }
                    else if (sc != null)
                    {
                        e.RepositoryItem = m_view.SystemControlBuiltinPolicyCombo;
                    }
                }
            }
        }

        private void SystemControlGridView_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            // Only left clicks on the item text column open an edit, and only when the click lands
            // on an info link; the link's DialogTab picks which tab of the edit dialog opens.
            if (e.Button != MouseButtons.Left)
                return;

            if (e.Column.Name == "colCustomPath")
            {
                Infolink link = m_systemControlGridController.FindInfolink(e.Column.Name, e.RowHandle, e.Location);
                if (link != null)
                {
                    InternalSystemControlEdit(link.DialogTab);
                }
            }
        }

        private void SystemControlGridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            GetSystemControlSelectedItems(out List<RuleItem> selectedRuleItems);

            // Remove, copy, cut and change-policy are enabled when at least one item is selected
            // and disabled when none is.
            if (selectedRuleItems.Count > 0)
            {
                cmdRemoveURMItem.Enabled = true;
                copyCommand.Enabled = true;
                cutCommand.Enabled = true;
                cmdChangeBuiltinPolicy.Enabled = true;
            }
            else
            {
                cmdRemoveURMItem.Enabled = false;
                copyCommand.Enabled = false;
                cutCommand.Enabled = false;
                cmdChangeBuiltinPolicy.Enabled = false;
            }
        }

        private void SystemControlGridViewControl_DoubleClick(object sender, EventArgs e)
        {
            if (m_view.SystemControlGridViewControl is GridControl gridControl)
            {
                if (gridControl.MainView is GridView view)
                {
                    // The mouse position is converted to grid client coordinates, because
                    // DoubleClick does not carry a location.
                    GridHitInfo hi = view.CalcHitInfo(m_view.SystemControlGridViewControl.PointToClient(Control.MousePosition));
                    if (hi.InColumnPanel)
                    {
                        // A double-click on a header best-fits that column; it then returns below,
                        // because a header is not a row.
                        if (hi.Column != null)
                        {
                            hi.Column.BestFit();
                        }
                    }
                    // Double-clicks outside any row or cell do nothing. If the control or view is
                    // not of the expected type, no hit test is made and the edit opens anyway.
                    if (!hi.InRow && !hi.InRowCell)
                    {
                        return;
                    }
                }
            }

            InternalSystemControlEdit();
        }

        private void SystemControlGridViewControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete removes the selected items and F2 edits them; Handled stops the grid from
            // processing these keys itself.
            if (e.KeyCode == Keys.Delete)
            {
                InternalRemoveSystemControls();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.F2)
            {
                InternalSystemControlEdit();
                e.Handled = true;
            }
        }

        private void SystemControlGridViewControl_KeyUp(object sender, KeyEventArgs e)
        {
            // The Apps (menu) key opens the context menu at the centre of the first selected row
            // that is fully visible, or at (5, 5) when none is. For row bounds Left 0, Right 600,
            // Top 40, Bottom 60 the menu opens at (300, 50).
            if (e.KeyCode == Keys.Apps)
            {
                int checkXPosition = 5;
                int checkYPosition = 5;

                if (m_view.SystemControlGridViewControl.MainView is ColumnView view)
                {
                    int[] selectedRow = view.GetSelectedRows();
                    foreach (int row in selectedRow)
                    {
                        if (DevExpress.XtraGrid.Views.Grid.RowVisibleState.Visible == m_view.SystemControlGridView.IsRowVisible(row))
                        {
                            GridViewInfo viewInfo = m_view.SystemControlGridView.GetViewInfo() as GridViewInfo;
                            GridRowInfo rowInfo = viewInfo.GetGridRowInfo(row);
                            checkXPosition = (rowInfo.Bounds.Left + rowInfo.Bounds.Right) / 2;
                            checkYPosition = (rowInfo.Bounds.Top + rowInfo.Bounds.Bottom) / 2;
                            break;
                        }
                    }
                }
                ShowSystemControlContextMenu(checkXPosition, checkYPosition);
                e.Handled = true;
            }
        }

        private void SystemControlGridViewControl_Resize(object sender, EventArgs e)
        {
            SystemControlColumnHeaderRegion.Width = m_view.SystemControlGridViewControl.Width;
        }

        private void SystemControlView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Rows that are not SystemControl items get no value in any column.
            if (systemControlBindableSource[e.ListSourceRowIndex] is SystemControl item)
            {
                if (string.Compare(e.Column.Name, "colCustomPath", StringComparison.Ordinal) == 0)
                {
                    if (e.IsGetData)
                    {
                        // The text shown depends on the concrete type: service display name,
                        // uninstall display name, event log name or process path. Any other
                        // SystemControl type leaves the cell empty.
                        if (item is ServiceControl sc)
                        {
                            e.Value = sc.ServiceDisplayName;
                        }
                        else
                        {
                            if (item is UninstallControl uc)
                            {
                                e.Value = uc.DisplayName;
                            }
                            else
                            {
                                if (item is EventlogControl el)
                                {
                                    e.Value = el.LogName;
                                }
                                else
                                {
                                    if (item is ProcessTerminationControl pc)
                                    {
                                        e.Value = pc.Process.Path;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                    if (string.Compare(e.Column.Name, "colURMPolicy", StringComparison.Ordinal) == 0)
                {
                    // On read the item's policy is returned; on write the edited value's text is
                    // parsed as a ControlPanelURMPolicy name, and Enum.Parse throws if the text
                    // matches no member.
                    if (e.IsGetData)
                    {
                        e.Value = item.Policy;
                    }
                    else
                    {
                        ControlPanelURMPolicy pol = (ControlPanelURMPolicy)Enum.Parse(typeof(ControlPanelURMPolicy), e.Value.ToString());
                        item.Policy = pol;
                    }
                }
                else
                    if ((string.Compare(e.Column.Name, "colRuleItemType", StringComparison.Ordinal) == 0) && (e.IsGetData))
                {
                    e.Value = RuleItemGridController.RuleItemTypeToRuleItemOrder(item);
                }
            }
        }
        private void SystemControl_CreateView()
        {
            // The grid controller attaches its own handlers to the system control grid and
            // supplies its tooltips.
            m_systemControlGridController = new RuleItemGridController(m_view.SystemControlGridView, APItemListType.URMSystemControl);

            m_view.TooltipGetActiveObject += new ToolTipControllerGetActiveObjectInfoEventHandler(m_systemControlGridController.TooltipGetActiveObject);
         }

        /// <summary>
        /// Detaches the system control grid events; called as part of DestroyView.
        /// </summary>
        private void SystemControl_DestroyView()
        {
            //Detach grid events
            //
            m_view.SystemControlGridViewControl.KeyDown -= new KeyEventHandler(SystemControlGridViewControl_KeyDown);
            m_view.SystemControlGridViewControl.KeyUp -= new KeyEventHandler(SystemControlGridViewControl_KeyUp);
            m_view.SystemControlGridViewControl.Resize -= new EventHandler(SystemControlGridViewControl_Resize);
            if (m_view.SystemControlGridViewControl.MainView is ColumnView view)
            {
                view.CustomUnboundColumnData -= new CustomColumnDataEventHandler(SystemControlView_CustomUnboundColumnData);
            }

            // The tooltip handler is removed before the controller is disposed; it is built from
            // the same controller instance so the removal matches the delegate added in
            // SystemControl_CreateView.
            m_view.TooltipGetActiveObject -= new ToolTipControllerGetActiveObjectInfoEventHandler(m_systemControlGridController.TooltipGetActiveObject);
            m_systemControlGridController.Dispose();
            m_systemControlGridController = null;
        }
        #endregion
        #region Components Tree

        //Top of the Components Tree
        //
        private readonly LanguageSupport m_language = new LanguageSupport();
        /// <summary>
        /// Root tree item, constructed with a null argument.
        /// </summary>
        private readonly AppletTreeItem baseApplet = new AppletTreeItem(null);
        #endregion
        #region Application Grid
        /// <summary>
        /// Same pattern as the system control grid: header bounds captured from the first header
        /// draw of the application grid.
        /// </summary>
        private Rectangle ApplicationColumnHeaderRegion = Rectangle.Empty;
        private bool ApplicationFirstColumnHeader = true;
        #endregion

        /// <summary>
        /// Only stores the configuration and parent; the view is not built until CreateView.
        /// </summary>
        public AMURMDataViewController(AM.Configuration inputConfig, AMNavBarController inputParent)
        {
            m_config = inputConfig;
            parentController = inputParent;
        }

        /// <summary>
        /// Help topic number formatted with the invariant culture, so the string is the same on
        /// every locale.
        /// </summary>
        public string Topic => 606.ToString(CultureInfo.InvariantCulture);

        public override UserControl View => m_view;

        public override string AutomationName => "URMRule";

        public override object CreateView(object obj)
        {
            // Any argument that is not a Rule, null included, raises ArgumentNullException.
            data = obj as Rule;
            if (null == data)
                throw new ArgumentNullException(nameof(obj));

            // The view and its grid controllers are created only on the first call; later calls
            // change the rule in data but return the same view.
            if (null == m_view)
            {
                m_view = new AMURMDataView();

                // Tell the grid controller which grid this controller is going to handle. This
                // will attach the necessary events on the grid.
                //
                m_applicationsGridController = new RuleItemGridController(m_view.ApplicationGridView, APItemListType.URMApplicationItems);
                m_view.TooltipGetActiveObject += new ToolTipControllerGetActiveObjectInfoEventHandler(m_applicationsGridController.TooltipGetActiveObject);

                // ** Legacy self elevation **
                // Tell the grid controller which grid this controller is going to handle. This
                // will attach the necessary events on the grid.
                //
                m_selfElevationGridController = new RuleItemGridController(m_view.selfElevationGrid, APItemListType.URMSelfElevationItems);
                m_view.TooltipGetActiveObject += new ToolTipControllerGetActiveObjectInfoEventHandler(m_selfElevationGridController.TooltipGetActiveObject);

                // ** Legacy self elevation END **

                // ** New system control **
                //
                SystemControl_CreateView();
                // Registers this controller as the drag-drop handler, so AC events dropped on the
                // view reach ACEventDataDropped.
                m_view.SetACEventDragDropHandler(this);
            }

            return m_view;
        }

        /// <summary>
        /// With policies configured, returns a new reference to the first one in ArrayView. With
        /// none, it creates a policy in a transaction, gives it default privileges and the default
        /// description, commits, refreshes the combos and returns a reference to the new policy.
        /// </summary>
        public AM.URMPolicyReference GetDefaultPolicyReference()
        {
            AM.URMPolicy pol;
            if (m_config.URMPolicies.Count > 0)
            {
                AM.URMPolicyReference modifiedPolicy = AM.URMPolicyReference.ManufactureInstance();
                pol = m_config.URMPolicies.ArrayView[0];
                modifiedPolicy.Policy = pol.Name;
                return modifiedPolicy;
            }
            else
            {
                // Creating the policy, setting its privileges and description and building the
                // reference all happen between BeginTransaction and Commit.
                m_config.TransactionManager.BeginTransaction();
                AM.URMPolicy p1 = m_config.URMPolicies.New(true);
                AMConsole.Helper_Classes.LibraryReferenceHelper.BuildDefaultPrivileges(p1);
                p1.Description = (string)Phrase.DefaultPolicyDescription;
                AM.URMPolicyReference modifiedPolicy = AM.URMPolicyReference.ManufactureInstance();
                modifiedPolicy.Policy = p1.Name;
                m_config.TransactionManager.Commit();
                // Any exception from the combo refresh is swallowed, so the already committed
                // policy reference is still returned.
                try { AddComboItems(); } catch { }
                return modifiedPolicy;
            }
        }

        /// <summary>
        /// Does nothing when no view exists. Otherwise it detaches handlers, disposes the three
        /// grid controllers and then the view, and clears m_view so the next CreateView builds a
        /// fresh one.
        /// </summary>
        public override void DestroyView()
        {
            if (null != m_view)
            {
                // ** Legacy Applications **
                m_view.ApplicationGridViewControl.MouseUp -= ApplicationGridViewControl_MouseUp;
                m_view.OnTabPageChanged -= view_OnTabPageChanged;
                m_view.ApplicationGridView.SelectionChanged -= ApplicationView_SelectionChanged;
                m_view.ApplicationGridViewControl.KeyDown -= ApplicationGridViewControl_KeyDown;
                m_view.ApplicationGridViewControl.KeyUp -= ApplicationGridViewControl_KeyUp;
                m_view.ApplicationGridViewControl.Resize -= ApplicationGridViewControl_Resize;
                (m_view.ApplicationGridViewControl.MainView as ColumnView).CustomUnboundColumnData -= new CustomColumnDataEventHandler(ApplicationColumnView_CustomUnboundColumnData);

                // ** Legacy components **
                componentBindableSource.ListChanged -= componentBindableSource_ListChanged;
                m_view.ComponentTreeControl.SelectionChanged -= ComponentTreeControl_SelectionChanged;
                m_view.ComponentTreeControl.KeyDown -= ComponentTreeControl_KeyDown;
                m_view.ComponentTreeControl.KeyUp -= ComponentTreeControl_KeyUp;
                m_view.ComponentTreeControl.DoubleClick -= ComponentTreeControl_DoubleClick;
                m_view.ComponentTreeControl.MouseUp -= ComponentTreeControl_MouseUp;
                m_view.OnComponentTreeControlMouseDown -= new MouseEventHandler(m_view_OnComponentTreeControlMouseDown);
                m_view.OnComponentTreeControlMouseMove -= new MouseEventHandler(m_view_OnComponentTreeControlMouseMove);

                //
                // ** Legacy self elevation **
                if (!(data is ProcessRule))
                {
                    // Self-elevation handlers are only detached for rules that are not process
                    // rules.
                    m_view.selfElevationGridControl.KeyDown -= SelfElevationGridViewControl_KeyDown;
                    (m_view.selfElevationGridControl.MainView as ColumnView).CustomUnboundColumnData -= new CustomColumnDataEventHandler(SelfElevationColumnView_CustomUnboundColumnData);
                }

                m_view.TooltipGetActiveObject -= new ToolTipControllerGetActiveObjectInfoEventHandler(m_applicationsGridController.TooltipGetActiveObject);
                m_applicationsGridController.Dispose();
                m_applicationsGridController = null;

                m_view.TooltipGetActiveObject -= new ToolTipControllerGetActiveObjectInfoEventHandler(m_selfElevationGridController.TooltipGetActiveObject);
                m_selfElevationGridController.Dispose();
                m_selfElevationGridController = null;

                // ** New System Controls **
                SystemControl_DestroyView();

                m_view.Dispose();
                m_view = null;
            }
        }

        public bool IsProcessRule()
        {
            if (data is ProcessRule)
                return true;


            return false;
        }

        /// <summary>
        /// Drops are always accepted here; derived controllers can override this.
        /// </summary>
        public virtual bool ACEventDataDropAllowed() => true;

        public virtual void ACEventDataDropped(ACEventDataModelSelection eventData)
        {
            // The dropped event selection is turned into rule items by CreateRuleItemFromACEvent.
            CreateRuleItemFromACEvent(eventData);
        }

        /// <summary>
        /// Explicit interface members forward to the class's own SuspendDraw and ResumeDraw.
        /// </summary>
        void IGridUpdateHelper.SuspendDraw() => SuspendDraw();

        void IGridUpdateHelper.ResumeDraw() => ResumeDraw();
    }
}
