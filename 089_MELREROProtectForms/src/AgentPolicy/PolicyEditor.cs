/*
 * Edits one agent policy in a modal, tabbed dialog covering general agent settings, application
 * control, agent reboot options, and patch, asset and power tasks. ShowModal stores the policy,
 * and OnShownAsync then binds the name, the application control settings and the general settings.
 * Each task tab builds its controls only the first time it is selected. Task controls load and
 * change policy parts such as templates, configurations and approved patch or service pack parts
 * through event handlers, most of which register the part with the PolicyController and cache it
 * in _loadedDetails. Saving validates the name, saves the settings and every loaded task control,
 * hands the cached parts to the controller and saves the data model through MultiUserPresenter.
 * FormClosing prompts when changes are pending and can save, keep the form open or drop the edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.DistributionServers;
using MELRERO.Data.Protect.Nix;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Protect.ServicePacks;
using MELRERO.Data.Services.Credentials;
using MELRERO.Protect.Forms.AgentPolicy.Asset;
using MELRERO.Protect.Forms.AgentPolicy.ApplicationControl;
using MELRERO.Protect.Forms.AgentPolicy.Nix;
using MELRERO.Protect.Forms.AgentPolicy.Patch;
using MELRERO.Protect.Forms.AgentPolicy.Power;
using MELRERO.Protect.Forms.Deploy;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.UserControls;



using MELRERO.BusinessObjects.Security;
using MELRERO.Telemetry.Protect;



namespace MELRERO.Protect.Forms.AgentPolicy
{
    [SuppressMessage("ReSharper", "LocalizableElement")]
    internal sealed partial class PolicyEditor : STForm, IListener<ServicePackGroupMessage>, IDisposable
    {
        /// <summary>
        /// Registers parts, validates policy names, removes tasks with their related parts and
        /// saves the data model. The public constructor sets it once.
        /// </summary>
        private readonly PolicyController _controller;
        /// <summary>
        /// Created in the constructor; used only to add, replace or remove the agent proxy
        /// credential usage when settings are saved.
        /// </summary>
        private readonly ICredentialController _credentialController;
        /// <summary>
        /// The policy under edit. ShowModal assigns it before the dialog opens and most methods
        /// then read it without a null check, so the form must be opened through ShowModal.
        /// </summary>
        private Policy _currentPolicy;

        /// <summary>
        /// Set by ShowModal's caller. When true, choosing Abort on close skips restoring the
        /// original name and skips recomputing the pending-changes flag.
        /// </summary>
        private bool _deleteOnCancel;
        /// <summary>
        /// Makes HasPendingChanges(true) report changes even for a clean policy. It starts true, so
        /// closing with Escape or the title bar prompts; the Cancel button and a completed save set
        /// it to false first.
        /// </summary>
        private bool _escapeToCloseForm;
        /// <summary>
        /// Help topic currently bound. SetHelpId updates it on every tab change, and the help
        /// button opens it.
        /// </summary>
        private int _helpContextId;
        /// <summary>
        /// Once true, HasPendingChanges returns false and FormClosing stops prompting. It is set
        /// after a save attempt, or after an Abort that left nothing pending.
        /// </summary>
        private bool _ignorePendingChanges;

        /// <summary>
        /// Lazy-load flags, one per tab. A tab's task controls are built on its first selection,
        /// and its flag stops a later selection from building a second set.
        /// </summary>
        private bool _initialAgentRebootOptionsViewLoaded;
        private bool _initialAssetViewLoaded;
        private bool _initialPatchViewLoaded;
        private bool _initialPowerViewLoaded;

        /// <summary>
        /// Captured in SetCurrentPolicyAsync before any edit. UndoPolicyRenameIfNecessary puts it
        /// back when the edits are abandoned.
        /// </summary>
        private string _originalPolicyName;

        private STSimpleButton btnCancel;
        private STSimpleButton btnSaveAndUpdate;
        private STStackPanel pnlPatchTasks;
        private STStackPanel pnlAssetTasks;
        private STStackPanel pnlPowerTasks;
        /// <summary>
        /// Parts loaded or created during this edit, keyed by Uid, so caching the same part twice
        /// keeps one entry. SaveInternalAsync passes each one to the controller before saving the
        /// data model.
        /// </summary>
        private readonly Dictionary<Guid, PolicyPart> _loadedDetails = new Dictionary<Guid, PolicyPart>();
        private STTextBox txtName;
        private STTabControl navTopLevel;
        private XtraTabPage tpGeneralSettings;
        private XtraTabPage tpPatch;
        private XtraTabPage tpAsset;
        private XtraTabPage tpPower;
        private StandaloneBarDockControl tsPatchTasks;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private STBarManager bm;
        private Bar bar1;
        private BarButtonItem btnNewWindowsPatchTask;
        private StandaloneBarDockControl tsAssetTasks;
        private Bar bar2;
        private BarButtonItem btnNewAssetTask;
        private StandaloneBarDockControl tsPowerTasks;
        private Bar bar4;
        private BarButtonItem btnNewPowerTask;
        private STHelpButton btnHelp;
        private EditAgentSettings _settings;
        private STLayoutControl pnlBackground;
        private STLayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtName;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnHelp;
        private DevExpress.XtraLayout.LayoutControlItem lcNavPolicy;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnCancel;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnSaveAndUpdate;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private STSimpleButton btnSave;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnSave;
        private DevExpress.Utils.DefaultToolTipController ttc;

        #region App Control Section

        private XtraTabPage tpApplicationControl;
        private MELRERO.Protect.Forms.AgentPolicy.ApplicationControl.EditACSettings editACSettings;

        #endregion

        #region Agent Reboot Options Section

        private IContainer components;
        /// <summary>
        /// Every asset task control added through AddAssetTaskControl. A new or edited scan
        /// template uses this list to refresh the template choices in all of them.
        /// </summary>
        private readonly List<AssetTaskControl> _assetTaskControls;
        private BarButtonItem btnNewLinuxPatchTask;

        private XtraTabPage tpAgentRebootOptions;
        private STStackPanel pnlAgentRebootOptions;
        private STLayoutControl RebootRoot;
        private STLabel txtRebootContext;

        private STLayoutControlGroup RebootRootGroup;

        private DevExpress.XtraLayout.LayoutControlItem lcPnlAgentRebootOptions;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtRebootContext;

        /// <summary>
        /// Every Linux patch task control added. New or edited scan and deployment configurations
        /// refresh the lists in each control here.
        /// </summary>
        private readonly List<NixPatchTaskControl> _linuxPatchTaskControls;

        /// <summary>
        /// Every Windows patch task control added. Template, patch group and service pack group
        /// changes are pushed to each control in this list.
        /// </summary>
        private readonly List<PatchTaskControl> _windowsPatchTaskControls;

        /// <summary>
        /// Every power task control added. A new or edited power state template refreshes the
        /// template list of each control here.
        /// </summary>
        private readonly List<PowerStateTaskControl> _powerTaskControls;

        /// <summary>
        /// The control's TaskId is the part's Uid. ShowTask loads its images, expands it and
        /// scrolls it into view, and the collapse that follows leaves it folded.
        /// </summary>
        void AddAgentRebootOptions(RebootOptionsPart rebootOptionsPart, string title)
        {
            var newRebootControl = new AgentRebootOptionsControl(title) { TaskId = rebootOptionsPart.Uid };
            newRebootControl.SetRebootOptions(rebootOptionsPart);
            AddAgentTaskControl(newRebootControl);

            ShowTask(pnlAgentRebootOptions, newRebootControl);
            newRebootControl.PerformCollapse();
        }

        /// <summary>
        /// Names the control after its task and sizes it to the panel. Its tab index is its
        /// position among the panel's controls, so keyboard focus follows the order in which
        /// controls were added.
        /// </summary>
        void AddAgentTaskControl(TaskControl control)
        {
            control.Name = control.TaskName;
            SetRebootOptionsControlWidth(control);
            pnlAgentRebootOptions.AddControl(control);
            control.TabStop = true;
            control.TabIndex = pnlAgentRebootOptions.Controls.IndexOf(control);
        }

        /// <summary>
        /// Server options are added before workstation options, so they appear and tab in that
        /// order. Layout stays suspended across both adds so the panel arranges itself only once.
        /// </summary>
        void CreateAgentRebootOptionsControls()
        {
            pnlAgentRebootOptions.SuspendLayout();
            AddAgentRebootOptions(_currentPolicy.ServerAgentRebootOptions, FormResources.Server);
            AddAgentRebootOptions(_currentPolicy.WorkstationAgentRebootOptions, FormResources.Workstation);
            pnlAgentRebootOptions.ResumeLayout();
        }

        /// <summary>
        /// Reads the controls back from the panel rather than from a list, so the result is empty
        /// until the reboot tab has been opened once.
        /// </summary>
        IReadOnlyCollection<AgentRebootOptionsControl> GetAgentRebootOptions() =>
            pnlAgentRebootOptions.Controls.OfType<AgentRebootOptionsControl>().ToList();

        /// <summary>
        /// Resizes every reboot options control to the panel's new width, with layout suspended so
        /// the panel rearranges only once.
        /// </summary>
        void PnlAgentRebootOptionsResize(object sender, EventArgs e)
        {
            pnlAgentRebootOptions.SuspendLayout();
            foreach (AgentRebootOptionsControl control in GetAgentRebootOptions())
            {
                SetRebootOptionsControlWidth(control);
            }
            pnlAgentRebootOptions.ResumeLayout();
        }

        /// <summary>
        /// Returns true without saving anything if the reboot tab was never opened, because no
        /// controls exist yet.
        /// </summary>
        bool SaveAgentRebootOptions() => SaveTasks(GetAgentRebootOptions(), tpAgentRebootOptions);

        /// <summary>
        /// Panel width minus a fixed 32: a 700-pixel panel gives 668-pixel controls.
        /// </summary>
        void SetRebootOptionsControlWidth(Control control)
        {
            control.Width = pnlAgentRebootOptions.Width - 32;
        }

        #endregion

        /// <summary>
        /// Chains to the private constructor, so InitializeComponent runs before the controller and
        /// lists are set and before the handlers below are attached.
        /// </summary>
        internal PolicyEditor(PolicyController controller) : this()
        {
            _controller = controller;
            _credentialController = CredentialController.Create();

            _windowsPatchTaskControls = new List<PatchTaskControl>();
            _linuxPatchTaskControls = new List<NixPatchTaskControl>();
            _powerTaskControls = new List<PowerStateTaskControl>();
            _assetTaskControls = new List<AssetTaskControl>();

            btnHelp.Click += BtnHelpClick;
            btnNewAssetTask.ItemClick += BtnNewAssetTaskClick;
            btnNewWindowsPatchTask.ItemClick += BtnNewWindowsPatchTaskClick;
            btnNewLinuxPatchTask.ItemClick += BtnNewLinuxPatchTaskClick;
            btnNewPowerTask.ItemClick += BtnNewPowerTaskClick;
            pnlAssetTasks.SizeChanged += PnlAssetTasksSizeChanged;
            pnlPatchTasks.SizeChanged += PnlPatchTasksSizeChanged;
            pnlPowerTasks.SizeChanged += PnlPowerTasksSizeChanged;
            ResizeEnd += PolicyEditorSizeChanged;
        }

        /// <summary>
        /// Builds the designer layout and starts with _escapeToCloseForm set, so any close other
        /// than the Cancel button may prompt about changes.
        /// </summary>
        private PolicyEditor()
        {
            InitializeComponent();

            _escapeToCloseForm = true;
        }

        bool IsPolicySelected => _currentPolicy != null;

        /// <summary>
        /// Right margin passed to SetChildrenWidth, twice the system's vertical scroll bar width. A
        /// 17-pixel scroll bar gives 34 pixels.
        /// </summary>
        private static int TaskRightSpacing => SystemInformation.VerticalScrollBarWidth * 2;

        /// <summary>
        /// SetCanceled runs before anything else, so an OnShownAsync still waiting on its bind sees
        /// Canceled and stops. A managed dispose also ends the service pack group subscription and
        /// disposes the designer components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            SetCanceled();
            if (disposing)
            {
                StopListening();
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs after the form appears. It subscribes to service pack group messages, then binds
        /// the policy that ShowModal stored. If the form was cancelled while the bind was awaited,
        /// it returns before touching the tabs. Otherwise it removes the application control tab
        /// when that section is not permitted, selects the first tab and binds the general settings
        /// help id.
        /// </summary>
        protected override async Task OnShownAsync()
        {
            StateEventAggregator.Subscribe<ServicePackGroupMessage>(this);
            await SetCurrentPolicyAsync(_currentPolicy, CancellationToken.None).ConfigureAwait(true);
            if (Canceled)
                return;
            ToggleApplicationControlLicensing();
            ShowDefaultTab();

            SetHelpId(476);
        }

        /// <summary>
        /// Assigns the tab, toolbar and help button images and registers the form with the help
        /// provider.
        /// </summary>
        protected override void SetResources()
        {
            // controls
            tpGeneralSettings.SetImage(SvgImages.AgentDefault);
            tpAgentRebootOptions.SetImage(SvgImages.SafeReboot);
            tpPatch.SetImage(SvgImages.PatchWindows);
            tpAsset.SetImage(SvgImages.Hardware);
            tpPower.SetImage(SvgImages.PowerGray);
            tpApplicationControl.SetImage(SvgImages.ApplicationControlRedBorder);
            btnHelp.SetImage(SvgImages.Help);

            btnNewAssetTask.SetImage(SvgImages.PlusSquare);
            btnNewWindowsPatchTask.SetImage(SvgImages.Windows);
            btnNewLinuxPatchTask.SetImage(SvgImages.Tux);
            btnNewPowerTask.SetImage(SvgImages.PlusSquare);

            // help
            GetHelpProvider().Register(this, 461);
        }

        /// <summary>
        /// Sizes and places the form from the owner's bounds and location, so the form needs an
        /// owner when it is shown.
        /// </summary>
        protected override void SetWindowSizeAndLocation()
        {
            SetWindowSizeAndLocation(Owner.Bounds, Owner.Location, 95);
        }

        /// <summary>
        /// Only the name is checked: it fails when txtName is empty or only white space, and
        /// returns the empty string as the message on success.
        /// </summary>
        protected override bool ValidForSave(out string errorMessage)
        {
            if (!IsValidName())
            {
                errorMessage = FormResources.ANameMustBeEntered;
                return false;
            }
            errorMessage = string.Empty;
            return true;
        }

        /// <summary>
        /// Dispose calls this, and it is public so a caller can stop message delivery earlier.
        /// </summary>
        public void StopListening()
        {
            StateEventAggregator.Unsubscribe<ServicePackGroupMessage>(this);
        }

        /// <summary>
        /// The policy stored here is what OnShownAsync binds, so it must be set before ShowDialog.
        /// The call returns only when the modal dialog closes.
        /// </summary>
        internal void ShowModal(IWin32Window parent, Policy policy, bool deleteOnCancel)
        {
            _deleteOnCancel = deleteOnCancel;
            _currentPolicy = policy;
            ShowDialog(parent);
        }

        /// <summary>
        /// Writes straight to the policy with no checks; ValidateNewName calls it only after its
        /// own checks pass.
        /// </summary>
        internal void UpdatePolicyName(string proposedName)
        {
            _currentPolicy.Name = proposedName;
        }

        /// <summary>
        /// Clears the escape flag before closing, so FormClosing prompts only if the policy is new
        /// or dirty.
        /// </summary>
        private void BtnCancelClick(object sender, EventArgs e)
        {
            _escapeToCloseForm = false;
            Close();
        }

        private void BtnHelpClick(object sender, EventArgs e)
        {
            HelpController.ShowHelp(_helpContextId);
        }

        /// <summary>
        /// Saves with the SyncPolicyAndSendCheckIn option; everything else matches BtnSaveClick.
        /// </summary>
        private async void BtnSaveAndUpdateClick(object sender, EventArgs e)
        {
            await SaveInternalAsync(PolicyComponentSaveOption.SyncPolicyAndSendCheckIn, e).ConfigureAwait(true);
        }

        /// <summary>
        /// Saves with the SaveAndUpdatePolicy option. FormClosing also reaches this handler through
        /// PerformClick when the user picks Save.
        /// </summary>
        private async void BtnSaveClick(object sender, EventArgs e)
        {
            await SaveInternalAsync(PolicyComponentSaveOption.SaveAndUpdatePolicy, e).ConfigureAwait(true);
        }

        /// <summary>
        /// Null parts and parts whose Uid PolicyController.IsDefaultPart accepts are not cached, so
        /// SaveInternalAsync never passes them to AddPart.
        /// </summary>
        private void Cache(PolicyPart part)
        {
            if (part == null || PolicyController.IsDefaultPart(part.Uid))
            {
                return;
            }

            _loadedDetails[part.Uid] = part;
        }

        /// <summary>
        /// Counts up from 1 until the name is unused for this task type. Guid.Empty is passed as
        /// the task id because no task exists yet. Example: with presentation "Patch" and tasks
        /// "Patch 1" and "Patch 2" present, it tries "Patch 1", then "Patch 2", and returns "Patch
        /// 3". The number is formatted with the current culture.
        /// </summary>
        private string CreateNewTaskLoop(PolicyTaskType taskType, string taskTypePresentation)
        {
            var count = 1;
            string result;
            do
            {
                result = string.Format(CultureInfo.CurrentCulture, "{0} {1}", taskTypePresentation, count);
                count++;
            } while (_currentPolicy.IsExistingTaskName(result, taskType, Guid.Empty));

            return result;
        }

        /// <summary>
        /// Fills a control from an existing task in a fixed order: name and id, images, the
        /// populate callback, adding it to its panel, then event handlers. Handlers are therefore
        /// attached only to a control that is already populated and placed.
        /// </summary>
        private static void CreateTaskControl<TPolicyTask, TTaskControl>(TPolicyTask task, TTaskControl taskControl, Action<TTaskControl> addTaskControl, Action<TTaskControl> bindEventHandlers, Action<TTaskControl, TPolicyTask> populateTasks)
            where TPolicyTask : PolicyTask
            where TTaskControl : TaskControl
        {
            taskControl.TaskName = task.Name;
            taskControl.TaskId = task.Id;
            taskControl.LoadImages();

            populateTasks(taskControl, task);

            addTaskControl(taskControl);
            bindEventHandlers(taskControl);
        }

        /// <summary>
        /// Same order as CreateTaskControl, but population is awaited, so a control joins its panel
        /// only after its parts have loaded.
        /// </summary>
        private static async Task CreateTaskControlAsync<TTask, TTaskControl>(TTask task, TTaskControl taskControl, Action<TTaskControl> addTaskControl, Action<TTaskControl> bindEventHandlers, Func<TTaskControl, TTask, Task> populateTasks)
            where TTask : PolicyTask
            where TTaskControl : TaskControl
        {
            taskControl.TaskName = task.Name;
            taskControl.TaskId = task.Id;
            taskControl.LoadImages();

            await populateTasks(taskControl, task).ConfigureAwait(true);

            addTaskControl(taskControl);
            bindEventHandlers(taskControl);
        }

        /// <summary>
        /// Creates one control for each task of type TTask in the policy, ordered by name with
        /// LogicalStringComparer.Default, with the parent's layout suspended for the whole run.
        /// </summary>
        private void CreateTaskControls<TTask>(Control tasksParent, Action<TTask> taskControlCreator)
            where TTask : PolicyTask
        {
            tasksParent.SuspendLayout();
            foreach (TTask task in _currentPolicy.Tasks.OfType<TTask>().OrderBy(t => t.Name, LogicalStringComparer.Default))
            {
                taskControlCreator(task);
            }
            tasksParent.ResumeLayout();
        }

        /// <summary>
        /// Each creator is awaited before the next starts, so controls are added in the sorted
        /// order rather than in the order their loads finish.
        /// </summary>
        private async Task CreateTaskControlsAsync<TTask>(Control tasksParent, Func<TTask, Task> taskControlCreator) 
            where TTask : PolicyTask
        {
            tasksParent.SuspendLayout();
            foreach (TTask task in _currentPolicy.Tasks.OfType<TTask>().OrderBy(t => t.Name, LogicalStringComparer.Default))
            {
                await taskControlCreator(task).ConfigureAwait(true);
            }
            tasksParent.ResumeLayout();
        }

        /// <summary>
        /// Checks in this order: ignore flag, no policy, new policy, dirty policy, then the escape
        /// rule. Example: closing an existing clean policy with Escape passes the first four checks
        /// and returns true, because the argument is true and _escapeToCloseForm starts true.
        /// Closing it with the Cancel button returns false.
        /// </summary>
        private bool HasPendingChanges(bool assumeCancelImpliesChanges)
        {
            if (_ignorePendingChanges)
            {
                return false;
            }

            if (_currentPolicy == null)
                return false;

            if (_currentPolicy.IsNew)
            {
                return true;
            }

            if (_currentPolicy.IsDirty)
            {
                return true;
            }

            return assumeCancelImpliesChanges && _escapeToCloseForm;
        }

        /// <summary>
        /// Checks the text box, not the policy; ValidForSave uses it.
        /// </summary>
        private bool IsValidName() => !string.IsNullOrWhiteSpace(txtName.Text);

        /// <summary>
        /// Rejects names that are empty or white space, and names that IsExistingTaskName finds for
        /// the same task type given this task's own id.
        /// </summary>
        private static bool IsValidName(PolicyTaskType taskType, string proposedName, Policy currentPolicy, Guid taskId)
        {
            return !string.IsNullOrWhiteSpace(proposedName) && !currentPolicy.IsExistingTaskName(proposedName, taskType, taskId);
        }

        /// <summary>
        /// The flag is set only after the controls are built, so if creation throws, the next
        /// selection of the tab tries again.
        /// </summary>
        private void LoadInitialAgentRebootOptionsView()
        {
            using (new WaitCursor())
            {
                CreateAgentRebootOptionsControls();

                _initialAgentRebootOptionsViewLoaded = true;
            }
        }

        /// <summary>
        /// Builds the asset controls under a wait cursor, enables the new-task toolbar and marks
        /// the tab as loaded.
        /// </summary>
        private void LoadInitialAssetView()
        {
            using (new WaitCursor())
            {
                CreateAssetTaskControls();
                UpdateNewAssetTaskItemState();
                _initialAssetViewLoaded = true;
            }
        }

        /// <summary>
        /// Windows and Linux patch tasks share pnlPatchTasks. Windows controls are created first
        /// and Linux ones after, each group sorted by name, and both groups go together to the
        /// initial collapse.
        /// </summary>
        private async Task LoadInitialPatchViewAsync()
        {
            using (new WaitCursor())
            {
                pnlPatchTasks.SuspendLayout();
                await CreateTaskControlsAsync<PatchTask>(pnlPatchTasks, CreateWindowsPatchTaskControlAsync).ConfigureAwait(true);
                await CreateTaskControlsAsync<LinuxPatchTask>(pnlPatchTasks, CreateLinuxPatchTaskControlAsync).ConfigureAwait(true);
                PolicyPresenter.CollapseTasksOnInitialLoad(GetWindowsPatchTasks().AsEnumerable<TaskControl>().Concat(GetLinuxPatchTasks()).ToArray());
                pnlPatchTasks.ResumeLayout();
                UpdateNewPatchTaskItemState();
                _initialPatchViewLoaded = true;
            }
        }

        /// <summary>
        /// Builds the power controls under a wait cursor, enables the new-task toolbar and marks
        /// the tab as loaded.
        /// </summary>
        private void LoadInitialPowerView()
        {
            using (new WaitCursor())
            {
                CreatePowerTaskControls();
                UpdateNewPowerTaskItemState();
                _initialPowerViewLoaded = true;
            }
        }

        /// <summary>
        /// Attached only after the first tab is selected. Each branch lazy-loads its tab once, then
        /// binds that tab's help id. The general settings and application control tabs only change
        /// the help id, because they were bound when the form was shown.
        /// </summary>
        private async void NavTopLevelSelectedPageChanged(object sender, EventArgs e)
        {
            if (navTopLevel.SelectedTabPage == tpAsset)
            {
                if (!_initialAssetViewLoaded)
                {
                    LoadInitialAssetView();
                }
                SetHelpId(477);
            }
            else if (navTopLevel.SelectedTabPage == tpGeneralSettings)
            {
                SetHelpId(476);
            }
            else if (navTopLevel.SelectedTabPage == tpPatch)
            {
                if (!_initialPatchViewLoaded)
                {
                    await LoadInitialPatchViewAsync().ConfigureAwait(true);   
                }
                SetHelpId(465);
            }
            else if (navTopLevel.SelectedTabPage == tpPower)
            {
                if (!_initialPowerViewLoaded)
                {
                    LoadInitialPowerView();
                }
                SetHelpId(473);
            }
            else if (navTopLevel.SelectedTabPage == tpAgentRebootOptions)
            {
                if (!_initialAgentRebootOptionsViewLoaded)
                {
                    LoadInitialAgentRebootOptionsView();
                }
                SetHelpId(464);
            }
            else if (navTopLevel.SelectedTabPage == tpApplicationControl)
            {
                SetHelpId(655);
            }
        }

        /// <summary>
        /// Refits every asset task control to the panel's width, less TaskRightSpacing.
        /// </summary>
        private void PnlAssetTasksSizeChanged(object sender, EventArgs e)
        {
            pnlAssetTasks.SetChildrenWidth(TaskRightSpacing);
        }

        /// <summary>
        /// Refits every patch task control, Windows and Linux, to the panel's width.
        /// </summary>
        private void PnlPatchTasksSizeChanged(object sender, EventArgs e)
        {
            pnlPatchTasks.SetChildrenWidth(TaskRightSpacing);
        }

        /// <summary>
        /// Refits every power task control to the panel's width.
        /// </summary>
        private void PnlPowerTasksSizeChanged(object sender, EventArgs e)
        {
            pnlPowerTasks.SetChildrenWidth(TaskRightSpacing);
        }

        /// <summary>
        /// Prompts only when HasPendingChanges(true) reports changes, so a clean policy closed with
        /// the Cancel button closes without asking. The escape flag is set back to true before
        /// prompting.
        /// </summary>
        private void PolicyEditorFormClosing(object sender, FormClosingEventArgs e)
        {
            if (HasPendingChanges(true))
            {
                _escapeToCloseForm = true;
                var action = UserPrompt.PromptToAbortCancel(this, FormResources.Policy);

                switch (action)
                {
                    // Runs the save button's handler. This branch does not cancel the close.
                    case CancelSaveAction.Save:

                        btnSave.PerformClick();
                        break;

                    // Keeps the form open with every edit intact.
                    case CancelSaveAction.Cancel:
                        e.Cancel = true;

                        break;

                    // Drops the edits. Unless the policy is to be deleted on cancel, the original
                    // name is restored, and the pending state is checked again without the escape
                    // rule. If nothing is pending, the ignore flag is set.
                    case CancelSaveAction.Abort:
                        if (_deleteOnCancel == false)
                        {
                            UndoPolicyRenameIfNecessary();
                            _ignorePendingChanges = !HasPendingChanges(false);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Attached to ResizeEnd, so the three task panels refit their children once, after the
        /// user finishes resizing.
        /// </summary>
        private void PolicyEditorSizeChanged(object sender, EventArgs e)
        {
            pnlAssetTasks.SetChildrenWidth(TaskRightSpacing);
            pnlPatchTasks.SetChildrenWidth(TaskRightSpacing);
            pnlPowerTasks.SetChildrenWidth(TaskRightSpacing);
        }

        /// <summary>
        /// One TaskDeleted handler serves every task kind, so the control is removed from all three
        /// panels. A panel that does not hold it is left unchanged.
        /// </summary>
        private void RemoveTaskControl(Control taskControl)
        {
            pnlPatchTasks.Controls.Remove(taskControl);
            pnlAssetTasks.Controls.Remove(taskControl);
            pnlPowerTasks.Controls.Remove(taskControl);
        }

        /// <summary>
        /// Order matters. Patch deployment checks run first, then application control settings are
        /// written to the policy, then general settings are saved. Credentials are saved only if
        /// that succeeds, and the task controls are saved last. A false result stops the save, but
        /// anything written before that point stays on the policy.
        /// </summary>
        private async Task<bool> SaveAllPendingChangesAsync()
        {
            if (!VerifyValidState())
            {
                return false;
            }

            editACSettings.SaveAcSettings(_currentPolicy);

            if (_settings.Save())
            {
                await SaveAgentCredentialsAsync(_settings).ConfigureAwait(true);
            }
            else
            {
                return false;
            }

            // The return value of the whole method is this result. Telemetry below is published
            // either way.
            var wasSaved = SaveTasks();

            // Reports whether the policy's UseDelegatePolicyUri is set, as a yes/no value.
            var properties = new Dictionary<string, string>
            {
                { "enabled", _currentPolicy.UseDelegatePolicyUri.ToYesNo() }
            };
            StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.Ui, "policy.cloud", properties));

            return wasSaved;
        }

        /// <summary>
        /// Save sequence: validate the name, save all pending changes, register the cached parts,
        /// then save the data model and notify through UpdateAgentsAsync. A failure in either of
        /// the first two steps returns with the form still open.
        /// </summary>
        private async Task SaveInternalAsync(PolicyComponentSaveOption saveOption, EventArgs e)
        {
            var validateNewName = ValidateNewName();
            if (validateNewName != Operation.Valid)
            {
                return;
            }

            if (!await SaveAllPendingChangesAsync().ConfigureAwait(true))
            {
                return;
            }

            // Parts reach the controller only after every editor has saved, so a failed validation
            // leaves the controller untouched by this save.
            foreach (PolicyPart part in _loadedDetails.Values)
            {
                _controller.AddPart(part);
            }

            // The data model save runs through MultiUserPresenter.TrySaveNoPromptAsync. A false
            // result is reported as a stale version.
            var wasSaveSuccess = await MultiUserPresenter.TrySaveNoPromptAsync(() => UpdateAgentsAsync(saveOption)).ConfigureAwait(true);
            if (!wasSaveSuccess)
            {
                // The user is told the policy version is stale, and the form closes with both
                // flags set so FormClosing does not prompt again.
                UserPrompt.StaleVersionNotification(this, FormResources.AgentPolicy, _currentPolicy.Name);
                _ignorePendingChanges = true;
                _escapeToCloseForm = false;
                Close();
                return;
            }

            // After a successful save, later closes skip the prompt.
            _ignorePendingChanges = true;
            // Called from an existing close, the form is already closing and is not closed a
            // second time.
            if (e is FormClosingEventArgs)
            {
                return;
            }

            _escapeToCloseForm = false;
            Close();
        }

        /// <summary>
        /// The &amp;&amp; chain stops at the first group that fails: patch, then asset, then power,
        /// then reboot options. Groups whose tab was never opened have no controls and return true.
        /// </summary>
        private bool SaveTasks()
        {
            return SavePatchTasks() && SaveAssetTasks() && SavePowerTasks() && SaveAgentRebootOptions();
        }

        /// <summary>
        /// Saves each task of a group. A task whose schedule fails validation has already shown its
        /// message; its tab is selected and the task expanded, and the later tasks are not saved.
        /// </summary>
        private bool SaveTasks<TTaskControl>(IEnumerable<TTaskControl> taskControls, XtraTabPage tabPage)
            where TTaskControl : TaskControl
        {
            foreach (TTaskControl taskControl in taskControls)
            {
                try
                {
                    taskControl.Save();
                }
                catch (ControlValidationException)
                {
                    // The control has already reported its problem. Its tab is selected, and the
                    // control is expanded and scrolled into view; if its parent is not a
                    // ScrollableControl, the tab page does the scrolling.
                    navTopLevel.SelectedTabPage = tabPage;
                    ShowTask(taskControl.Parent as ScrollableControl ?? tabPage, taskControl);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Records the original name before any edit, shows it in the name box, then binds the
        /// application control settings and the general settings in that order.
        /// </summary>
        private async Task SetCurrentPolicyAsync(Policy policy, CancellationToken cancellationToken)
        {
            _currentPolicy = policy;
            _originalPolicyName = _currentPolicy.Name;

            txtName.Text = _currentPolicy.Name;

            await editACSettings.SetPolicyAsync(_currentPolicy).ConfigureAwait(true);
            await BindGeneralAsync(cancellationToken).ConfigureAwait(true);
        }

        /// <summary>
        /// Keeps the id for the help button and binds it to the help provider for this form.
        /// </summary>
        private void SetHelpId(int id)
        {
            _helpContextId = id;
            GetHelpProvider().Bind(this, _helpContextId);
        }

        /// <summary>
        /// The handler is attached after the first tab is selected, so this initial selection does
        /// not run it.
        /// </summary>
        private void ShowDefaultTab()
        {
            navTopLevel.SelectedTabPageIndex = 0;
            navTopLevel.SelectedPageChanged += NavTopLevelSelectedPageChanged;
        }

        /// <summary>
        /// Loads images before expanding, then scrolls the parent so the control is visible.
        /// </summary>
        private static void ShowTask(ScrollableControl parent, TaskControl controlToView)
        {
            controlToView.LoadImages();
            controlToView.PerformExpand();
            parent.ScrollControlIntoView(controlToView);
        }

        /// <summary>
        /// Handles deletion for all task kinds. The task is found by the control's id, then the
        /// controller removes it from the policy along with its related parts, the control leaves
        /// its panel, and the toolbar states are refreshed.
        /// </summary>
        private void TaskDeleted(object sender, EventArgs e)
        {
            TaskControl taskControl = (TaskControl)sender;
            Guid taskId = taskControl.TaskId;
            PolicyTask task = _currentPolicy.GetTask(taskId);
            _controller.RemoveTaskAndRelatedParts(_currentPolicy, task);
            RemoveTaskControl(taskControl);
            UpdateNewMenuItemState();
        }

        /// <summary>
        /// Static and shared by all task kinds. A valid name is written to both the control and the
        /// policy task. An invalid name shows an error and leaves both names as they were.
        /// </summary>
        private static void TaskRenamed(IWin32Window owner, TaskControl taskControl, PolicyTaskType taskType, string proposedName, Policy currentPolicy)
        {
            if (IsValidName(taskType, proposedName, currentPolicy, taskControl.TaskId))
            {
                var task = currentPolicy.GetTask(taskControl.TaskId);
                taskControl.TaskName = proposedName;
                task.Name = proposedName;
            }
            else
            {
                STMessageBox.ShowError(owner, FormResources.ErrorPolicyTaskName, FormResources.SaveFailed);
            }
        }

        /// <summary>
        /// Removing the page means it cannot be selected, so NavTopLevelSelectedPageChanged never
        /// reaches its application control branch.
        /// </summary>
        private void ToggleApplicationControlLicensing()
        {
            if (!PermittedViews.IsAppControlSectionVisible)
                navTopLevel.RemovePage(tpApplicationControl);
        }

        /// <summary>
        /// Does nothing when no original name was recorded or the names match by ordinal
        /// comparison. A new policy gets its name assigned directly; an existing one goes through
        /// Rename.
        /// </summary>
        private void UndoPolicyRenameIfNecessary()
        {
            if (string.IsNullOrEmpty(_originalPolicyName))
            {
                return;
            }
            if (!_originalPolicyName.Equals(_currentPolicy.Name, StringComparison.Ordinal))
            {
                if (_currentPolicy.IsNew)
                {
                    _currentPolicy.Name = _originalPolicyName;
                }
                else
                {
                    _currentPolicy.Rename(_originalPolicyName);
                }
            }
        }

        /// <summary>
        /// Runs inside TrySaveNoPromptAsync. The refresh is published and the change is reported
        /// with the chosen save option only after the data model save completes.
        /// </summary>
        private async Task UpdateAgentsAsync(PolicyComponentSaveOption saveOption)
        {
            await _controller.SavePolicyDataModelAsync().ConfigureAwait(true);
            PolicyPresenter.PublishPolicyRefresh();
            PolicyChangePresenter.Notify(new[] { _currentPolicy }, saveOption);
        }

        /// <summary>
        /// Refreshes all three new-task toolbars; after a deletion the policy is still set, so each
        /// stays enabled.
        /// </summary>
        private void UpdateNewMenuItemState()
        {
            UpdateNewPatchTaskItemState();
            UpdateNewAssetTaskItemState();
            UpdateNewPowerTaskItemState();
        }

        /// <summary>
        /// The name is trimmed before checks and before it is stored, so "  Servers " is saved as
        /// "Servers". An empty name and a name that IsValidPolicyName rejects for this policy's Uid
        /// each show an error and return Invalid. A DuplicatePolicyNameException shows the same
        /// error as a rejected name.
        /// </summary>
        private Operation ValidateNewName()
        {
            var proposedName = txtName.Text.Trim();
            try
            {
                if (string.IsNullOrEmpty(proposedName))
                {
                    STMessageBox.ShowError(this, FormResources.EnterPolicyName, FormResources.AgentPolicyEditor);
                    return Operation.Invalid;
                }

                if (!_controller.IsValidPolicyName(proposedName, _currentPolicy.Uid))
                {
                    STMessageBox.ShowError(this, FormResources.ErrorPolicyTaskName, FormResources.SaveFailed);
                    return Operation.Invalid;
                }

                _currentPolicy.Name = proposedName;
                UpdatePolicyName(_currentPolicy.Name);
            }
            catch (DuplicatePolicyNameException)
            {
                STMessageBox.ShowError(this, FormResources.ErrorPolicyTaskName, FormResources.SaveFailed);
            }

            return Operation.Valid;
        }

        /// <summary>
        /// Checks only Windows patch controls that have been built and have deployment enabled. For
        /// each one, the deployment template, the approved patches and the approved service packs
        /// are checked in that order. The first failure shows its message and returns false.
        /// </summary>
        private bool VerifyValidState()
        {
            foreach (PatchTaskControl patchTaskControl in pnlPatchTasks.Controls.OfType<PatchTaskControl>())
            {
                if (!patchTaskControl.IsDeploymentEnabled)
                {
                    continue;
                }
                if (!patchTaskControl.IsDeployTempateValid)
                {
                    STMessageBox.ShowError(this, FormResources.InvalidDeploymentTemplateTask, FormResources.InvalidDeploymentTemplateTaskCaption);
                    return false;
                }
                if (!patchTaskControl.IsApprovedPatchesValid)
                {
                    STMessageBox.ShowError(this, FormResources.InvalidPatchGroupTask, FormResources.InvalidPatchGroupTaskCaption);
                    return false;
                }
                if (!patchTaskControl.IsApprovedServicePacksValid)
                {
                    STMessageBox.ShowError(this, FormResources.InvalidServicePackGroupTask, FormResources.InvalidServicePackGroupTaskCaption);
                    return false;
                }
            }

            return true;
        }


        #region Designer Generated Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(PolicyEditor));
            btnSaveAndUpdate = new MELRERO.UI.UserControls.STSimpleButton();
            pnlBackground = new STLayoutControl();
            btnSave = new MELRERO.UI.UserControls.STSimpleButton();
            btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            btnHelp = new MELRERO.UI.UserControls.STHelpButton();
            navTopLevel = new MELRERO.UI.UserControls.STTabControl();
            tpGeneralSettings = new XtraTabPage();
            _settings = new EditAgentSettings();
            tpAgentRebootOptions = new XtraTabPage();
            RebootRoot = new STLayoutControl();
            txtRebootContext = new STLabel();
            pnlAgentRebootOptions = new STStackPanel();
            RebootRootGroup = new STLayoutControlGroup();
            lcPnlAgentRebootOptions = new DevExpress.XtraLayout.LayoutControlItem();
            lcTxtRebootContext = new DevExpress.XtraLayout.LayoutControlItem();
            tpPatch = new XtraTabPage();
            pnlPatchTasks = new MELRERO.UI.UserControls.STStackPanel();
            tsPatchTasks = new DevExpress.XtraBars.StandaloneBarDockControl();
            bm = new MELRERO.UI.UserControls.STBarManager(components);
            bar1 = new Bar();
            btnNewWindowsPatchTask = new DevExpress.XtraBars.BarButtonItem();
            btnNewLinuxPatchTask = new DevExpress.XtraBars.BarButtonItem();
            bar2 = new Bar();
            btnNewAssetTask = new BarButtonItem();
            tsAssetTasks = new DevExpress.XtraBars.StandaloneBarDockControl();
            bar4 = new Bar();
            btnNewPowerTask = new BarButtonItem();
            tsPowerTasks = new DevExpress.XtraBars.StandaloneBarDockControl();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            tpApplicationControl = new XtraTabPage();
            editACSettings = new MELRERO.Protect.Forms.AgentPolicy.ApplicationControl.EditACSettings();
            tpAsset = new XtraTabPage();
            pnlAssetTasks = new MELRERO.UI.UserControls.STStackPanel();
            tpPower = new XtraTabPage();
            pnlPowerTasks = new MELRERO.UI.UserControls.STStackPanel();
            txtName = new MELRERO.UI.UserControls.STTextBox();
            Root = new STLayoutControlGroup();
            lcTxtName = new DevExpress.XtraLayout.LayoutControlItem();
            lcBtnHelp = new DevExpress.XtraLayout.LayoutControlItem();
            lcNavPolicy = new DevExpress.XtraLayout.LayoutControlItem();
            lcBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
            lcBtnSaveAndUpdate = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            lcBtnSave = new DevExpress.XtraLayout.LayoutControlItem();
            ttc = new DevExpress.Utils.DefaultToolTipController(components);
            ((ISupportInitialize)pnlBackground).BeginInit();
            pnlBackground.SuspendLayout();
            ((ISupportInitialize)navTopLevel).BeginInit();
            navTopLevel.SuspendLayout();
            tpGeneralSettings.SuspendLayout();
            tpAgentRebootOptions.SuspendLayout();
            ((ISupportInitialize)RebootRoot).BeginInit();
            RebootRoot.SuspendLayout();
            ((ISupportInitialize)RebootRootGroup).BeginInit();
            ((ISupportInitialize)lcPnlAgentRebootOptions).BeginInit();
            ((ISupportInitialize)lcTxtRebootContext).BeginInit();
            tpPatch.SuspendLayout();
            ((ISupportInitialize)bm).BeginInit();
            tpApplicationControl.SuspendLayout();
            tpAsset.SuspendLayout();
            tpPower.SuspendLayout();
            ((ISupportInitialize)txtName.Properties).BeginInit();
            ((ISupportInitialize)Root).BeginInit();
            ((ISupportInitialize)lcTxtName).BeginInit();
            ((ISupportInitialize)lcBtnHelp).BeginInit();
            ((ISupportInitialize)lcNavPolicy).BeginInit();
            ((ISupportInitialize)lcBtnCancel).BeginInit();
            ((ISupportInitialize)lcBtnSaveAndUpdate).BeginInit();
            ((ISupportInitialize)emptySpaceItem2).BeginInit();
            ((ISupportInitialize)emptySpaceItem1).BeginInit();
            ((ISupportInitialize)lcBtnSave).BeginInit();
            SuspendLayout();
            // 
            // btnSaveAndUpdate
            // 
            btnSaveAndUpdate.AutoWidthInLayoutControl = true;
            resources.ApplyResources(btnSaveAndUpdate, "btnSaveAndUpdate");
            btnSaveAndUpdate.Name = "btnSaveAndUpdate";
            btnSaveAndUpdate.StyleController = pnlBackground;
            btnSaveAndUpdate.ToolTipController = ttc.DefaultController;
            btnSaveAndUpdate.Click += BtnSaveAndUpdateClick;
            // 
            // pnlBackground
            // 
            pnlBackground.AllowCustomization = false;
            pnlBackground.Controls.Add(btnSave);
            pnlBackground.Controls.Add(btnSaveAndUpdate);
            pnlBackground.Controls.Add(btnCancel);
            pnlBackground.Controls.Add(btnHelp);
            pnlBackground.Controls.Add(navTopLevel);
            pnlBackground.Controls.Add(txtName);
            resources.ApplyResources(pnlBackground, "pnlBackground");
            pnlBackground.Name = "pnlBackground";
            pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1392, 212, 250, 350);
            pnlBackground.Root = Root;
            // 
            // btnSave
            // 
            btnSave.AutoWidthInLayoutControl = true;
            resources.ApplyResources(btnSave, "btnSave");
            btnSave.Name = "btnSave";
            btnSave.StyleController = pnlBackground;
            btnSave.Click += BtnSaveClick;
            // 
            // btnCancel
            // 
            btnCancel.AutoWidthInLayoutControl = true;
            btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Name = "btnCancel";
            btnCancel.StyleController = pnlBackground;
            btnCancel.Click += BtnCancelClick;
            // 
            // btnHelp
            // 
            btnHelp.AllowFocus = false;
            resources.ApplyResources(btnHelp, "btnHelp");
            btnHelp.Name = "btnHelp";
            btnHelp.StyleController = pnlBackground;
            btnHelp.Click += BtnHelpClick;
            // 
            // navTopLevel
            // 
            resources.ApplyResources(navTopLevel, "navTopLevel");
            navTopLevel.Name = "navTopLevel";
            navTopLevel.SelectedTabPage = tpGeneralSettings;
            navTopLevel.TabPages.AddRange(new[] { tpGeneralSettings, tpAgentRebootOptions, tpPatch, tpApplicationControl, tpAsset, tpPower });
            // 
            // tpGeneralSettings
            // 
            tpGeneralSettings.Controls.Add(_settings);
            tpGeneralSettings.Name = "tpGeneralSettings";
            resources.ApplyResources(tpGeneralSettings, "tpGeneralSettings");
            ttc.SetAllowHtmlText(_settings, (DevExpress.Utils.DefaultBoolean)resources.GetObject("_settings.AllowHtmlText"));
            resources.ApplyResources(_settings, "_settings");
            _settings.Name = "_settings";
            // 
            // tpAgentRebootOptions
            // 
            tpAgentRebootOptions.Controls.Add(RebootRoot);
            tpAgentRebootOptions.Name = "tpAgentRebootOptions";
            resources.ApplyResources(tpAgentRebootOptions, "tpAgentRebootOptions");
            // 
            // RebootRoot
            // 
            RebootRoot.AllowCustomization = false;
            RebootRoot.Controls.Add(txtRebootContext);
            RebootRoot.Controls.Add(pnlAgentRebootOptions);
            resources.ApplyResources(RebootRoot, "RebootRoot");
            RebootRoot.Name = "RebootRoot";
            RebootRoot.Root = RebootRootGroup;
            // 
            // txtRebootContext
            // 
            resources.ApplyResources(txtRebootContext, "txtRebootContext");
            txtRebootContext.Name = "txtRebootContext";
            txtRebootContext.StyleController = RebootRoot;
            // 
            // pnlAgentRebootOptions
            // 
            ttc.SetAllowHtmlText(pnlAgentRebootOptions, (DevExpress.Utils.DefaultBoolean)resources.GetObject("pnlAgentRebootOptions.AllowHtmlText"));
            resources.ApplyResources(pnlAgentRebootOptions, "pnlAgentRebootOptions");
            pnlAgentRebootOptions.Name = "pnlAgentRebootOptions";
            pnlAgentRebootOptions.Resize += PnlAgentRebootOptionsResize;
            // 
            // RebootRootGroup
            // 
            resources.ApplyResources(RebootRootGroup, "RebootRootGroup");
            RebootRootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            RebootRootGroup.GroupBordersVisible = false;
            RebootRootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { lcPnlAgentRebootOptions, lcTxtRebootContext });
            RebootRootGroup.Name = "RebootRootGroup";
            RebootRootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            RebootRootGroup.Size = new Size(697, 557);
            RebootRootGroup.TextVisible = false;
            // 
            // lcPnlAgentRebootOptions
            // 
            lcPnlAgentRebootOptions.Control = pnlAgentRebootOptions;
            lcPnlAgentRebootOptions.Location = new Point(0, 69);
            lcPnlAgentRebootOptions.Name = "lcPnlAgentRebootOptions";
            lcPnlAgentRebootOptions.Size = new Size(697, 488);
            lcPnlAgentRebootOptions.TextSize = new Size(0, 0);
            lcPnlAgentRebootOptions.TextVisible = false;
            // 
            // lcTxtRebootContext
            // 
            lcTxtRebootContext.Control = txtRebootContext;
            lcTxtRebootContext.Location = new Point(0, 0);
            lcTxtRebootContext.Name = "lcTxtRebootContext";
            lcTxtRebootContext.Size = new Size(697, 69);
            lcTxtRebootContext.TextSize = new Size(0, 0);
            lcTxtRebootContext.TextVisible = false;
            // 
            // tpPatch
            // 
            tpPatch.Controls.Add(pnlPatchTasks);
            tpPatch.Controls.Add(tsPatchTasks);
            tpPatch.Name = "tpPatch";
            resources.ApplyResources(tpPatch, "tpPatch");
            // 
            // pnlPatchTasks
            // 
            ttc.SetAllowHtmlText(pnlPatchTasks, (DevExpress.Utils.DefaultBoolean)resources.GetObject("pnlPatchTasks.AllowHtmlText"));
            resources.ApplyResources(pnlPatchTasks, "pnlPatchTasks");
            pnlPatchTasks.Name = "pnlPatchTasks";
            // 
            // tsPatchTasks
            // 
            resources.ApplyResources(tsPatchTasks, "tsPatchTasks");
            tsPatchTasks.CausesValidation = false;
            tsPatchTasks.Manager = bm;
            tsPatchTasks.Name = "tsPatchTasks";
            // 
            // bm
            // 
            bm.Bars.AddRange(new Bar[] { bar1, bar2, bar4 });
            bm.DockControls.Add(barDockControlTop);
            bm.DockControls.Add(barDockControlBottom);
            bm.DockControls.Add(barDockControlLeft);
            bm.DockControls.Add(barDockControlRight);
            bm.DockControls.Add(tsPatchTasks);
            bm.DockControls.Add(tsAssetTasks);
            bm.DockControls.Add(tsPowerTasks);
            bm.Form = this;
            bm.Items.AddRange(new BarItem[] { btnNewWindowsPatchTask, btnNewAssetTask, btnNewPowerTask, btnNewLinuxPatchTask });
            bm.MaxItemId = 6;
            // 
            // bar1
            // 
            bar1.BarName = "Tools";
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = BarDockStyle.Standalone;
            bar1.FloatLocation = new Point(496, 222);
            bar1.LinksPersistInfo.AddRange(new[] { new DevExpress.XtraBars.LinkPersistInfo(btnNewWindowsPatchTask), new LinkPersistInfo(btnNewLinuxPatchTask) });
            bar1.OptionsBar.AllowQuickCustomization = false;
            bar1.OptionsBar.DisableClose = true;
            bar1.OptionsBar.DisableCustomization = true;
            bar1.OptionsBar.DrawDragBorder = false;
            bar1.OptionsBar.UseWholeRow = true;
            bar1.StandaloneBarDockControl = tsPatchTasks;
            resources.ApplyResources(bar1, "bar1");
            // 
            // btnNewWindowsPatchTask
            // 
            resources.ApplyResources(btnNewWindowsPatchTask, "btnNewWindowsPatchTask");
            btnNewWindowsPatchTask.Id = 0;
            btnNewWindowsPatchTask.Name = "btnNewWindowsPatchTask";
            // 
            // btnNewLinuxPatchTask
            // 
            resources.ApplyResources(btnNewLinuxPatchTask, "btnNewLinuxPatchTask");
            btnNewLinuxPatchTask.Id = 5;
            btnNewLinuxPatchTask.Name = "btnNewLinuxPatchTask";
            // 
            // bar2
            // 
            bar2.BarName = "Custom 3";
            bar2.DockCol = 0;
            bar2.DockRow = 0;
            bar2.DockStyle = BarDockStyle.Standalone;
            bar2.FloatLocation = new Point(482, 198);
            bar2.LinksPersistInfo.AddRange(new[] { new LinkPersistInfo(btnNewAssetTask) });
            bar2.OptionsBar.AllowQuickCustomization = false;
            bar2.OptionsBar.DisableClose = true;
            bar2.OptionsBar.DisableCustomization = true;
            bar2.OptionsBar.DrawDragBorder = false;
            bar2.OptionsBar.UseWholeRow = true;
            bar2.StandaloneBarDockControl = tsAssetTasks;
            resources.ApplyResources(bar2, "bar2");
            // 
            // btnNewAssetTask
            // 
            resources.ApplyResources(btnNewAssetTask, "btnNewAssetTask");
            btnNewAssetTask.Id = 1;
            btnNewAssetTask.Name = "btnNewAssetTask";
            // 
            // tsAssetTasks
            // 
            resources.ApplyResources(tsAssetTasks, "tsAssetTasks");
            tsAssetTasks.CausesValidation = false;
            tsAssetTasks.Manager = bm;
            tsAssetTasks.Name = "tsAssetTasks";
            // 
            // bar4
            // 
            bar4.BarName = "Custom 5";
            bar4.DockCol = 0;
            bar4.DockRow = 0;
            bar4.DockStyle = BarDockStyle.Standalone;
            bar4.FloatLocation = new Point(612, 260);
            bar4.LinksPersistInfo.AddRange(new[] { new LinkPersistInfo(btnNewPowerTask) });
            bar4.OptionsBar.AllowQuickCustomization = false;
            bar4.OptionsBar.DisableClose = true;
            bar4.OptionsBar.DisableCustomization = true;
            bar4.OptionsBar.DrawDragBorder = false;
            bar4.OptionsBar.UseWholeRow = true;
            bar4.StandaloneBarDockControl = tsPowerTasks;
            resources.ApplyResources(bar4, "bar4");
            // 
            // btnNewPowerTask
            // 
            resources.ApplyResources(btnNewPowerTask, "btnNewPowerTask");
            btnNewPowerTask.Id = 4;
            btnNewPowerTask.Name = "btnNewPowerTask";
            // 
            // tsPowerTasks
            // 
            resources.ApplyResources(tsPowerTasks, "tsPowerTasks");
            tsPowerTasks.CausesValidation = false;
            tsPowerTasks.Manager = bm;
            tsPowerTasks.Name = "tsPowerTasks";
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
            // tpApplicationControl
            // 
            tpApplicationControl.Controls.Add(editACSettings);
            tpApplicationControl.Name = "tpApplicationControl";
            resources.ApplyResources(tpApplicationControl, "tpApplicationControl");
            ttc.SetAllowHtmlText(editACSettings, (DevExpress.Utils.DefaultBoolean)resources.GetObject("editACSettings.AllowHtmlText"));
            resources.ApplyResources(editACSettings, "editACSettings");
            editACSettings.Name = "editACSettings";
            // 
            // tpAsset
            // 
            tpAsset.Controls.Add(pnlAssetTasks);
            tpAsset.Controls.Add(tsAssetTasks);
            tpAsset.Name = "tpAsset";
            resources.ApplyResources(tpAsset, "tpAsset");
            // 
            // pnlAssetTasks
            // 
            ttc.SetAllowHtmlText(pnlAssetTasks, (DevExpress.Utils.DefaultBoolean)resources.GetObject("pnlAssetTasks.AllowHtmlText"));
            resources.ApplyResources(pnlAssetTasks, "pnlAssetTasks");
            pnlAssetTasks.Name = "pnlAssetTasks";
            // 
            // tpPower
            // 
            tpPower.Controls.Add(pnlPowerTasks);
            tpPower.Controls.Add(tsPowerTasks);
            tpPower.Name = "tpPower";
            resources.ApplyResources(tpPower, "tpPower");
            // 
            // pnlPowerTasks
            // 
            ttc.SetAllowHtmlText(pnlPowerTasks, (DevExpress.Utils.DefaultBoolean)resources.GetObject("pnlPowerTasks.AllowHtmlText"));
            resources.ApplyResources(pnlPowerTasks, "pnlPowerTasks");
            pnlPowerTasks.Name = "pnlPowerTasks";
            // 
            // txtName
            // 
            resources.ApplyResources(txtName, "txtName");
            txtName.MaxLength = 200;
            txtName.Name = "txtName";
            txtName.Properties.MaxLength = 200;
            txtName.StyleController = pnlBackground;
            txtName.UseSystemPasswordChar = false;
            // 
            // Root
            // 
            resources.ApplyResources(Root, "Root");
            Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { lcTxtName, lcBtnHelp, lcNavPolicy, lcBtnCancel, lcBtnSaveAndUpdate, emptySpaceItem2, emptySpaceItem1, lcBtnSave });
            Root.Name = "Root";
            Root.Size = new Size(845, 638);
            Root.TextVisible = false;
            // 
            // lcTxtName
            // 
            lcTxtName.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            lcTxtName.Control = txtName;
            resources.ApplyResources(lcTxtName, "lcTxtName");
            lcTxtName.Location = new Point(0, 0);
            lcTxtName.Name = "lcTxtName";
            lcTxtName.Size = new Size(331, 28);
            lcTxtName.TextSize = new Size(31, 13);
            // 
            // lcBtnHelp
            // 
            lcBtnHelp.Control = btnHelp;
            resources.ApplyResources(lcBtnHelp, "lcBtnHelp");
            lcBtnHelp.Location = new Point(797, 0);
            lcBtnHelp.Name = "lcBtnHelp";
            lcBtnHelp.Size = new Size(28, 28);
            lcBtnHelp.TextSize = new Size(0, 0);
            lcBtnHelp.TextVisible = false;
            // 
            // lcNavPolicy
            // 
            lcNavPolicy.Control = navTopLevel;
            lcNavPolicy.Location = new Point(0, 28);
            lcNavPolicy.Name = "lcNavPolicy";
            lcNavPolicy.Size = new Size(825, 563);
            lcNavPolicy.TextSize = new Size(0, 0);
            lcNavPolicy.TextVisible = false;
            // 
            // lcBtnCancel
            // 
            lcBtnCancel.Control = btnCancel;
            lcBtnCancel.Location = new Point(746, 591);
            lcBtnCancel.Name = "lcBtnCancel";
            lcBtnCancel.Size = new Size(79, 27);
            lcBtnCancel.TextSize = new Size(0, 0);
            lcBtnCancel.TextVisible = false;
            // 
            // lcBtnSaveAndUpdate
            // 
            lcBtnSaveAndUpdate.Control = btnSaveAndUpdate;
            lcBtnSaveAndUpdate.Location = new Point(527, 591);
            lcBtnSaveAndUpdate.Name = "lcBtnSaveAndUpdate";
            lcBtnSaveAndUpdate.Size = new Size(140, 27);
            lcBtnSaveAndUpdate.TextSize = new Size(0, 0);
            lcBtnSaveAndUpdate.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.AllowHotTrack = false;
            emptySpaceItem2.Location = new Point(0, 591);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new Size(527, 27);
            emptySpaceItem2.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new Point(331, 0);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new Size(466, 28);
            emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // lcBtnSave
            // 
            lcBtnSave.Control = btnSave;
            lcBtnSave.Location = new Point(667, 591);
            lcBtnSave.Name = "lcBtnSave";
            lcBtnSave.Size = new Size(79, 27);
            lcBtnSave.TextSize = new Size(0, 0);
            lcBtnSave.TextVisible = false;
            // 
            // $this
            // 
            ttc.SetAllowHtmlText(this, (DevExpress.Utils.DefaultBoolean)resources.GetObject("$this.AllowHtmlText"));
            resources.ApplyResources(this, "$this");
            Controls.Add(pnlBackground);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            IconOptions.ShowIcon = false;
            MinimizeBox = false;
            Name = "PolicyEditor";
            ShowInTaskbar = false;
            FormClosing += PolicyEditorFormClosing;
            ((ISupportInitialize)pnlBackground).EndInit();
            pnlBackground.ResumeLayout(false);
            ((ISupportInitialize)navTopLevel).EndInit();
            navTopLevel.ResumeLayout(false);
            tpGeneralSettings.ResumeLayout(false);
            tpAgentRebootOptions.ResumeLayout(false);
            ((ISupportInitialize)RebootRoot).EndInit();
            RebootRoot.ResumeLayout(false);
            ((ISupportInitialize)RebootRootGroup).EndInit();
            ((ISupportInitialize)lcPnlAgentRebootOptions).EndInit();
            ((ISupportInitialize)lcTxtRebootContext).EndInit();
            tpPatch.ResumeLayout(false);
            tpPatch.PerformLayout();
            ((ISupportInitialize)bm).EndInit();
            tpApplicationControl.ResumeLayout(false);
            tpAsset.ResumeLayout(false);
            tpAsset.PerformLayout();
            tpPower.ResumeLayout(false);
            tpPower.PerformLayout();
            ((ISupportInitialize)txtName.Properties).EndInit();
            ((ISupportInitialize)Root).EndInit();
            ((ISupportInitialize)lcTxtName).EndInit();
            ((ISupportInitialize)lcBtnHelp).EndInit();
            ((ISupportInitialize)lcNavPolicy).EndInit();
            ((ISupportInitialize)lcBtnCancel).EndInit();
            ((ISupportInitialize)lcBtnSaveAndUpdate).EndInit();
            ((ISupportInitialize)emptySpaceItem2).EndInit();
            ((ISupportInitialize)emptySpaceItem1).EndInit();
            ((ISupportInitialize)lcBtnSave).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #region Asset Section

        /// <summary>
        /// Enables the toolbar, names and sizes the control to the panel minus 32, then adds it.
        /// Its tab index is its position in the panel, and it joins _assetTaskControls for later
        /// template list refreshes.
        /// </summary>
        private void AddAssetTaskControl(AssetTaskControl control)
        {
            UpdateNewAssetTaskItemState();
            control.Name = control.TaskName;
            control.Width = pnlAssetTasks.Width - 32;
            pnlAssetTasks.AddControl(control);
            control.TabStop = true;
            control.TabIndex = pnlAssetTasks.Controls.IndexOf(control);
            _assetTaskControls.Add(control);
        }

        /// <summary>
        /// Acts only when the part is an AssetScanTemplate; for null or another type, the control
        /// gets no template or schedule here. The template is registered, cached and assigned to
        /// the task before the control shows it and its schedule.
        /// </summary>
        private void AssetScanOptionsPartDetailLoaded(PolicyPart detail, AssetTaskControl owningTask)
        {
            if (detail is AssetScanTemplate template)
            {
                AssetTask task = _currentPolicy.GetAssetTask(owningTask.TaskId);
                _controller.AddPart(template);
                Cache(template);
                task.AssetScanOptionsPart = template;
                owningTask.SetScanTemplate(template, _controller, task);
                owningTask.SetSchedule(task);
            }
        }

        /// <summary>
        /// The dialog returns null for system templates, which are only viewed, and when nothing is
        /// saved. Only the returned name is copied onto the existing part, which is then reassigned
        /// to the task before every asset control refreshes its template list.
        /// </summary>
        private void AssetScanTemplateEditClicked(object sender, EventArgs e)
        {
            var taskControl = (AssetTaskControl)sender;
            Guid taskId = taskControl.TaskId;
            AssetTask task = _currentPolicy.GetAssetTask(taskId);

            var existingPart = (AssetScanTemplate)taskControl.ScanTemplatePart;

            AssetScanTemplate newPart = DisplayAssetScanTemplateDialog(existingPart);
            if (newPart != null)
            {
                existingPart.Name = newPart.Name;
                task.AssetScanOptionsPart = existingPart;

                foreach (AssetTaskControl control in _assetTaskControls)
                {
                    control.UpdateScanTemplateList(_controller);
                }
            }
        }

        /// <summary>
        /// The dialog starts from an empty-named template. On a non-null result, the template is
        /// read back with AssetScanTemplateController.FindAsync using the new part's id, then
        /// registered, cached, assigned to the task and shown. Every asset control then refreshes
        /// its template list.
        /// </summary>
        private async void AssetScanTemplateNewClicked(object sender, EventArgs e)
        {
            var taskControl = (AssetTaskControl)sender;
            Guid taskId = taskControl.TaskId;
            AssetTask task = _currentPolicy.GetAssetTask(taskId);

            var newPart = new AssetScanTemplate(string.Empty, null);

            AssetScanTemplate result = DisplayAssetScanTemplateDialog(newPart);
            if (result != null)
            {
                AssetScanTemplate part = await AssetScanTemplateController.FindAsync(newPart.Id, CancellationToken.None).ConfigureAwait(true);
                _controller.AddPart(part);
                Cache(part);
                task.AssetScanOptionsPart = part;
                taskControl.SetScanTemplate(part, _controller, task);

                foreach (AssetTaskControl control in _assetTaskControls)
                {
                    control.UpdateScanTemplateList(_controller);
                }
            }
        }

        /// <summary>
        /// Renames use the WindowsAsset task type for the uniqueness check.
        /// </summary>
        private void AssetTaskRenamed(object sender, GenericEventArgs<string> e)
        {
            var taskControl = (AssetTaskControl)sender;
            TaskRenamed(this, taskControl, PolicyTaskType.WindowsAsset, e.Item, _currentPolicy);
        }

        private void BtnNewAssetTaskClick(object sender, ItemClickEventArgs e)
        {
            CreateNewAssetTask();
        }

        /// <summary>
        /// Builds an asset control for an existing task through the shared creation order.
        /// </summary>
        private void CreateAssetTaskControl(AssetTask assetTask)
        {
            CreateTaskControl(assetTask, new AssetTaskControl(), AddAssetTaskControl, SetAssetEventHandlers, PopulateAssetControls);
        }

        /// <summary>
        /// Builds the asset controls sorted by name, then collapses them as an initial load.
        /// </summary>
        private void CreateAssetTaskControls()
        {
            pnlAssetTasks.SuspendLayout();
            CreateTaskControls<AssetTask>(pnlAssetTasks, CreateAssetTaskControl);
            PolicyPresenter.CollapseTasksOnInitialLoad(GetAssetTasks());
            pnlAssetTasks.ResumeLayout();
        }

        /// <summary>
        /// Existing asset controls are collapsed first, so after ShowTask only the new task is
        /// expanded. The task is created on the policy, then its control is populated, added, wired
        /// and scrolled into view, and a telemetry message records the addition.
        /// </summary>
        private void CreateNewAssetTask()
        {
            var taskName = CreateNewTaskLoop(PolicyTaskType.WindowsAsset, FormResources.AssetTask);

            if (string.IsNullOrEmpty(taskName))
            {
                return;
            }

            PolicyPresenter.CollapseTasks(GetAssetTasks());

            AssetTask task = PolicyController.CreateAssetTask(_currentPolicy, taskName);
            var taskControl = new AssetTaskControl(task.Name) { TaskId = task.Id };

            PopulateAssetControls(taskControl, task);

            AddAssetTaskControl(taskControl);
            SetAssetEventHandlers(taskControl);

            ShowTask(pnlAssetTasks, taskControl);

            StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.Ui, "policy.task.add.asset.windows"));
        }

        /// <summary>
        /// System templates open read-only and always give null. Other templates return whatever
        /// EditTemplate returns. The editor is disposed either way.
        /// </summary>
        private AssetScanTemplate DisplayAssetScanTemplateDialog(AssetScanTemplate part)
        {
            using (var editor = new AssetScanTemplateEditor(part, this))
            {
                if (part.IsSystem)
                {
                    editor.ViewTemplate();
                    return null;    
                }

                return editor.EditTemplate();
            }
        }

        /// <summary>
        /// Reads the controls from the panel, so the list is empty until the asset tab is loaded,
        /// and deleted controls are not included.
        /// </summary>
        private IReadOnlyCollection<AssetTaskControl> GetAssetTasks() => 
            pnlAssetTasks.Controls.OfType<AssetTaskControl>().ToList();

        private void PopulateAssetControls(AssetTaskControl taskControl, AssetTask assetTask)
        {
            AssetScanOptionsPartDetailLoaded(assetTask.AssetScanOptionsPart, taskControl);
        }

        /// <summary>
        /// Saves each asset control in panel order; a validation failure shows the asset tab.
        /// </summary>
        private bool SaveAssetTasks() => SaveTasks(GetAssetTasks(), tpAsset);

        /// <summary>
        /// The validator reads control.TaskId each time it runs, and checks names against
        /// WindowsAsset tasks.
        /// </summary>
        private void SetAssetEventHandlers(AssetTaskControl control)
        {
            control.BindValidator(proposedName => IsValidName(PolicyTaskType.WindowsAsset, proposedName, _currentPolicy, control.TaskId));
            control.TaskRenamed += AssetTaskRenamed;
            control.TaskDeleted += TaskDeleted;
            control.ScanTemplateEditClicked += AssetScanTemplateEditClicked;
            control.ScanTemplateNewClicked += AssetScanTemplateNewClicked;
        }

        /// <summary>
        /// The asset toolbar is enabled only when a policy is set.
        /// </summary>
        private void UpdateNewAssetTaskItemState()
        {
            tsAssetTasks.Enabled = IsPolicySelected;
        }

        #endregion

        #region General Section

        /// <summary>
        /// Distribution server data is loaded first, because the settings control needs both it and
        /// the policy.
        /// </summary>
        private async Task BindGeneralAsync(CancellationToken cancellationToken)
        {
            EditAgentSettings settings = _settings;
            Policy policy = _currentPolicy;
            DistributionServerModel servers = await DistributionServerController.SelectAllServerDataAsync(cancellationToken).ConfigureAwait(true);
            await settings.LoadAsync(policy, servers).ConfigureAwait(true);
        }

        /// <summary>
        /// Does nothing unless the proxy credentials changed. Usages belong to the service user
        /// given by the certificate manager adapter.
        /// </summary>
        async Task SaveAgentCredentialsAsync(EditAgentSettings agentSettings)
        {
            if (!agentSettings.AreCredentialsDirty)
            {
                return;
            }

            CredentialUser serviceUser = _credentialController.UserCertificateManagerAdapter.GetForService();

            var proxyCredential = agentSettings.ProxyCredential;
            // A cleared proxy credential removes the policy's proxy usage and saves nothing new.
            if (proxyCredential == null)
            {
                Trace.Out().Verbose("Removing proxy credential for part: '{0}'", agentSettings.Policy.UniqueId);
                await _credentialController.RemoveUsageAsync(serviceUser, UserCredentialUsageType.PolicyAgentProxy, agentSettings.Policy.UniqueId, CancellationToken.None).ConfigureAwait(false);
                return;
            }

            Trace.Out().Verbose("Proxy credential: '{0}'", proxyCredential.Uid);

            // The usage links the credential's Uid, the service user's subject key identifier, the
            // proxy usage type and the policy's unique id; it replaces any earlier usage for the
            // same link.
            UserCredentialUsage usage = UserCredentialUsage.Create(proxyCredential.Uid, serviceUser.SubjectKeyIdentifier,
                UserCredentialUsageType.PolicyAgentProxy, agentSettings.Policy.UniqueId);

            await _credentialController.AddOrReplaceUsageAsync(usage, proxyCredential.ToAccessType(serviceUser), CancellationToken.None).ConfigureAwait(false);
        }

        #endregion

        #region Patch Section

        /// <summary>
        /// Handles service pack group messages from the aggregator. PolicyPresenter.Receive turns
        /// the message into a group, and the Windows patch controls are then updated for it.
        /// </summary>
        public async void Receive(ServicePackGroupMessage receivedEvent)
        {
            ServicePackGroup group = PolicyPresenter.Receive(receivedEvent);
            await UpdateViewOnServicePackGroupChangeAsync(receivedEvent, group).ConfigureAwait(true);
        }

        /// <summary>
        /// Same steps as the Windows version, adding the control to the shared patch panel and to
        /// _linuxPatchTaskControls.
        /// </summary>
        private void AddLinuxPatchTaskControl(NixPatchTaskControl control)
        {
            UpdateNewPatchTaskItemState();
            control.Name = control.TaskName;
            control.Width = pnlPatchTasks.Width - 32;
            pnlPatchTasks.AddControl(control);
            control.TabStop = true;
            control.TabIndex = pnlPatchTasks.Controls.IndexOf(control);

            _linuxPatchTaskControls.Add(control);
        }

        /// <summary>
        /// Enables the toolbar, names and sizes the control to the patch panel minus 32, and adds
        /// it. Its tab index is its position among all patch controls.
        /// </summary>
        private void AddWindowsPatchTaskControl(PatchTaskControl control)
        {
            UpdateNewPatchTaskItemState();
            control.Name = control.TaskName;
            control.Width = pnlPatchTasks.Width - 32;
            pnlPatchTasks.AddControl(control);
            control.TabStop = true;
            control.TabIndex = pnlPatchTasks.Controls.IndexOf(control);

            _windowsPatchTaskControls.Add(control);
        }

        /// <summary>
        /// Acts only for an ApprovedPatchPart: it is registered, cached and assigned to the task.
        /// The control gets it together with the task's deployment template, which may be null.
        /// </summary>
        private async Task ApprovedPatchPartLoadedAsync(PolicyPart detail, PatchDeployTemplate deployOptions, PatchTaskControl owningTask)
        {
            if (detail is ApprovedPatchPart part)
            {
                _controller.AddPart(part);
                Cache(part);
                _currentPolicy.GetWindowsPatchTask(owningTask.TaskId).ApprovedPatchPart = part;
                await owningTask.SetApprovedPatchesAsync(part, deployOptions).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// When the part is missing or of another type, a new approved service pack part is added
        /// to the task instead. Either way the part is registered, cached, assigned and shown.
        /// </summary>
        private async Task ApprovedServicePartLoadedAsync(PolicyPart detail, PatchTaskControl owningTask)
        {
            PatchTask task = _currentPolicy.GetWindowsPatchTask(owningTask.TaskId);
            ApprovedServicePackPart part = detail as ApprovedServicePackPart ?? task.AddNewApprovedServicePackPart();

            if (part != null)
            {
                _controller.AddPart(part);
                Cache(part);

                task.ApprovedServicePackPart = part;
                await owningTask.SetApprovedServicePacksAsync(part).ConfigureAwait(true);
            }
        }

        private void BtnNewLinuxPatchTaskClick(object sender, ItemClickEventArgs e)
        {
            CreateNewLinuxPatchTask();
        }

        private async void BtnNewWindowsPatchTaskClick(object sender, ItemClickEventArgs e)
        {
            await CreateNewWindowsPatchTaskAsync().ConfigureAwait(true);
        }

        /// <summary>
        /// Linux population is synchronous and wrapped in a finished Task to fit the shared async
        /// creation path.
        /// </summary>
        private Task CreateLinuxPatchTaskControlAsync(LinuxPatchTask patchTask)
        {
            return CreateTaskControlAsync(patchTask, new NixPatchTaskControl(), AddLinuxPatchTaskControl, SetLinuxPatchEventHandlers, PopulateNixPatchControlsAsync);
        }

        /// <summary>
        /// Windows and Linux controls share one panel, so both kinds are collapsed before the new
        /// Linux task is shown expanded.
        /// </summary>
        private void CreateNewLinuxPatchTask()
        {
            string taskName = CreateNewTaskLoop(PolicyTaskType.LinuxPatch, FormResources.LinuxPatchTask);

            if (string.IsNullOrEmpty(taskName))
            {
                return;
            }

            PolicyPresenter.CollapseTasks(GetWindowsPatchTasks());
            PolicyPresenter.CollapseTasks(GetLinuxPatchTasks());

            LinuxPatchTask task = PolicyController.CreateLinuxPatchTask(_currentPolicy, taskName);
            var taskControl = new NixPatchTaskControl(task.Name) { TaskId = task.Id };

            PopulateLinuxPatchControls(taskControl, task);

            AddLinuxPatchTaskControl(taskControl);
            SetLinuxPatchEventHandlers(taskControl);

            ShowTask(pnlPatchTasks, taskControl);

            StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.Ui, "policy.task.add.patch.linux"));
        }

        /// <summary>
        /// A new Windows task is given a fresh approved patch part and approved service pack part,
        /// registered and cached before population, so the loaders find real parts and the service
        /// pack loader does not create another one.
        /// </summary>
        private async Task CreateNewWindowsPatchTaskAsync()
        {
            string taskName = CreateNewTaskLoop(PolicyTaskType.WindowsPatch, FormResources.WindowsPatchTask);

            if (string.IsNullOrEmpty(taskName))
            {
                return;
            }

            PolicyPresenter.CollapseTasks(GetWindowsPatchTasks());
            PolicyPresenter.CollapseTasks(GetLinuxPatchTasks());

            PatchTask task = PolicyController.CreateWindowsPatchTask(_currentPolicy, taskName);

            ApprovedPatchPart approvedPatchPart = task.AddNewApprovedPatchPart();
            _controller.AddPart(approvedPatchPart);
            Cache(approvedPatchPart);

            ApprovedServicePackPart approvedServicePackPart = task.AddNewApprovedServicePackPart();
            _controller.AddPart(approvedServicePackPart);
            Cache(approvedServicePackPart);

            var newPatchTaskControl = new PatchTaskControl(task.Name) { TaskId = task.Id };

            await PopulateWindowsPatchControlsAsync(newPatchTaskControl, task).ConfigureAwait(true);

            AddWindowsPatchTaskControl(newPatchTaskControl);
            SetWindowsPatchEventHandlers(newPatchTaskControl);

            ShowTask(pnlPatchTasks, newPatchTaskControl);

            StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.Ui, "policy.task.add.patch.windows"));
        }

        /// <summary>
        /// Builds a Windows patch control for an existing task and waits for its parts to load
        /// before it is added.
        /// </summary>
        private Task CreateWindowsPatchTaskControlAsync(PatchTask patchTask)
        {
            return CreateTaskControlAsync(patchTask, new PatchTaskControl(), AddWindowsPatchTaskControl, SetWindowsPatchEventHandlers, PopulateWindowsPatchControlsAsync);
        }

        /// <summary>
        /// Throws if the control has no deployment template. On a non-null result, only the
        /// returned name is copied onto the existing template, which is reassigned to the task.
        /// Every Windows patch control then refreshes its deployment list.
        /// </summary>
        private async void DeployOptionsEditClicked(object sender, EventArgs e)
        {
            var taskControl = (PatchTaskControl)sender;
            Guid taskId = taskControl.TaskId;
            PatchTask task = _currentPolicy.GetWindowsPatchTask(taskId);

            PatchDeployTemplate existingPart = taskControl.PatchDeployOptionsPart;

            if (existingPart == null)
            {
                throw new InvalidOperationException(FormResources.PartCannotBeNull);
            }

            PatchDeployTemplate newPart = await DisplayWindowsDeployTemplateDialogAsync(existingPart).ConfigureAwait(true);

            if (newPart != null)
            {
                existingPart.Name = newPart.Name;
                task.PatchDeployOptionsPart = existingPart;

                foreach (PatchTaskControl control in _windowsPatchTaskControls)
                {
                    control.UpdateDeploymentList(_controller);
                }
            }
        }

        /// <summary>
        /// The editor starts from an empty-named template. A non-null result is registered, cached,
        /// assigned to the task and shown, and all Windows patch controls refresh their deployment
        /// lists.
        /// </summary>
        private async void DeployOptionsNewClicked(object sender, EventArgs e)
        {
            var taskControl = (PatchTaskControl)sender;
            Guid taskId = taskControl.TaskId;
            PatchTask task = _currentPolicy.GetWindowsPatchTask(taskId);

            var newPart = new PatchDeployTemplate(string.Empty);

            PatchDeployTemplate result = await DisplayWindowsDeployTemplateDialogAsync(newPart).ConfigureAwait(true);
            if (result != null)
            {
                _controller.AddPart(result);
                Cache(result);
                task.PatchDeployOptionsPart = result;
                taskControl.SetDeploymentOptions(result, _controller, task);

                foreach (PatchTaskControl control in _windowsPatchTaskControls)
                {
                    control.UpdateDeploymentList(_controller);
                }
            }
        }

        /// <summary>
        /// Opens no window. A non-null template is registered, cached and assigned to the task, and
        /// the control is always updated, even with null.
        /// </summary>
        private void DisplayDeploymentOptionsDialog(PatchDeployTemplate part, PatchTaskControl owningTask)
        {
            PatchTask task = _currentPolicy.GetWindowsPatchTask(owningTask.TaskId);

            if (part != null)
            {
                _controller.AddPart(part);
                Cache(part);
                task.PatchDeployOptionsPart = part;
            }

            owningTask.SetDeploymentOptions(part, _controller, task);
        }

        /// <summary>
        /// Returns the edited template's Details, or null when the editor returns no result.
        /// </summary>
        private async Task<PatchDeployTemplate> DisplayWindowsDeployTemplateDialogAsync(PatchDeployTemplate part)
        {
            MELRERO.UI.Controllers.Deploy.DeploymentTemplate result = await DeploymentTemplateEditorPresenter.EditDeployTemplateAsync(this, part).ConfigureAwait(true);
            return result?.Details;
        }

        /// <summary>
        /// The paths are passed through to the editor. System templates are only viewed and return
        /// null.
        /// </summary>
        private PatchScanTemplate DisplayWindowsScanTemplateDialog(PatchScanTemplate part, string[] paths)
        {
            using (var editor = new PatchScanTemplateEditor())
            {
                if (part.IsSystem)
                {
                    editor.ViewTemplate(this, part);
                    return null;
                }

                return editor.EditTemplate(this, part, paths);
            }
        }

        /// <summary>
        /// Reads Linux controls from the shared patch panel as an array; this is empty before the
        /// patch tab loads.
        /// </summary>
        private IReadOnlyCollection<NixPatchTaskControl> GetLinuxPatchTasks()
        {
            return pnlPatchTasks.Controls.OfType<NixPatchTaskControl>().ToArray();
        }

        /// <summary>
        /// Reads Windows controls from the shared patch panel, so controls already removed by a
        /// delete are not included.
        /// </summary>
        private IReadOnlyCollection<PatchTaskControl> GetWindowsPatchTasks()
        {
            return pnlPatchTasks.Controls.OfType<PatchTaskControl>().ToArray();
        }

        private void LinuxPatchTaskRenamed(object sender, GenericEventArgs<string> e)
        {
            var taskControl = (NixPatchTaskControl)sender;
            TaskRenamed(this, taskControl, PolicyTaskType.LinuxPatch, e.Item, _currentPolicy);
        }

        /// <summary>
        /// Throws if the control has no deployment configuration. On a non-null result, only the
        /// returned name is copied onto the existing configuration, which is reassigned to the
        /// task, and every Linux control refreshes its configuration list.
        /// </summary>
        private async void NixDeployConfigurationEditClicked(object sender, EventArgs e)
        {
            var taskControl = (NixPatchTaskControl)sender;
            Guid taskId = taskControl.TaskId;
            LinuxPatchTask task = _currentPolicy.GetLinuxPatchTask(taskId);

            PatchDeploymentConfiguration existingPart = taskControl.PatchDeploymentConfiguration;

            if (existingPart == null)
            {
                throw new InvalidOperationException(FormResources.PartCannotBeNull);
            }

            PatchDeploymentConfiguration newPart = await NixPatchDeploymentConfigurationPresenter.EditConfigurationAsync(this, existingPart, null).ConfigureAwait(true);

            if (newPart != null)
            {
                existingPart.Name = newPart.Name;
                task.PatchDeploymentConfigurationPart = existingPart;

                foreach (NixPatchTaskControl control in _linuxPatchTaskControls)
                {
                    control.UpdateDeploymentConfigurationList();
                }
            }
        }

        /// <summary>
        /// A non-null result from the editor is registered, cached, assigned to the task and shown,
        /// and all Linux controls refresh their deployment configuration lists.
        /// </summary>
        private async void NixDeployConfigurationNewClicked(object sender, EventArgs e)
        {
            var taskControl = (NixPatchTaskControl)sender;
            Guid taskId = taskControl.TaskId;
            LinuxPatchTask task = _currentPolicy.GetLinuxPatchTask(taskId);

            var newPart = new PatchDeploymentConfiguration(string.Empty);

            PatchDeploymentConfiguration result = await NixPatchDeploymentConfigurationPresenter.EditConfigurationAsync(this, newPart, null).ConfigureAwait(true);
            if (result != null)
            {
                _controller.AddPart(result);
                Cache(result);
                task.PatchDeploymentConfigurationPart = result;
                taskControl.SetDeploymentConfiguration(result, _controller, task);

                foreach (NixPatchTaskControl control in _linuxPatchTaskControls)
                {
                    control.UpdateDeploymentConfigurationList();
                }
            }
        }

        /// <summary>
        /// Unlike the other loaders, the task's deployment configuration is assigned even when the
        /// part is not a PatchDeploymentConfiguration, so it becomes null, and the control is
        /// updated with that null.
        /// </summary>
        private void NixPatchDeploymentConfigurationLoaded(PolicyPart policyPart, NixPatchTaskControl taskControl)
        {
            var configuration = policyPart as PatchDeploymentConfiguration;
            if (configuration != null)
            {
                _controller.AddPart(configuration);
                Cache(configuration);
            }

            LinuxPatchTask task = _currentPolicy.GetLinuxPatchTask(taskControl.TaskId);
            task.PatchDeploymentConfigurationPart = configuration;
            taskControl.SetDeploymentConfiguration(configuration, _controller, task);
        }

        /// <summary>
        /// Acts only for a PatchScanConfiguration. Otherwise the task and the control are left
        /// unchanged.
        /// </summary>
        private void NixPatchScanConfigurationLoaded(PolicyPart policyPart, NixPatchTaskControl taskControl)
        {
            if (policyPart is PatchScanConfiguration configuration)
            {
                LinuxPatchTask task = _currentPolicy.GetLinuxPatchTask(taskControl.TaskId);
                _controller.AddPart(configuration);
                Cache(configuration);
                task.PatchScanConfigurationPart = configuration;
                taskControl.SetScanConfiguration(configuration, _controller, task);
            }
        }

        private static void NixPatchScheduleLoaded(LinuxPatchTask linuxPatchTask, NixPatchTaskControl taskControl)
        {
            taskControl.SetSchedule(linuxPatchTask);
        }

        /// <summary>
        /// Throws if the control has no scan configuration. On a non-null result, only the returned
        /// name is copied onto the existing configuration, which is reassigned to the task, and
        /// every Linux control refreshes its scan configuration list.
        /// </summary>
        private async void NixScanConfigurationEditClicked(object sender, EventArgs e)
        {
            var taskControl = (NixPatchTaskControl)sender;
            Guid taskId = taskControl.TaskId;
            LinuxPatchTask task = _currentPolicy.GetLinuxPatchTask(taskId);

            PatchScanConfiguration existingPart = taskControl.PatchScanConfiguration;

            if (existingPart == null)
            {
                throw new InvalidOperationException(FormResources.PartCannotBeNull);
            }

            PatchScanConfiguration newPart = await NixPatchScanConfigurationPresenter.EditConfigurationAsync(this, existingPart, null).ConfigureAwait(true);

            if (newPart != null)
            {
                existingPart.Name = newPart.Name;
                task.PatchScanConfigurationPart = existingPart;

                foreach (NixPatchTaskControl control in _linuxPatchTaskControls)
                {
                    control.UpdateScanConfigurationList(_controller);
                }
            }
        }

        /// <summary>
        /// A non-null result from the editor is registered, cached, assigned to the task and shown,
        /// and all Linux controls refresh their scan configuration lists.
        /// </summary>
        private async void NixScanConfigurationNewClicked(object sender, EventArgs e)
        {
            var taskControl = (NixPatchTaskControl)sender;
            Guid taskId = taskControl.TaskId;
            LinuxPatchTask task = _currentPolicy.GetLinuxPatchTask(taskId);

            var newPart = new PatchScanConfiguration(string.Empty);

            PatchScanConfiguration result = await NixPatchScanConfigurationPresenter.EditConfigurationAsync(this, newPart, null).ConfigureAwait(true);
            if (result != null)
            {
                _controller.AddPart(result);
                Cache(result);
                task.PatchScanConfigurationPart = result;
                taskControl.SetScanConfiguration(result, _controller, task);

                foreach (NixPatchTaskControl control in _linuxPatchTaskControls)
                {
                    control.UpdateScanConfigurationList(_controller);
                }
            }
        }

        /// <summary>
        /// Every Windows patch control reloads its patch group list, one after another.
        /// </summary>
        private async void PatchGroupEditClicked(object sender, EventArgs e)
        {
            foreach (PatchTaskControl taskControl in _windowsPatchTaskControls)
            {
                await taskControl.UpdatePatchGroupListAsync().ConfigureAwait(true);
            }
        }

        /// <summary>
        /// A null result or an id of -1 is treated as no new group. Otherwise every Windows control
        /// refreshes its group list, and only the control that raised the event selects the new
        /// group.
        /// </summary>
        private async void PatchGroupNewClicked(object sender, EventArgs e)
        {
            var newGroup = new PatchGroupDetail(string.Empty);

            PatchGroupDetail details = await PolicyPresenter.DisplayPatchGroupAsync(this, newGroup).ConfigureAwait(true);
            if (details == null || details.Id == -1)
            {
                return;
            }

            foreach (PatchTaskControl control in _windowsPatchTaskControls)
            {
                await control.UpdatePatchGroupListAsync().ConfigureAwait(true);

                if (sender == control)
                {
                    await control.SetSelectedPatchGroupAsync(details.Id).ConfigureAwait(true);
                }
            }
        }

        /// <summary>
        /// Renames use the WindowsPatch task type for the uniqueness check.
        /// </summary>
        private void PatchTaskRenamed(object sender, GenericEventArgs<string> e)
        {
            var taskControl = (TaskControl)sender;
            TaskRenamed(this, taskControl, PolicyTaskType.WindowsPatch, e.Item, _currentPolicy);
        }

        /// <summary>
        /// The schedule is set first, then the scan configuration, then the deployment
        /// configuration.
        /// </summary>
        private void PopulateLinuxPatchControls(NixPatchTaskControl taskControl, LinuxPatchTask patchTask)
        {
            NixPatchScheduleLoaded(patchTask, taskControl);
            NixPatchScanConfigurationLoaded(patchTask.PatchScanConfigurationPart, taskControl);
            NixPatchDeploymentConfigurationLoaded(patchTask.PatchDeploymentConfigurationPart, taskControl);
        }

        private Task PopulateNixPatchControlsAsync(NixPatchTaskControl taskControl, LinuxPatchTask patchTask)
        {
            PopulateLinuxPatchControls(taskControl, patchTask);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Order: the scan template, which also sets the schedule, then the deployment template,
        /// then approved patches, which need that deployment template, then service packs.
        /// </summary>
        private async Task PopulateWindowsPatchControlsAsync(PatchTaskControl taskControl, PatchTask patchTask)
        {
            WindowsPatchScanTemplateLoaded(patchTask.PatchScanOptionsPart, taskControl);
            WindowsDeployTemplateLoaded(patchTask.PatchDeployOptionsPart, taskControl);
            await ApprovedPatchPartLoadedAsync(patchTask.ApprovedPatchPart, patchTask.PatchDeployOptionsPart as PatchDeployTemplate, taskControl).ConfigureAwait(true);
            await ApprovedServicePartLoadedAsync(patchTask.ApprovedServicePackPart, taskControl).ConfigureAwait(true);
        }

        /// <summary>
        /// Windows controls are saved before Linux ones. Both select the patch tab when one fails.
        /// </summary>
        private bool SavePatchTasks()
        {
            return SaveTasks(GetWindowsPatchTasks(), tpPatch)
                   && SaveTasks(GetLinuxPatchTasks(), tpPatch);
        }

        /// <summary>
        /// Throws if the control has no scan template. The paths are fetched before the editor
        /// opens. On a non-null result, the existing template takes the returned name and is
        /// reassigned, and every Windows control refreshes its scan template list.
        /// </summary>
        private async void ScanTemplateEditClicked(object sender, EventArgs e)
        {
            var taskControl = (PatchTaskControl)sender;
            Guid taskId = taskControl.TaskId;
            PatchTask task = _currentPolicy.GetWindowsPatchTask(taskId);

            PatchScanTemplate existingPart = taskControl.ScanTemplatePart;

            if (existingPart == null)
            {
                throw new InvalidOperationException(FormResources.PartCannotBeNull);
            }

            string[] paths = await PatchScanTemplatePresenter.FindPathsAsync(CancellationToken.None).ConfigureAwait(true);

            PatchScanTemplate newPart = DisplayWindowsScanTemplateDialog(existingPart, paths);
            if (newPart != null)
            {
                existingPart.Name = newPart.Name;
                task.PatchScanOptionsPart = existingPart;

                foreach (PatchTaskControl control in _windowsPatchTaskControls)
                {
                    control.UpdateScanTemplateList(_controller);
                }
            }
        }

        /// <summary>
        /// Paths are fetched before the editor opens. Once the editor returns a template, the new
        /// part is registered, cached, assigned to the task and shown, and every Windows control
        /// refreshes its scan template list.
        /// </summary>
        private async void ScanTemplateNewClicked(object sender, EventArgs e)
        {
            var taskControl = (PatchTaskControl)sender;
            Guid taskId = taskControl.TaskId;
            PatchTask task = _currentPolicy.GetWindowsPatchTask(taskId);

            var newPart = new PatchScanTemplate(string.Empty);

            string[] paths = await PatchScanTemplatePresenter.FindPathsAsync(CancellationToken.None).ConfigureAwait(true);

            PatchScanTemplate result = DisplayWindowsScanTemplateDialog(newPart, paths);
            if (result != null)
            {
                _controller.AddPart(newPart);
                Cache(newPart);
                task.PatchScanOptionsPart = newPart;
                taskControl.SetScanTemplate(newPart, _controller, task);

                foreach (PatchTaskControl control in _windowsPatchTaskControls)
                {
                    control.UpdateScanTemplateList(_controller);
                }
            }
        }

        /// <summary>
        /// The validator checks names against LinuxPatch tasks, reading the control's TaskId each
        /// time.
        /// </summary>
        private void SetLinuxPatchEventHandlers(NixPatchTaskControl taskControl)
        {
            taskControl.BindValidator(proposedName => IsValidName(PolicyTaskType.LinuxPatch, proposedName, _currentPolicy, taskControl.TaskId));
            taskControl.TaskRenamed += LinuxPatchTaskRenamed;
            taskControl.TaskDeleted += TaskDeleted;
            taskControl.ScanConfigurationEditClicked += NixScanConfigurationEditClicked;
            taskControl.ScanConfigurationNewClicked += NixScanConfigurationNewClicked;
            taskControl.DeploymentConfigurationEditClicked += NixDeployConfigurationEditClicked;
            taskControl.DeploymentConfigurationNewClicked += NixDeployConfigurationNewClicked;
        }

        /// <summary>
        /// Wires rename, delete, scan template, deployment options and patch group events. Names
        /// are validated against WindowsPatch tasks.
        /// </summary>
        private void SetWindowsPatchEventHandlers(PatchTaskControl control)
        {
            control.BindValidator(proposedName => IsValidName(PolicyTaskType.WindowsPatch, proposedName, _currentPolicy, control.TaskId));
            control.TaskRenamed += PatchTaskRenamed;
            control.TaskDeleted += TaskDeleted;
            control.ScanTemplateEditClicked += ScanTemplateEditClicked;
            control.ScanTemplateNewClicked += ScanTemplateNewClicked;
            control.DeployOptionsEditClicked += DeployOptionsEditClicked;
            control.DeployOptionsNewClicked += DeployOptionsNewClicked;
            control.PatchGroupEditClicked += PatchGroupEditClicked;
            control.PatchGroupNewClicked += PatchGroupNewClicked;
        }

        /// <summary>
        /// The patch toolbar, holding both new-task buttons, is enabled only when a policy is set.
        /// </summary>
        private void UpdateNewPatchTaskItemState()
        {
            tsPatchTasks.Enabled = IsPolicySelected;
        }

        /// <summary>
        /// A group id of -1 means nothing to show. Otherwise every Windows control reloads its
        /// service pack group list, and only the control that started a New operation selects the
        /// group.
        /// </summary>
        private async Task UpdateViewOnServicePackGroupChangeAsync(ServicePackGroupMessage receivedEvent, ServicePackGroup group)
        {
            if (group.Id == -1)
            {
                return;
            }

            foreach (PatchTaskControl control in _windowsPatchTaskControls)
            {
                await control.UpdateServicePackGroupListAsync().ConfigureAwait(true);

                if (receivedEvent.Operation == Operation.New && receivedEvent.SourceTask == control)
                {
                    await control.SetSelectedServicePackGroupAsync(group).ConfigureAwait(true);
                }
            }
        }

        /// <summary>
        /// An InvalidOperationException while caching or applying the template leads to a retry
        /// with null, so the control is still set up, without a template.
        /// </summary>
        private void WindowsDeployTemplateLoaded(PolicyPart detail, PatchTaskControl owningTask)
        {
            try
            {
                Cache(detail);
                DisplayDeploymentOptionsDialog(detail as PatchDeployTemplate, owningTask);
            }
            catch (InvalidOperationException)
            {
                DisplayDeploymentOptionsDialog(null, owningTask);
            }
        }

        /// <summary>
        /// Acts only for a PatchScanTemplate. The template is registered, cached and assigned to
        /// the task, and then the control shows the template and the task's schedule.
        /// </summary>
        private void WindowsPatchScanTemplateLoaded(PolicyPart detail, PatchTaskControl owningTask)
        {
            if (detail is PatchScanTemplate part)
            {
                PatchTask task = _currentPolicy.GetWindowsPatchTask(owningTask.TaskId);
                _controller.AddPart(part);
                Cache(part);
                task.PatchScanOptionsPart = part;
                owningTask.SetScanTemplate(part, _controller, task);
                owningTask.SetSchedule(task);
            }
        }

        #endregion

        #region Power Section

        /// <summary>
        /// Enables the toolbar, names and sizes the control to the power panel minus 32, adds it
        /// with a tab index equal to its position, and tracks it in _powerTaskControls.
        /// </summary>
        private void AddPowerTaskControl(PowerStateTaskControl control)
        {
            UpdateNewPowerTaskItemState();
            control.Name = control.TaskName;
            control.Width = pnlPowerTasks.Width - 32;
            pnlPowerTasks.AddControl(control);
            control.TabStop = true;
            control.TabIndex = pnlPowerTasks.Controls.IndexOf(control);
            _powerTaskControls.Add(control);
        }

        private void BtnNewPowerTaskClick(object sender, ItemClickEventArgs e)
        {
            CreateNewPowerTask();
        }

        /// <summary>
        /// Existing power controls are collapsed first, so only the new one is expanded. The task
        /// is created on the policy, then its control is populated, added, wired and shown, and a
        /// telemetry message records the addition.
        /// </summary>
        private void CreateNewPowerTask()
        {
            var taskName = CreateNewTaskLoop(PolicyTaskType.WindowsPower, FormResources.PowerTask);

            if (string.IsNullOrEmpty(taskName))
            {
                return;
            }

            PolicyPresenter.CollapseTasks(GetPowerTasks());

            PowerTask task = PolicyController.CreatePowerTask(_currentPolicy, taskName);
            var taskControl = new PowerStateTaskControl(task.Name) { TaskId = task.Id };

            PopulatePowerControls(taskControl, task);

            AddPowerTaskControl(taskControl);
            SetPowerEventHandlers(taskControl);

            ShowTask(pnlPowerTasks, taskControl);

            StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.Ui, "policy.task.add.power.windows"));
        }

        /// <summary>
        /// Builds a power control for an existing task through the shared creation order.
        /// </summary>
        private void CreatePowerTaskControl(PowerTask powerTask)
        {
            CreateTaskControl(powerTask, new PowerStateTaskControl(), AddPowerTaskControl, SetPowerEventHandlers, PopulatePowerControls);
        }

        /// <summary>
        /// Builds the power controls sorted by name, then collapses them as an initial load.
        /// </summary>
        private void CreatePowerTaskControls()
        {
            pnlPowerTasks.SuspendLayout();
            CreateTaskControls<PowerTask>(pnlPowerTasks, CreatePowerTaskControl);
            PolicyPresenter.CollapseTasksOnInitialLoad(GetPowerTasks());
            pnlPowerTasks.ResumeLayout();
        }

        /// <summary>
        /// System templates open read-only and give null. Other templates return EditTemplate's
        /// result. The editor is disposed in both cases.
        /// </summary>
        private PowerRebootOptionsPart DisplayPowerStateTemplateDialog(PowerRebootOptionsPart part)
        {
            using (var editor = new PowerStateTemplateEditor(part, this))
            {
                if (part.IsSystem)
                {
                    editor.ViewTemplate();
                    return null;
                }

                return editor.EditTemplate();
            }
        }

        /// <summary>
        /// Reads the controls from the power panel, so the collection is empty until the power tab
        /// loads.
        /// </summary>
        private IReadOnlyCollection<PowerStateTaskControl> GetPowerTasks()
        {
            return pnlPowerTasks.Controls.OfType<PowerStateTaskControl>().AsReadOnlyCollection();
        }

        /// <summary>
        /// Power tasks load a single part, their power options.
        /// </summary>
        private void PopulatePowerControls(PowerStateTaskControl taskControl, PowerTask powerTask)
        {
            PowerRebootOptionsPartDetailLoaded(powerTask.PowerOptionsPart, taskControl);
        }

        /// <summary>
        /// Acts only for a PowerRebootOptionsPart. It is registered and cached, then the control
        /// gets the options and the task's schedule.
        /// </summary>
        private void PowerRebootOptionsPartDetailLoaded(PolicyPart detail, PowerStateTaskControl owningTask)
        {
            if (detail is PowerRebootOptionsPart part)
            {
                _controller.AddPart(part);
                Cache(part);
                PowerTask task = _currentPolicy.GetPowerTask(owningTask.TaskId);
                owningTask.SetTaskOptions(part, _controller, task);
                owningTask.SetSchedule(task);
            }
        }

        /// <summary>
        /// Throws if the control has no power state template. On a non-null result, only the
        /// returned name is copied onto the existing template, and all power controls refresh their
        /// template lists.
        /// </summary>
        private void PowerStateTemplateEditClicked(object sender, EventArgs e)
        {
            PowerRebootOptionsPart existingPart = ((PowerStateTaskControl)sender).PowerStatePart;

            if (existingPart == null)
            {
                throw new InvalidOperationException(FormResources.PartCannotBeNull);
            }

            PowerRebootOptionsPart newPart = DisplayPowerStateTemplateDialog(existingPart);
            if (newPart != null)
            {
                existingPart.Name = newPart.Name;

                foreach (PowerStateTaskControl control in _powerTaskControls)
                {
                    control.UpdateTemplateList(_controller);
                }
            }
        }

        /// <summary>
        /// The editor starts from an empty-named template. A non-null result is registered, cached
        /// and set on the control's options, and every power control refreshes its template list.
        /// </summary>
        private void PowerStateTemplateNewClicked(object sender, EventArgs e)
        {
            var taskControl = (PowerStateTaskControl)sender;
            Guid taskId = taskControl.TaskId;
            PowerTask task = _currentPolicy.GetPowerTask(taskId);

            var newPart = new PowerRebootOptionsPart(string.Empty);

            PowerRebootOptionsPart result = DisplayPowerStateTemplateDialog(newPart);
            if (result != null)
            {
                _controller.AddPart(result);
                Cache(result);
                taskControl.SetTaskOptions(result, _controller, task);

                foreach (PowerStateTaskControl control in _powerTaskControls)
                {
                    control.UpdateTemplateList(_controller);
                }
            }
        }

        /// <summary>
        /// Renames use the WindowsPower task type for the uniqueness check.
        /// </summary>
        private void PowerTaskRenamed(object sender, GenericEventArgs<string> e)
        {
            var taskControl = (PowerStateTaskControl)sender;
            TaskRenamed(this, taskControl, PolicyTaskType.WindowsPower, e.Item, _currentPolicy);
        }

        /// <summary>
        /// Saves each power control in panel order; a validation failure selects the power tab.
        /// </summary>
        private bool SavePowerTasks() => SaveTasks(GetPowerTasks(), tpPower);

        /// <summary>
        /// The validator checks names against WindowsPower tasks, reading the control's TaskId each
        /// time it runs.
        /// </summary>
        private void SetPowerEventHandlers(PowerStateTaskControl control)
        {
            control.BindValidator(proposedName => IsValidName(PolicyTaskType.WindowsPower, proposedName, _currentPolicy, control.TaskId));
            control.TaskRenamed += PowerTaskRenamed;
            control.TaskDeleted += TaskDeleted;
            control.PowerStateTemplateEditClicked += PowerStateTemplateEditClicked;
            control.PowerStateTemplateNewClicked += PowerStateTemplateNewClicked;
        }

        /// <summary>
        /// The power toolbar is enabled only when a policy is set.
        /// </summary>
        private void UpdateNewPowerTaskItemState()
        {
            tsPowerTasks.Enabled = IsPolicySelected;
        }

        #endregion
    }
}
