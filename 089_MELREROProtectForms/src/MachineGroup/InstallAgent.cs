/*
 * Shows a dialog that finds the machines matching a machine group and discovery filters, lists the
 * online ones as checked items, and asks the user to pick a policy. OnLoadAsync fills the policy
 * combo, and OnShownAsync starts resolution. Partial batches arrive through Report while
 * resolution runs, and the finished result then rebuilds the list and re-enables the controls.
 * Install is enabled only while a real policy and at least one machine are selected. Clicking it
 * stores the checked machines and policy, which the caller reads through InstallationArguments
 * after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data.Protect.Machines;
using MELRERO.Deployment.Protect;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Tasks;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.MachineGroup
{
  /// <summary>
  /// The form passes itself to the resolver as its progress sink, so each resolved batch comes back
  /// through Report.
  /// </summary>
  public sealed class InstallAgent : STForm, IProgress<IEnumerable<MachineResolutionResultCompleted>>
  {
    readonly DiscoveryFilter[] _filters;

    readonly ManagedGroupDetails _machineGroup;

    /// <summary>
    /// Shared by ResolveAsync, which hands its token to the resolver, and BtnCancelClick, which
    /// cancels it. Dispose disposes it and sets it to null.
    /// </summary>
    CancellationTokenSource _cts = new CancellationTokenSource();

    /// <summary>
    /// Stays null until Install is clicked.
    /// </summary>
    List<MachineResolutionResultItem> _machinesForInstall;

    /// <summary>
    /// Stays null if the selected combo item is not a PolicyListItem, for example the placeholder.
    /// </summary>
    Data.Protect.Policies.Policy _policyForInstall;

    InstallAgent()
    {
      InitializeComponent();

      clbMachines.ItemCheck += ClbMachinesItemChecked;

      cmbPolicies.SelectedIndexChanged += CmbPoliciesSelectedIndexChanged;

      btnCheckAll.ItemClick += BtnCheckAllClick;

      btnUncheckAll.ItemClick += BtnUncheckAllClick;
    }

    internal InstallAgent(ManagedGroupDetails machineGroup, IEnumerable<DiscoveryFilter> filters) : this()
    {
      _machineGroup = machineGroup;
      // Copied once, so the length check in ResolveAsync and the resolver both see the same
      // filters.
      _filters = filters.ToArray();

      sb.Enabled = Enabled;
      // Stays disabled until resolution ends and ToggleUIWhileLoading(true) turns it back on.
      clbMachines.Enabled = false;
    }

    /// <summary>
    /// Built fresh on every read from the two fields, so it only holds a selection after
    /// BtnInstallClick has run.
    /// </summary>
    internal UnmanagedMachinesActionMessage InstallationArguments =>
      new UnmanagedMachinesActionMessage(_machinesForInstall, _policyForInstall);

    protected override async Task OnLoadAsync()
    {
      uxNoItems.Hide();

      var policies = await PolicyController.FindPolicyItemsAsync().ConfigureAwait(true);
      BuildPolicyView(policies);
    }

    protected override async Task OnShownAsync()
    {
      try
      {
        // ConfigureAwait(true) resumes on the captured context, because the list box is updated
        // straight after.
        var results = await ResolveAsync().ConfigureAwait(true);
        BuildInstallableItemsView(results);
      }
      catch (OperationCanceledException)
      {
        // A cancelled resolution leaves whatever partial batches Report already added.
        Trace.Out().Verbose("Canceled");
      }
    }

    protected override void SetResources()
    {
      lblMachinesFound.Text = string.Format(CultureInfo.CurrentCulture,
        FormResources.InstallingAgentsMachinesFound_1, clbMachines.Items.Count);
    }

    protected override void SetWindowSizeAndLocation()
    {
      base.SetWindowSizeAndLocation(Owner.Bounds, Owner.Location, 85);
    }

    protected override void ToggleUIWhileLoading(bool enabled)
    {
      clbMachines.Enabled = btnCheckAll.Enabled = btnUncheckAll.Enabled = enabled;

      if (enabled)
      {
        StopBusyIndicator();
      }
      else
      {
        StartBusyIndicator(clbMachines);
      }
    }

    public void Report(IEnumerable<MachineResolutionResultCompleted> value)
    {
      // Batches are passed to Post rather than touching the list box here.
      Post(AddResolvedMachinesToView, value);
    }

    void AddResolvedMachinesToView(IEnumerable<MachineResolutionResultCompleted> partialResult)
    {
      var onlineMachines = new MachineResolutionModel(partialResult)
        .SelectOnlineMachines();

      // Only online machines are added, each one checked. The count label is refreshed even when a
      // batch adds nothing.
      if (onlineMachines.AnyFast())
      {
        clbMachines.BeginUpdate();

        foreach (var machine in onlineMachines)
        {
          clbMachines.Items.Add(machine, true);
        }

        clbMachines.EndUpdate();
      }

      UpdateMachinesFound();
    }

    bool AtLeastOneMachineSelected()
    {
      return clbMachines.CheckedItems.Count > 0;
    }

    void BtnCancelClick(object sender, EventArgs e)
    {
      _cts.Cancel();
      // Re-enables the controls at once instead of waiting for resolution to finish.
      UpdateViewBasedOnResolutionResults();
    }

    void BtnCheckAllClick(object sender, EventArgs e)
    {
      clbMachines.CheckAll();
    }

    void BtnInstallClick(object sender, EventArgs e)
    {
      // This must run before Close so that InstallationArguments has values when the caller reads
      // it.
      SetAgentInstallationState();
      Close();
    }

    void BtnUncheckAllClick(object sender, EventArgs e)
    {
      clbMachines.UnCheckAll();
    }

    void BuildInstallableItemsView(IEnumerable<MachineResolutionResultCompleted> results)
    {
      if (Canceled) { return; }

      clbMachines.BeginUpdate();
      // Clearing drops the partial batches from Report, and the complete result is re-added below.
      // The nested BeginUpdate/EndUpdate calls in AddResolvedMachinesToView sit inside this pair.
      clbMachines.Items.Clear();

      AddResolvedMachinesToView(results);

      clbMachines.EndUpdate();

      UpdateViewBasedOnResolutionResults();
      UpdateView();
      ToggleUIWhileLoading(true);
    }

    void BuildPolicyView(IReadOnlyCollection<PolicyItem> policies)
    {
      cmbPolicies.BeginUpdate();
      cmbPolicies.Items.Clear();

      foreach (var model in policies)
      {
        cmbPolicies.Items.Add(new PolicyListItem(model.Policy));
      }

      var itemsCount = policies.Count;

      // With 3 policies the placeholder goes at index 0 and is selected, the combo is enabled, and
      // Install stays off until a real policy is picked. With 1 policy that policy is selected and
      // the combo is locked. With 0 policies the index is -1.
      if (itemsCount > 1)
      {
        cmbPolicies.Items.Insert(0, FormResources.SelectPolicyToApply);
      }

      cmbPolicies.SelectedIndex = itemsCount > 0 ? 0 : -1;
      cmbPolicies.Enabled = itemsCount > 1;
      cmbPolicies.EndUpdate();
    }

    void ClbMachinesItemChecked(object sender, EventArgs e)
    {
      UpdateView();
    }

    void CmbPoliciesSelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateView();
    }

    Task<IReadOnlyList<MachineResolutionResultCompleted>> ResolveAsync()
    {
      // With no filters the resolver is never called and Cancel keeps its Cancel dialog result.
      if (_filters.Length == 0)
      {
        // Nothing to resolve
        return Task.FromResult<IReadOnlyList<MachineResolutionResultCompleted>>(Array.Empty<MachineResolutionResultCompleted>().AsReadOnlyList());
      }

      // While resolving, Cancel must not close the dialog, only cancel the token.
      // UpdateViewBasedOnResolutionResults restores the Cancel result afterwards.
      btnCancel.DialogResult = DialogResult.None;
      return TargetMachineResolver.ResolveAsync(_machineGroup, _filters, UserRegistryConfigurationSettings.BrowseListOnly, this, _cts.Token);
    }

    void SetAgentInstallationState()
    {
      // Holds only checked items, so unchecked machines are never passed on.
      _machinesForInstall = clbMachines.SelectCheckedValues<MachineResolutionResultItem>().ToList();

      var selectedPolicy = cmbPolicies.SelectedItem as PolicyListItem;

      if (selectedPolicy != null)
      {
        _policyForInstall = selectedPolicy.Policy;
      }
    }

    void ToggleItemCountMessage()
    {
      if (clbMachines.ItemCount > 0)
      {
        uxNoItems.Hide();
      }
      else
      {
        uxNoItems.Show(FormResources.NoMachinesCurrentlyAvailable, clbMachines);
      }
    }

    void UpdateMachinesFound()
    {
      lblMachinesFound.Text = string.Format(CultureInfo.CurrentCulture,
        FormResources.InstallingAgentsMachinesFound_1, clbMachines.Items.Count);
    }

    void UpdateView()
    {
      if (Canceled) { return; }

      var enabled = ValidPolicySelected() && AtLeastOneMachineSelected();
      btnInstall.Enabled = enabled;
    }

    void UpdateViewBasedOnResolutionResults()
    {
      if (Canceled) { return; }

      ToggleUIWhileLoading(true);
      sb.Enabled = true;
      ToggleItemCountMessage();
      btnCancel.DialogResult = DialogResult.Cancel;
    }

    bool ValidPolicySelected()
    {
      if (cmbPolicies.SelectedItem == null)
      {
        return false;
      }

      // The placeholder is a plain string, so it is recognised by comparing its text
      // case-insensitively with the resource.
      return !FormResources.SelectPolicyToApply.Equals(cmbPolicies.SelectedItem.ToString(), StringComparison.OrdinalIgnoreCase);
    }

    protected override void Dispose(bool disposing)
    {
      // Runs before the disposing check, so it happens whatever value disposing has.
      SetCanceled();

      if (disposing)
      {
        if (_cts != null)
        {
          _cts.Dispose();
          _cts = null;
        }

        if (components != null)
        {
          components.Dispose();
          components = null;
        }
      }

      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// btnInstall becomes the AcceptButton and btnCancel the CancelButton, so Enter and Esc go
    /// through their Click handlers. The Check All and Uncheck All bar items are wired in the
    /// constructor.
    /// </summary>
    void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(InstallAgent));
      btnInstall = new MELRERO.UI.UserControls.STSimpleButton();
      pnlBackground = new MELRERO.UI.UserControls.STLayoutControl();
      lblMachinesFound = new MELRERO.UI.UserControls.STLabel();
      btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
      clbMachines = new MELRERO.UI.UserControls.STCheckedListBox();
      sb = new DevExpress.XtraBars.StandaloneBarDockControl();
      bm = new MELRERO.UI.UserControls.STBarManager(components);
      bar = new DevExpress.XtraBars.Bar();
      lblMachines = new DevExpress.XtraBars.BarStaticItem();
      btnCheckAll = new DevExpress.XtraBars.BarButtonItem();
      btnUncheckAll = new DevExpress.XtraBars.BarButtonItem();
      barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      cmbPolicies = new MELRERO.UI.UserControls.STComboBox();
      Root = new MELRERO.UI.UserControls.STLayoutControlGroup();
      lblPolicies = new DevExpress.XtraLayout.LayoutControlItem();
      lcSb = new DevExpress.XtraLayout.LayoutControlItem();
      lcClbMachines = new DevExpress.XtraLayout.LayoutControlItem();
      lcBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
      lcBtnInstall = new DevExpress.XtraLayout.LayoutControlItem();
      lcLblMachinesFound = new DevExpress.XtraLayout.LayoutControlItem();
      uxNoItems = new MELRERO.UI.UserControls.NoItemsMessageContainer();
      ((System.ComponentModel.ISupportInitialize)pnlBackground).BeginInit();
      pnlBackground.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)clbMachines).BeginInit();
      ((System.ComponentModel.ISupportInitialize)bm).BeginInit();
      ((System.ComponentModel.ISupportInitialize)cmbPolicies.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)Root).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lblPolicies).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lcSb).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lcClbMachines).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lcBtnCancel).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lcBtnInstall).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lcLblMachinesFound).BeginInit();
      SuspendLayout();
      // 
      // btnInstall
      // 
      resources.ApplyResources(btnInstall, "btnInstall");
      btnInstall.AutoWidthInLayoutControl = true;
      btnInstall.Name = "btnInstall";
      btnInstall.StyleController = pnlBackground;
      btnInstall.Click += BtnInstallClick;
      // 
      // pnlBackground
      // 
      pnlBackground.AllowCustomization = false;
      pnlBackground.Controls.Add(lblMachinesFound);
      pnlBackground.Controls.Add(btnCancel);
      pnlBackground.Controls.Add(btnInstall);
      pnlBackground.Controls.Add(clbMachines);
      pnlBackground.Controls.Add(sb);
      pnlBackground.Controls.Add(cmbPolicies);
      resources.ApplyResources(pnlBackground, "pnlBackground");
      pnlBackground.Name = "pnlBackground";
      pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1011, 265, 250, 350);
      pnlBackground.Root = Root;
      // 
      // lblMachinesFound
      // 
      resources.ApplyResources(lblMachinesFound, "lblMachinesFound");
      lblMachinesFound.Name = "lblMachinesFound";
      lblMachinesFound.StyleController = pnlBackground;
      // 
      // btnCancel
      // 
      resources.ApplyResources(btnCancel, "btnCancel");
      btnCancel.AutoWidthInLayoutControl = true;
      btnCancel.DialogResult = DialogResult.Cancel;
      btnCancel.Name = "btnCancel";
      btnCancel.StyleController = pnlBackground;
      btnCancel.Click += BtnCancelClick;
      // 
      // clbMachines
      // 
      clbMachines.CausesValidation = false;
      clbMachines.CheckOnClick = true;
      clbMachines.ColumnWidth = 250;
      clbMachines.Cursor = System.Windows.Forms.Cursors.Default;
      clbMachines.IncrementalSearch = true;
      clbMachines.ItemAutoHeight = true;
      resources.ApplyResources(clbMachines, "clbMachines");
      clbMachines.MultiColumn = true;
      clbMachines.Name = "clbMachines";
      clbMachines.SelectionMode = SelectionMode.MultiExtended;
      clbMachines.SortOrder = SortOrder.Ascending;
      clbMachines.StyleController = pnlBackground;
      // 
      // sb
      // 
      sb.CausesValidation = false;
      resources.ApplyResources(sb, "sb");
      sb.Manager = bm;
      sb.Name = "sb";
      // 
      // bm
      // 
      bm.AllowCustomization = false;
      bm.AllowMoveBarOnToolbar = false;
      bm.AllowQuickCustomization = false;
      bm.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar });
      bm.DockControls.Add(barDockControlTop);
      bm.DockControls.Add(barDockControlBottom);
      bm.DockControls.Add(barDockControlLeft);
      bm.DockControls.Add(barDockControlRight);
      bm.DockControls.Add(sb);
      bm.Form = this;
      bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] { lblMachines, btnCheckAll, btnUncheckAll });
      bm.MaxItemId = 8;
      // 
      // bar
      // 
      bar.BarName = "Main menu";
      bar.DockCol = 0;
      bar.DockRow = 0;
      bar.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
      bar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, lblMachines, DevExpress.XtraBars.BarItemPaintStyle.Caption), new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, btnCheckAll, DevExpress.XtraBars.BarItemPaintStyle.Caption), new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, btnUncheckAll, DevExpress.XtraBars.BarItemPaintStyle.Caption) });
      bar.OptionsBar.AllowQuickCustomization = false;
      bar.OptionsBar.DisableClose = true;
      bar.OptionsBar.DisableCustomization = true;
      bar.OptionsBar.DrawDragBorder = false;
      bar.OptionsBar.MultiLine = true;
      bar.OptionsBar.UseWholeRow = true;
      bar.StandaloneBarDockControl = sb;
      resources.ApplyResources(bar, "bar");
      // 
      // lblMachines
      // 
      resources.ApplyResources(lblMachines, "lblMachines");
      lblMachines.Id = 0;
      lblMachines.ItemAppearance.Normal.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("lblMachines.ItemAppearance.Normal.FontStyleDelta");
      lblMachines.ItemAppearance.Normal.Options.UseFont = true;
      lblMachines.Name = "lblMachines";
      // 
      // btnCheckAll
      // 
      resources.ApplyResources(btnCheckAll, "btnCheckAll");
      btnCheckAll.Id = 2;
      btnCheckAll.Name = "btnCheckAll";
      // 
      // btnUncheckAll
      // 
      resources.ApplyResources(btnUncheckAll, "btnUncheckAll");
      btnUncheckAll.Id = 3;
      btnUncheckAll.Name = "btnUncheckAll";
      // 
      // barDockControlTop
      // 
      barDockControlTop.CausesValidation = false;
      resources.ApplyResources(barDockControlTop, "barDockControlTop");
      barDockControlTop.Manager = bm;
      // 
      // barDockControlBottom
      // 
      barDockControlBottom.CausesValidation = false;
      resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
      barDockControlBottom.Manager = bm;
      // 
      // barDockControlLeft
      // 
      barDockControlLeft.CausesValidation = false;
      resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
      barDockControlLeft.Manager = bm;
      // 
      // barDockControlRight
      // 
      barDockControlRight.CausesValidation = false;
      resources.ApplyResources(barDockControlRight, "barDockControlRight");
      barDockControlRight.Manager = bm;
      // 
      // cmbPolicies
      // 
      resources.ApplyResources(cmbPolicies, "cmbPolicies");
      cmbPolicies.Name = "cmbPolicies";
      cmbPolicies.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      cmbPolicies.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cmbPolicies.Properties.Buttons")) });
      cmbPolicies.Properties.PopupFormMinSize = new System.Drawing.Size(572, 40);
      cmbPolicies.Properties.PopupSizeable = true;
      cmbPolicies.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
      cmbPolicies.StyleController = pnlBackground;
      // 
      // Root
      // 
      resources.ApplyResources(Root, "Root");
      Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      Root.GroupBordersVisible = false;
      Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { lblPolicies, lcSb, lcClbMachines, lcBtnCancel, lcBtnInstall, lcLblMachinesFound });
      Root.Name = "Root";
      Root.Size = new System.Drawing.Size(697, 428);
      Root.TextVisible = false;
      // 
      // lblPolicies
      // 
      lblPolicies.Control = cmbPolicies;
      resources.ApplyResources(lblPolicies, "lblPolicies");
      lblPolicies.Location = new System.Drawing.Point(0, 0);
      lblPolicies.Name = "lblPolicies";
      lblPolicies.Size = new System.Drawing.Size(677, 24);
      lblPolicies.TextSize = new System.Drawing.Size(63, 13);
      // 
      // lcSb
      // 
      lcSb.Control = sb;
      resources.ApplyResources(lcSb, "lcSb");
      lcSb.Location = new System.Drawing.Point(0, 24);
      lcSb.Name = "lcSb";
      lcSb.Size = new System.Drawing.Size(677, 24);
      lcSb.TextSize = new System.Drawing.Size(0, 0);
      lcSb.TextVisible = false;
      // 
      // lcClbMachines
      // 
      lcClbMachines.AppearanceItemCaption.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("lcClbMachines.AppearanceItemCaption.FontStyleDelta");
      lcClbMachines.AppearanceItemCaption.Options.UseFont = true;
      lcClbMachines.Control = clbMachines;
      resources.ApplyResources(lcClbMachines, "lcClbMachines");
      lcClbMachines.Location = new System.Drawing.Point(0, 48);
      lcClbMachines.Name = "lcClbMachines";
      lcClbMachines.Size = new System.Drawing.Size(677, 333);
      lcClbMachines.TextLocation = DevExpress.Utils.Locations.Right;
      lcClbMachines.TextSize = new System.Drawing.Size(0, 0);
      lcClbMachines.TextVisible = false;
      // 
      // lcBtnCancel
      // 
      lcBtnCancel.Control = btnCancel;
      resources.ApplyResources(lcBtnCancel, "lcBtnCancel");
      lcBtnCancel.Location = new System.Drawing.Point(598, 381);
      lcBtnCancel.Name = "lcBtnCancel";
      lcBtnCancel.Size = new System.Drawing.Size(79, 27);
      lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
      lcBtnCancel.TextVisible = false;
      // 
      // lcBtnInstall
      // 
      lcBtnInstall.Control = btnInstall;
      resources.ApplyResources(lcBtnInstall, "lcBtnInstall");
      lcBtnInstall.Location = new System.Drawing.Point(519, 381);
      lcBtnInstall.Name = "lcBtnInstall";
      lcBtnInstall.Size = new System.Drawing.Size(79, 27);
      lcBtnInstall.TextSize = new System.Drawing.Size(0, 0);
      lcBtnInstall.TextVisible = false;
      // 
      // lcLblMachinesFound
      // 
      lcLblMachinesFound.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
      lcLblMachinesFound.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
      lcLblMachinesFound.Control = lblMachinesFound;
      resources.ApplyResources(lcLblMachinesFound, "lcLblMachinesFound");
      lcLblMachinesFound.Location = new System.Drawing.Point(0, 381);
      lcLblMachinesFound.Name = "lcLblMachinesFound";
      lcLblMachinesFound.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 10, 2, 2);
      lcLblMachinesFound.Size = new System.Drawing.Size(519, 27);
      lcLblMachinesFound.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.SupportHorzAlignment;
      lcLblMachinesFound.TextSize = new System.Drawing.Size(0, 0);
      lcLblMachinesFound.TextVisible = false;
      // 
      // uxNoItems
      // 
      resources.ApplyResources(uxNoItems, "uxNoItems");
      uxNoItems.Name = "uxNoItems";
      // 
      // InstallAgent
      // 
      AcceptButton = btnInstall;
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = btnCancel;
      Controls.Add(pnlBackground);
      Controls.Add(uxNoItems);
      Controls.Add(barDockControlLeft);
      Controls.Add(barDockControlRight);
      Controls.Add(barDockControlBottom);
      Controls.Add(barDockControlTop);
      IconOptions.ShowIcon = false;
      MinimizeBox = false;
      Name = "InstallAgent";
      ShowInTaskbar = false;
      ((System.ComponentModel.ISupportInitialize)pnlBackground).EndInit();
      pnlBackground.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)clbMachines).EndInit();
      ((System.ComponentModel.ISupportInitialize)bm).EndInit();
      ((System.ComponentModel.ISupportInitialize)cmbPolicies.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)Root).EndInit();
      ((System.ComponentModel.ISupportInitialize)lblPolicies).EndInit();
      ((System.ComponentModel.ISupportInitialize)lcSb).EndInit();
      ((System.ComponentModel.ISupportInitialize)lcClbMachines).EndInit();
      ((System.ComponentModel.ISupportInitialize)lcBtnCancel).EndInit();
      ((System.ComponentModel.ISupportInitialize)lcBtnInstall).EndInit();
      ((System.ComponentModel.ISupportInitialize)lcLblMachinesFound).EndInit();
      ResumeLayout(false);
      PerformLayout();

    }

    #endregion

    STSimpleButton btnInstall;
    STSimpleButton btnCancel;
    STCheckedListBox clbMachines;
    STLabel lblMachinesFound;
    STComboBox cmbPolicies;
    NoItemsMessageContainer uxNoItems;
    STBarManager bm;
    DevExpress.XtraBars.Bar bar;
    DevExpress.XtraBars.BarStaticItem lblMachines;
    DevExpress.XtraBars.BarButtonItem btnCheckAll;
    DevExpress.XtraBars.BarButtonItem btnUncheckAll;
    DevExpress.XtraBars.StandaloneBarDockControl sb;
    DevExpress.XtraBars.BarDockControl barDockControlTop;
    DevExpress.XtraBars.BarDockControl barDockControlBottom;
    DevExpress.XtraBars.BarDockControl barDockControlLeft;
    DevExpress.XtraBars.BarDockControl barDockControlRight;
    STLayoutControl pnlBackground;
    STLayoutControlGroup Root;
    DevExpress.XtraLayout.LayoutControlItem lblPolicies;
    DevExpress.XtraLayout.LayoutControlItem lcSb;
    DevExpress.XtraLayout.LayoutControlItem lcClbMachines;
    DevExpress.XtraLayout.LayoutControlItem lcBtnCancel;
    DevExpress.XtraLayout.LayoutControlItem lcBtnInstall;
    DevExpress.XtraLayout.LayoutControlItem lcLblMachinesFound;
    IContainer components;
  }
}
