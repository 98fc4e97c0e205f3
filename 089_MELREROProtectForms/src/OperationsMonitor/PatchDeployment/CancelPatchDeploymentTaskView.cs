/*
 * Shows the machines of one deployment-cancel operation in a grid and lets the user cancel the
 * operation or jump to the tracker. The constructor registers a completion handler on the
 * work-item controller, and OnLoad subscribes to messages and starts the controller's run.
 * CancelDeploymentOperationMessage updates are filtered by operation id and merged into the bound
 * list. The run-completed handler and the Cancel click share the _done flag, so BackgroundTasks is
 * decremented once whichever finishes first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using DevExpress.XtraGrid.Views.Base;
using MELRERO.Core;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.Controllers.Tasks;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.OperationsMonitor.PatchDeployment
{
	public sealed class CancelPatchDeploymentTaskView :
		STUserControl, IDone, Core.Messaging.IListener<CancelDeploymentOperationMessage>
	{
		private readonly WorkItemController _controller;
		private readonly int _deploymentId;
		/// <summary>
		/// Set by whichever of run completion or the Cancel click comes first; it guards the single
		/// BackgroundTasks.Decrement that matches the Increment in OnLoad.
		/// </summary>
		private bool _done;

		/// <summary>
		/// Rows are keyed by each item's UniqueId, a pair of ints.
		/// </summary>
		private readonly ConcurrentFastBindingList<Tuple<int, int>, CancelDeploymentMachineItem> _machines =
			new ConcurrentFastBindingList<Tuple<int, int>, CancelDeploymentMachineItem>(f => f.UniqueId);

		private System.ComponentModel.IContainer components;
		private STSimpleButton btnCancel;
		private CircleProgressIndicator circle;
		private STLayoutControl pnlCancelDeployment;
		private STLayoutControlGroup root;
		private DevExpress.XtraLayout.LayoutControlItem lcCircle;
		private DevExpress.XtraLayout.LayoutControlItem lcBtnCancel;
		private CancelDeploymentMachineGrid gdMachines;
		private STGridView gvMachines;
		private STGridColumn colName;
		private STGridColumn colDomain;
		private STGridColumn colIPAddress;
		private DevExpress.XtraLayout.LayoutControlItem lcGdMachines;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private STGridColumn colStatus;
		private STSimpleButton btnViewInTracker;
		private DevExpress.XtraLayout.LayoutControlItem lcBtnViewInTracker;
		private STGridColumn colDeploymentName;
		private STLabel lblNotes;
		private DevExpress.XtraLayout.LayoutControlItem lcLblNotes;

		public CancelPatchDeploymentTaskView() => this.InitializeComponent();

		public CancelPatchDeploymentTaskView(WorkItemController controller)
		{
			Argument.NotNull(controller, nameof(controller));
			this._controller = controller;
			this.TraceVerbose = true;
			this.InitializeComponent();

			// A non-int State leaves _deploymentId at 0 and the tracker button's visibility
			// unchanged; an int shows the button only when it is positive.
			if (this._controller.State is Int32 state)
			{
				this._deploymentId = state;
				lcBtnViewInTracker.SetVisibility(this._deploymentId > 0);
			}

			// The handler is registered here, before OnLoad starts RunAsync, so it is already
			// attached when the run completes.
			this._controller.AddRunCompletedHandler(this.ControllerRunCompletedAsync);
		}

		internal event EventHandler<OperationsMonitorTaskClosedEventArgs> CloseView;

		internal event EventHandler<OperationsMonitorTaskClosedEventArgs> Complete;

		protected override void LoadLayout()
		{
			this.gdMachines.SetDefaultAppearance();
			this.gdMachines.SetDefaultColumnValues();
			this.gdMachines.LoadLayout(LayoutConfigurationStore.CancelPatchDeploymentTask);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// In the designer, nothing is bound or subscribed and no run is started.
			if (this.IsActuallyDesignMode())
			{
				return;
			}

			this.gdMachines.Bind(this._machines, this);
			this.gvMachines.CustomDrawCell += this.GvMachinesCustomDrawCell;
			this.gvMachines.CustomDrawGroupRow += this.GvMachinesCustomDrawGroupRow;
			StateEventAggregator.Subscribe(this);

			BackgroundTasks.Increment();
			// The run is not awaited; faults are routed to the default aggregator instead.
			ErrorHandlingTaskExtensions.AddOnFaulted(this._controller.RunAsync(), StateEventAggregator.Default);
			this.circle.Start();
		}

		protected override void SaveLayout() => this.gdMachines.SaveLayout();

		protected override void SetResources()
		{
			this.colDeploymentName.FieldName = nameof(CancelDeploymentMachineItem.DeploymentName);
			this.colName.FieldName = nameof(CancelDeploymentMachineItem.Name);
			this.colDomain.FieldName = nameof(CancelDeploymentMachineItem.Domain);
			this.colIPAddress.FieldName = nameof(CancelDeploymentMachineItem.IPAddress);
			this.colStatus.FieldName = nameof(CancelDeploymentMachineItem.Status);
		}

		public bool IsDone => this._done;

		public void StopListening() => StateEventAggregator.Unsubscribe<CancelDeploymentOperationMessage>(this);

		public void Receive(CancelDeploymentOperationMessage receivedEvent)
		{
			Argument.NotNull(receivedEvent, nameof(receivedEvent));

			// Updates are dropped once the view is canceled, which Dispose also sets, and when the
			// message's OperationId is not this controller's Id.
			if (this.Canceled)
			{
				return;
			}

			if (receivedEvent.OperationId != this._controller.Id)
			{
				return;
			}

			if (receivedEvent.Items != null)
			{
				this.UpdateMachines(receivedEvent.Items);
			}
		}

		private async void BtnCancelClick(object sender, EventArgs e)
		{
			try
			{
				// When SetCanceled returns true, CancelAsync is skipped, but the finally block
				// still settles _done and raises CloseView.
				if (this.SetCanceled())
				{
					return;
				}

				// ConfigureAwait(true) resumes on the captured context before circle.Stop touches
				// the control.
				await this._controller.CancelAsync().ConfigureAwait(true);
				this.circle.Stop();
			}
			finally
			{
				if (!this._done)
				{
					this._done = true;
					BackgroundTasks.Decrement();
				}

				// CloseView is raised even when CancelAsync throws.
				this.OnCloseView(this, new OperationsMonitorTaskClosedEventArgs(this, this._controller));
			}
		}

		private void BtnViewInTrackerClick(object sender, EventArgs e)
			=> StateEventAggregator.Publish(new NavigateToTrackerMessage(this._deploymentId));

		private void CompleteActionsInternal()
		{
			try
			{
				// The button becomes a Close button only for a run that finished without
				// cancellation.
				if (!this.Canceled)
				{
					this.btnCancel.Text = FormResources.Close;
				}
			}
			finally
			{
				// The finally block still marks the view done and raises Complete if changing the
				// button text throws.
				this._done = true;
				if (!this.Canceled)
				{
					this.circle.Stop();
				}

				this.Complete?.Invoke(this, new OperationsMonitorTaskClosedEventArgs(this, this._controller));
			}
		}

		private Task ControllerRunCompletedAsync(IWorkItemController sender, WorkItemControllerResult e)
		{
			if (!this._done)
			{
				this._done = true;
				BackgroundTasks.Decrement();
			}

			// The UI work goes through Send rather than a direct call to CompleteActionsInternal.
			this.Send(this.CompleteActionsInternal);
			return Task.CompletedTask;
		}

		private void GvMachinesCustomDrawCell(object sender, RowCellCustomDrawEventArgs e) => this.gdMachines.CustomDrawCell(e);

		private void GvMachinesCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e) => this.gdMachines.CustomDrawGroupRow(e);

		private void OnCloseView(object sender, OperationsMonitorTaskClosedEventArgs e) => this.CloseView?.Invoke(sender, e);

		private void UpdateMachines(IReadOnlyCollection<CancelDeploymentMachineItem> deployTargets)
			=> this.SetBindingValues(this.gdMachines, this._machines, deployTargets);

		#region Dispose and Component Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Marking the view canceled before unsubscribing makes Receive drop any message
				// that is still arriving.
				this.SetCanceled();
				this.StopListening();
			}

			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(CancelPatchDeploymentTaskView));
			this.pnlCancelDeployment = new MELRERO.UI.UserControls.STLayoutControl();
			this.lblNotes = new MELRERO.UI.UserControls.STLabel();
			this.btnViewInTracker = new MELRERO.UI.UserControls.STSimpleButton();
			this.gdMachines = new MELRERO.Protect.Forms.OperationsMonitor.PatchDeployment.CancelDeploymentMachineGrid();
			this.gvMachines = new MELRERO.UI.UserControls.STGridView();
			this.colDeploymentName = new MELRERO.UI.UserControls.STGridColumn();
			this.colName = new MELRERO.UI.UserControls.STGridColumn();
			this.colDomain = new MELRERO.UI.UserControls.STGridColumn();
			this.colIPAddress = new MELRERO.UI.UserControls.STGridColumn();
			this.colStatus = new MELRERO.UI.UserControls.STGridColumn();
			this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
			this.circle = new MELRERO.UI.UserControls.CircleProgressIndicator();
			this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
			this.lcCircle = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcGdMachines = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.lcBtnViewInTracker = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcLblNotes = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.pnlCancelDeployment)).BeginInit();
			this.pnlCancelDeployment.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gdMachines)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvMachines)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCircle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcGdMachines)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBtnViewInTracker)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblNotes)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlCancelDeployment
			// 
			this.pnlCancelDeployment.AllowCustomization = false;
			this.pnlCancelDeployment.Controls.Add(this.lblNotes);
			this.pnlCancelDeployment.Controls.Add(this.btnViewInTracker);
			this.pnlCancelDeployment.Controls.Add(this.gdMachines);
			this.pnlCancelDeployment.Controls.Add(this.btnCancel);
			this.pnlCancelDeployment.Controls.Add(this.circle);
			resources.ApplyResources(this.pnlCancelDeployment, "pnlCancelDeployment");
			this.pnlCancelDeployment.Name = "pnlCancelDeployment";
			this.pnlCancelDeployment.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize =
				new System.Drawing.Rectangle(1459, 643, 250, 350);
			this.pnlCancelDeployment.Root = this.root;
			// 
			// lblNotes
			// 
			resources.ApplyResources(this.lblNotes, "lblNotes");
			this.lblNotes.Name = "lblNotes";
			this.lblNotes.StyleController = this.pnlCancelDeployment;
			// 
			// btnViewInTracker
			// 
			this.btnViewInTracker.AutoWidthInLayoutControl = true;
			resources.ApplyResources(this.btnViewInTracker, "btnViewInTracker");
			this.btnViewInTracker.Name = "btnViewInTracker";
			this.btnViewInTracker.StyleController = this.pnlCancelDeployment;
			this.btnViewInTracker.Click += new System.EventHandler(this.BtnViewInTrackerClick);
			// 
			// gdMachines
			// 
			resources.ApplyResources(this.gdMachines, "gdMachines");
			this.gdMachines.MainView = this.gvMachines;
			this.gdMachines.Name = "gdMachines";
			this.gdMachines.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvMachines });
			// 
			// gvMachines
			// 
			this.gvMachines.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[]
			{
				this.colDeploymentName,
				this.colName,
				this.colDomain,
				this.colIPAddress,
				this.colStatus
			});
			this.gvMachines.GridControl = this.gdMachines;
			this.gvMachines.Name = "gvMachines";
			// 
			// colDeploymentName
			// 
			resources.ApplyResources(this.colDeploymentName, "colDeploymentName");
			this.colDeploymentName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
			this.colDeploymentName.Name = "colDeploymentName";
			this.colDeploymentName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// colName
			// 
			resources.ApplyResources(this.colName, "colName");
			this.colName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
			this.colName.Name = "colName";
			this.colName.OptionsColumn.AllowEdit = false;
			this.colName.OptionsColumn.AllowShowHide = false;
			this.colName.OptionsColumn.ReadOnly = true;
			this.colName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// colDomain
			// 
			resources.ApplyResources(this.colDomain, "colDomain");
			this.colDomain.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
			this.colDomain.Name = "colDomain";
			this.colDomain.OptionsColumn.AllowEdit = false;
			this.colDomain.OptionsColumn.AllowShowHide = false;
			this.colDomain.OptionsColumn.ReadOnly = true;
			this.colDomain.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// colIPAddress
			// 
			resources.ApplyResources(this.colIPAddress, "colIPAddress");
			this.colIPAddress.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
			this.colIPAddress.Name = "colIPAddress";
			this.colIPAddress.OptionsColumn.AllowEdit = false;
			this.colIPAddress.OptionsColumn.AllowShowHide = false;
			this.colIPAddress.OptionsColumn.ReadOnly = true;
			this.colIPAddress.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// colStatus
			// 
			resources.ApplyResources(this.colStatus, "colStatus");
			this.colStatus.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
			this.colStatus.Name = "colStatus";
			this.colStatus.OptionsColumn.AllowEdit = false;
			this.colStatus.OptionsColumn.AllowShowHide = false;
			this.colStatus.OptionsColumn.ReadOnly = true;
			this.colStatus.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// btnCancel
			// 
			this.btnCancel.AutoWidthInLayoutControl = true;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.StyleController = this.pnlCancelDeployment;
			this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
			// 
			// circle
			// 
			resources.ApplyResources(this.circle, "circle");
			this.circle.BarAnimationElementThickness = 2;
			this.circle.Name = "circle";
			this.circle.RingAnimationDiameter = 22;
			this.circle.ShowCaption = false;
			this.circle.ShowDescription = false;
			this.circle.ShowToolTips = false;
			this.circle.StyleController = this.pnlCancelDeployment;
			this.circle.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Line;
			// 
			// root
			// 
			resources.ApplyResources(this.root, "root");
			this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.root.GroupBordersVisible = false;
			this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
			{
				this.lcCircle,
				this.lcBtnCancel,
				this.lcGdMachines,
				this.emptySpaceItem1,
				this.lcBtnViewInTracker,
				this.lcLblNotes
			});
			this.root.Name = "root";
			this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.root.Size = new System.Drawing.Size(847, 417);
			this.root.TextVisible = false;
			// 
			// lcCircle
			// 
			this.lcCircle.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.lcCircle.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
			this.lcCircle.Control = this.circle;
			this.lcCircle.Location = new System.Drawing.Point(793, 0);
			this.lcCircle.Name = "lcCircle";
			this.lcCircle.Size = new System.Drawing.Size(54, 28);
			this.lcCircle.TextSize = new System.Drawing.Size(0, 0);
			this.lcCircle.TextVisible = false;
			// 
			// lcBtnCancel
			// 
			this.lcBtnCancel.Control = this.btnCancel;
			this.lcBtnCancel.Location = new System.Drawing.Point(0, 0);
			this.lcBtnCancel.Name = "lcBtnCancel";
			this.lcBtnCancel.Size = new System.Drawing.Size(79, 28);
			this.lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
			this.lcBtnCancel.TextVisible = false;
			// 
			// lcGdMachines
			// 
			this.lcGdMachines.Control = this.gdMachines;
			this.lcGdMachines.Location = new System.Drawing.Point(0, 28);
			this.lcGdMachines.Name = "lcGdMachines";
			this.lcGdMachines.Size = new System.Drawing.Size(847, 389);
			resources.ApplyResources(this.lcGdMachines, "lcGdMachines");
			this.lcGdMachines.TextLocation = DevExpress.Utils.Locations.Right;
			this.lcGdMachines.TextSize = new System.Drawing.Size(134, 13);
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.AllowHotTrack = false;
			this.emptySpaceItem1.Location = new System.Drawing.Point(710, 0);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(83, 28);
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// lcBtnViewInTracker
			// 
			this.lcBtnViewInTracker.Control = this.btnViewInTracker;
			this.lcBtnViewInTracker.Location = new System.Drawing.Point(79, 0);
			this.lcBtnViewInTracker.Name = "lcBtnViewInTracker";
			this.lcBtnViewInTracker.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
			this.lcBtnViewInTracker.Size = new System.Drawing.Size(92, 28);
			this.lcBtnViewInTracker.TextSize = new System.Drawing.Size(0, 0);
			this.lcBtnViewInTracker.TextVisible = false;
			// 
			// lcLblNotes
			// 
			this.lcLblNotes.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
			this.lcLblNotes.Control = this.lblNotes;
			resources.ApplyResources(this.lcLblNotes, "lcLblNotes");
			this.lcLblNotes.Location = new System.Drawing.Point(171, 0);
			this.lcLblNotes.Name = "lcLblNotes";
			this.lcLblNotes.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
			this.lcLblNotes.Size = new System.Drawing.Size(539, 28);
			this.lcLblNotes.TextSize = new System.Drawing.Size(0, 0);
			this.lcLblNotes.TextVisible = false;
			// 
			// CancelPatchDeploymentTaskView
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlCancelDeployment);
			this.Name = "CancelPatchDeploymentTaskView";
			((System.ComponentModel.ISupportInitialize)(this.pnlCancelDeployment)).EndInit();
			this.pnlCancelDeployment.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gdMachines)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvMachines)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCircle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcGdMachines)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBtnViewInTracker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblNotes)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
