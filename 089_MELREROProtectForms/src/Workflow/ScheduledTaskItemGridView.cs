/*
 * Shows scheduled task items in an embedded grid and switches which columns appear to suit the
 * screen hosting it. Items live in a concurrent binding list keyed by UniqueId. OnLoad binds that
 * list to the grid at run time, and Bind later passes new items into it through SetBindingValues.
 * The public events forward subscriptions to the inner grid or its view. Each mode method
 * rearranges columns inside one BeginUpdate and EndUpdate pair, and is meant to be called on its
 * own rather than combined with another. Dispose signals cancellation before releasing components.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Workflow
{
    internal sealed partial class ScheduledTaskItemGridView : STUserControl
    {
        #region Fields

        /// <summary>
        /// The key selector makes UniqueId the identity of each item, and OnLoad and Bind both work
        /// on this one list instance.
        /// </summary>
        private readonly ConcurrentFastBindingList<string, ScheduledTaskItem> _items
            = new ConcurrentFastBindingList<string, ScheduledTaskItem>(f => f.UniqueId);

        #endregion Fields

        #region Constructor

        public ScheduledTaskItemGridView()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Events

        /// <summary>
        /// These three events forward handlers straight to gdTasks, so handlers receive the grid's
        /// key and mouse events rather than this control's own.
        /// </summary>
        public event KeyEventHandler KeyUp
        {
            add => gdTasks.KeyUp += value;
            remove => gdTasks.KeyUp -= value;
        }

        public event MouseEventHandler MouseDoubleClick
        {
            add => gdTasks.MouseDoubleClick += value;
            remove => gdTasks.MouseDoubleClick -= value;
        }

        public event MouseEventHandler MouseUp
        {
            add => gdTasks.MouseUp += value;
            remove => gdTasks.MouseUp -= value;
        }

        /// <summary>
        /// SelectionChanged comes from the view gvTasks, not from the grid control.
        /// </summary>
        public event SelectionChangedEventHandler SelectionChanged
        {
            add => gvTasks.SelectionChanged += value;
            remove => gvTasks.SelectionChanged -= value;
        }

        #endregion Events

        #region Properties

        internal STGridView Grid => gdTasks.MainGridView;

        #endregion Properties

        #region Methods

        public IReadOnlyCollection<ScheduledTaskItem> GetSelected()
            => gdTasks.GetSelectedEntities<string, ScheduledTaskItem>();

        public bool IsDoubleClickable(MouseEventArgs mouseEventArgs)
            => gdTasks.IsDoubleClickable(mouseEventArgs);

        /// <summary>
        /// The ascending sort on Description and then NextRunTime set here is the same one
        /// InitializeComponent sets.
        /// </summary>
        public void SetBasicMode()
        {
            gdTasks.BeginUpdate();

            colType.RemoveFromParent();
            colAutoDeploy.RemoveFromParent();
            colTargets.RemoveFromParent();
            colTemplate.RemoveFromParent();
            colHasCredentials.RemoveFromParent();

            // Recurrence and Entity are neither removed nor touched here, so they keep whatever
            // visibility they already had.
            colLastRun.Visible = true;
            colAuthor.Visible = true;
            colEnabled.Visible = true;

            colDescription.VisibleIndex = 1;
            colDescription.SortOrder = ColumnSortOrder.Ascending;
            colNextRunTime.VisibleIndex = 2;
            colNextRunTime.SortOrder = ColumnSortOrder.Ascending;

            gdTasks.EndUpdate();
        }

        /// <summary>
        /// Differs from the basic mode by putting Author first and showing Entity, captioned as the
        /// distribution server, at index 1 with an ascending sort, ahead of Description,
        /// NextRunTime and Recurrence.
        /// </summary>
        public void SetDistributionServerSyncMode()
        {
            gdTasks.BeginUpdate();

            colAuthor.Visible = true;
            colAuthor.VisibleIndex = 0;
            // Caption and CustomizationCaption get the same resource string, so the header and the
            // column chooser show the same name.
            colEntity.Caption = colEntity.CustomizationCaption = FormResources.DistributionServer;
            colEntity.Visible = true;
            colEntity.VisibleIndex = 1;
            colEntity.SortOrder = ColumnSortOrder.Ascending;

            colDescription.VisibleIndex = 2;
            colDescription.SortOrder = ColumnSortOrder.Ascending;
            colNextRunTime.VisibleIndex = 3;
            colNextRunTime.SortOrder = ColumnSortOrder.Ascending;
            colRecurrence.VisibleIndex = 4;

            colHasCredentials.RemoveFromParent();
            colAutoDeploy.RemoveFromParent();
            colTargets.RemoveFromParent();
            colTemplate.RemoveFromParent();
            colHasCredentials.RemoveFromParent();

            gdTasks.EndUpdate();
        }

        /// <summary>
        /// Unlike the basic mode, this one also removes LastRun and Recurrence, leaving Template,
        /// Author and Enabled shown beside Description and NextRunTime.
        /// </summary>
        public void SetScheduledConsolePatchDeployMode()
        {
            gdTasks.BeginUpdate();
            colType.RemoveFromParent();
            colAutoDeploy.RemoveFromParent();
            colLastRun.RemoveFromParent();
            colTargets.RemoveFromParent();
            colRecurrence.RemoveFromParent();
            colHasCredentials.RemoveFromParent();

            colTemplate.Visible = true;
            colAuthor.Visible = true;
            colEnabled.Visible = true;

            colDescription.VisibleIndex = 1;
            colDescription.SortOrder = ColumnSortOrder.Ascending;
            colNextRunTime.VisibleIndex = 2;
            colNextRunTime.SortOrder = ColumnSortOrder.Ascending;

            gdTasks.EndUpdate();
        }

        /// <summary>
        /// No column is removed here: Type leads at index 0, and Entity is the only column this
        /// method does not touch.
        /// </summary>
        public void SetScheduledConsoleTasksMode()
        {
            gdTasks.BeginUpdate();
            colType.Visible = true;
            colType.VisibleIndex = 0;
            colAutoDeploy.Visible = true;
            colLastRun.Visible = true;
            colTargets.Visible = true;
            colTemplate.Visible = true;
            colAuthor.Visible = true;
            colEnabled.Visible = true;
            colHasCredentials.Visible = true;

            colDescription.VisibleIndex = 1;
            colDescription.SortOrder = ColumnSortOrder.Ascending;
            colNextRunTime.VisibleIndex = 2;
            colNextRunTime.SortOrder = ColumnSortOrder.Ascending;
            colRecurrence.VisibleIndex = 3;
            gdTasks.EndUpdate();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // In design mode the method returns right after base.OnLoad, so appearance, default
            // column values and binding are applied only at run time.
            if (IsActuallyDesignMode())
            {
                return;
            }

            gdTasks.SetDefaultAppearance();
            gdTasks.SetDefaultColumnValues();
            // Binding comes last, after appearance and column defaults are in place.
            gdTasks.Bind(_items);
        }

        protected override void SaveLayout() => gdTasks.SaveLayout();

        protected override void SetResources()
        {
            // These strings tie each column to a ScheduledTaskItem property by name, so renaming a
            // property requires changing the matching string here.
            colDescription.FieldName = "Description";
            colNextRunTime.FieldName = "NextRuntime";
            colRecurrence.FieldName = "Recurrence";
            colEntity.FieldName = "EntityName";
            colType.FieldName = "TaskType";
            colLastRun.FieldName = "LastRuntime";
            colTemplate.FieldName = "Template";
            colAutoDeploy.FieldName = "AutoDeploy";
            colTargets.FieldName = "Targets";
            colAuthor.FieldName = "Author";
            colEnabled.FieldName = "Enabled";
            colHasCredentials.FieldName = "HasCredential";
        }

        /// <summary>
        /// Hands the grid, this control's list and the new items to SetBindingValues, which applies
        /// them to the list the grid is bound to.
        /// </summary>
        internal void Bind(IReadOnlyCollection<ScheduledTaskItem> items)
            => SetBindingValues(gdTasks, _items, items);

        internal void LoadLayout(string layoutFilePath)
            => gdTasks.LoadLayout(layoutFilePath);

        internal void RemoveBorder() => gvTasks.RemoveBorder();

        internal void SetDefaultAppearance() => gdTasks.SetDefaultAppearance();

        #endregion Methods

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // SetCanceled runs before the disposing check, so it happens on both the Dispose and
            // finalizer paths, and before components and the base control are released.
            SetCanceled();

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion Dispose
    }
}
