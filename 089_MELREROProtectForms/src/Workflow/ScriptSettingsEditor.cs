/*
 * A user control that lets the user pick an approved script or a script template, shows the chosen
 * script's parameters in a grid, and builds the run state used to execute it. Reloading chooses a
 * mode from the summary type, which fills the combo with scripts or templates or hides every
 * layout item. Every selection change goes through SelectedScriptChangedInternal, which resolves
 * the script, parses it, fills the parameter list and raises ChangeMade. The control subscribes to
 * license refresh messages on load and unsubscribes in Dispose, refetching the approved-script
 * list each time one arrives.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;

using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.PowerShell;
using MELRERO.Engines.PowerShell;
using MELRERO.Protect.Forms.CalmeRios;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Workflow
{
    public sealed partial class ScriptSettingsEditor : STUserControl, IListener<RefreshLicenseMessage>
    {
        #region Fields

        /// <summary>
        /// Every approved script; a selected template is resolved to its script by looking it up
        /// here, so this must be loaded before any template is selected.
        /// </summary>
        private IReadOnlyList<CalmeRioItem> _allApprovedScripts;

        /// <summary>
        /// Name/value presets parsed from _template; they override defaults only while
        /// IsInitialScript holds.
        /// </summary>
        private List<ScriptParameter> _initialParameters;
        private CalmeRioItem _selectedScript;
        private ISummary _summary;
        /// <summary>
        /// The template being edited or selected; its ScriptId decides which combo entry is
        /// preselected and whether presets apply.
        /// </summary>
        private CalmeRioTemplateDetails _template;

        /// <summary>
        /// Backing list bound to the grid, exposed through Parameters and serialized by
        /// BuildTaskStateAsync.
        /// </summary>
        private readonly List<ScriptParameterViewItem> _parameters = new List<ScriptParameterViewItem>();

        #endregion Fields

        #region Constructors

        public ScriptSettingsEditor()
        {
            this.InitializeComponent();
        }

        #endregion Constructors

        #region Events

        /// <summary>
        /// Raised after a selection change, a template reload or a parameter value edit.
        /// </summary>
        public event EventHandler ChangeMade;

        /// <summary>
        /// Carries the maximum thread count for the selected script: the template's
        /// MaximumThreadCount when IsInitialScript holds, otherwise the script's own Concurrency.
        /// </summary>
        public event EventHandler<GenericEventArgs<int>> MaxConcurrencyChanged;

        #endregion Events

        #region Properties

        /// <summary>
        /// True only when a template is set and the selected script is the one it points at. It
        /// reads _selectedScript.UniqueId, so it must not be evaluated while no script is selected.
        /// </summary>
        private bool IsInitialScript => _template != null && _template.ScriptId == _selectedScript.UniqueId;

        /// <summary>
        /// Also true in template mode, because selecting a template resolves _selectedScript to its
        /// script.
        /// </summary>
        internal bool IsValid => _selectedScript != null;

        internal IList<ScriptParameterViewItem> Parameters => _parameters;

        internal CalmeRioItem SelectedScript => _selectedScript;

        #endregion Properties

        #region Methods

        /// <summary>
        /// The border style and single selection are set after the stored layout is restored, so
        /// these values are the ones in effect.
        /// </summary>
        protected override void LoadLayout()
        {
            this.gdParameters.SetDefaultAppearance();
            this.gdParameters.SetDefaultColumnValues();
            this.gdParameters.LoadLayout(LayoutConfigurationStore.ScriptSettingsEditorParameters);
            this.gvParameters.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.gvParameters.OptionsSelection.MultiSelect = false;
        }

        /// <summary>
        /// Handlers are attached here rather than in the constructor. ConfigureAwait(true) resumes
        /// on the captured context, so the field is assigned back on the UI thread.
        /// </summary>
        protected override async Task OnLoadAsync()
        {
            this.btnEdit.ItemClick += this.EditParameterValueClick;
            this.btnUseDefault.ItemClick += this.UseDefaultValueClick;
            this.cmbScript.SelectedIndexChanged += this.CmbScriptsSelectedIndexChanged;
            this.gdParameters.MouseDoubleClick += this.TlParametersDoubleClick;
            this.gvParameters.FocusedRowChanged += this.TlParametersSelectionChanged;
            StateEventAggregator.Subscribe<RefreshLicenseMessage>(this);
            this._allApprovedScripts = await CalmeRioController.FindAllApprovedAsync(CancellationToken.None)
                .ConfigureAwait(true);
        }

        protected override void SaveLayout()
        {
            this.gdParameters.SaveLayout();
        }

        /// <summary>
        /// Binds the three columns to the Parameter, DefaultValue and Value properties of
        /// ScriptParameterViewItem.
        /// </summary>
        protected override void SetResources()
        {
            this.colParameter.FieldName = "Parameter";
            this.colDefaultValue.FieldName = "DefaultValue";
            this.colValue.FieldName = "Value";
        }

        public void StopListening()
        {
            StateEventAggregator.Unsubscribe<RefreshLicenseMessage>(this);
        }

        /// <summary>
        /// Refetches the approved list so that later template lookups see the license change; the
        /// combo contents are not reloaded here.
        /// </summary>
        public async void Receive(RefreshLicenseMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));

            this._allApprovedScripts = await CalmeRioController.FindAllApprovedAsync(CancellationToken.None)
                .ConfigureAwait(true);
        }

        /// <summary>
        /// A template selection produces a run state keyed by the template Id alone, with values
        /// taken from the template. A plain script produces one built from its ScriptUid, execution
        /// type and the serialized values currently in _parameters. Both branches read
        /// _selectedScript, so IsValid must be true first.
        /// </summary>
        internal async Task<CalmeRioRunState> BuildTaskStateAsync()
        {
            var environmentController = await EnvironmentSettingsController.CreateAsync(CancellationToken.None)
                .ConfigureAwait(true);

            var selectedScriptTemplate = this.cmbScript.SelectedItem as CalmeRioTemplateDetails;
            if (selectedScriptTemplate != null)
            {
                return new CalmeRioRunState(
                    selectedScriptTemplate.Id,
                    environmentController.PowerShellUseSsl,
                    environmentController.PowerShellPort,
                    StateEventAggregator.Default)
                {
                    ScriptName = _selectedScript.Name
                };
            }
            else
            {
                var operationKind = this._selectedScript.ExecutionType;
                var scriptUid = this._selectedScript.ScriptUid;
                var scriptParameterValues = CalmeRioTemplatePresenter.SerializeParameters(_parameters);

                return new CalmeRioRunState(
                    scriptUid,
                    32,
                    operationKind,
                    scriptParameterValues,
                    environmentController.PowerShellUseSsl,
                    environmentController.PowerShellPort,
                    StateEventAggregator.Default)
                {
                    ScriptName = _selectedScript.Name
                };
            }
        }

        internal async Task LoadConsoleScriptsAsync()
        {
            var scripts = await CalmeRioController.FindAllConsoleOnlyApprovedAsync(CancellationToken.None)
                .ConfigureAwait(true);
            Send(LoadScriptsInToView, scripts);
        }

        internal void LoadScripts(IReadOnlyList<CalmeRioItem> scripts)
        {
            Send(LoadScriptsInToView, scripts);
        }

        /// <summary>
        /// SetScript runs only after the combo has been refilled, so the lookup by ScriptUid
        /// searches the new items. An unknown uid leaves the default selection in place.
        /// </summary>
        internal async Task LoadTargetScriptsAsync(Guid scriptUid)
        {
            await this.LoadTargetScriptsAsync().ConfigureAwait(true);
            SetScript(scriptUid);
        }

        internal async Task LoadTargetScriptsAsync()
        {
            var scripts = await CalmeRioController.FindAllTargetOnlyApprovedAsync(CancellationToken.None)
                .ConfigureAwait(true);
            Send(LoadScriptsInToView, scripts);
        }

        /// <summary>
        /// _template is set before the combo is filled so that LoadTemplatesInToView can preselect
        /// it. A missing Id leaves _template null and the first template is selected.
        /// </summary>
        internal async Task LoadTargetTemplatesAsync(int selectedTemplateId)
        {
            var templates = await CalmeRioTemplateController.FindAllTargetTemplatesAsync(CancellationToken.None)
                .ConfigureAwait(true);
            SetTemplate(templates.FirstOrDefault(t => t.Id == selectedTemplateId));
            this.LoadTemplatesInToView(templates);
        }

        /// <summary>
        /// Clears the selection, refetches approved scripts and then branches on the summary type.
        /// A CalmeRioOperationStub gets target scripts and a CalmeRioTemplateOperationStub gets
        /// target templates, with no preselection beyond the current _template. Any other summary
        /// gets console mode, which hides every layout item.
        /// </summary>
        internal async Task ReloadAsync(ISummary summary)
        {
            this._selectedScript = null;
            this._summary = summary;

            this._allApprovedScripts = await CalmeRioController.FindAllApprovedAsync(CancellationToken.None)
                .ConfigureAwait(true);

            if (this._summary is CalmeRioOperationStub)
            {
                await this.LoadTargetScriptsAsync().ConfigureAwait(true);
            }
            else if (this._summary is CalmeRioTemplateOperationStub)
            {
                await this.LoadTargetTemplatesAsync().ConfigureAwait(true);
            }
            else
            {
                this.ShowConsoleScriptMode();
            }
        }

        /// <summary>
        /// Does nothing when the control is canceled or no combo item has that ScriptUid. Setting
        /// SelectedIndex lets the reattached handler run the normal selection path.
        /// </summary>
        internal void SetScript(Guid scriptUid)
        {
            if (Canceled)
            { return; }

            var script = cmbScript.Items.OfType<CalmeRioItem>()
                .FirstOrDefault(item => item.ScriptUid.Equals(scriptUid));
            if (script != null)
            { this.cmbScript.SelectedIndex = cmbScript.Items.IndexOf(script); }
        }

        /// <summary>
        /// Presets are parsed only for a template that is not new; a null template or a new one
        /// keeps the previous _initialParameters.
        /// </summary>
        internal void SetTemplate(CalmeRioTemplateDetails template)
        {
            _template = template;
            if (_template?.IsNew == false)
            {
                this.LoadDefaultParameters();
            }
        }

        private void CmbScriptsSelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedScriptChangedInternal(sender, e);
        }

        /// <summary>
        /// The grid is refreshed and ChangeMade raised only when the edit dialog reports true, so a
        /// cancelled edit leaves no trace.
        /// </summary>
        private void EditParameters(object sender, EventArgs e)
        {
            var parameter = this.SelectedParameter();
            if (parameter == null)
            { return; }

            if (EdcalmeRioParameterValue.EditValue(this, parameter))
            {
                this.gdParameters.RefreshDataSource();
                OnChangeMade(sender, e);
            }
        }

        private void EditParameterValueClick(object sender, EventArgs e)
        {
            this.EditParameters(sender, e);
        }

        private void LoadDefaultParameters()
        {
            _initialParameters = CalmeRioTemplatePresenter.ParseTemplateParameters(_template);
        }

        /// <summary>
        /// Fills the combo with scripts and preselects the one matching _template.ScriptId. Then it
        /// runs the selection logic exactly once by calling it directly, and disables the panel for
        /// an empty list.
        /// </summary>
        private void LoadScriptsInToView(IReadOnlyCollection<CalmeRioItem> scripts)
        {
            if (Canceled)
            { return; }

            _selectedScript = null;

            // Prevent index-changed event, as we will handle this in code explicitly
            cmbScript.SelectedIndexChanged -= CmbScriptsSelectedIndexChanged;
            // -1 means no script matched the template.
            int newIndex = -1;
            try
            {
                cmbScript.BeginUpdate();
                cmbScript.Items.Clear();
                foreach (var script in scripts)
                {
                    int itemIndex = cmbScript.Items.Add(script);
                    if (_template != null && script.UniqueId == _template.ScriptId)
                    { newIndex = itemIndex; }
                }
                cmbScript.EndUpdate();

                if (scripts.Count == 0)
                {
                    this.cmbScript.SelectedIndex = -1;
                }
                else
                {
                    // A match at index 2 stays 2, while a match at 0 or no match (-1) both give 0,
                    // so a non-empty list always selects something.
                    newIndex = newIndex > 0 ? newIndex : 0;
                    this.cmbScript.SelectedIndex = newIndex;
                }
            }
            finally
            {
                // Runs in finally so the handler is reattached even if filling the combo throws.
                cmbScript.SelectedIndexChanged += CmbScriptsSelectedIndexChanged;
            }

            SelectedScriptChangedInternal(this, EventArgs.Empty);
            this.pnlScript.Enabled = (scripts.Count > 0);
        }

        private async Task LoadTargetTemplatesAsync()
        {
            var templates = await CalmeRioTemplateController.FindAllTargetTemplatesAsync(CancellationToken.None)
                    .ConfigureAwait(true);
            this.LoadTemplatesInToView(templates);
        }

        /// <summary>
        /// Works like LoadScriptsInToView but keeps the index-changed handler attached and matches
        /// on template Id. It then raises ChangeMade once more after the selection logic has run.
        /// </summary>
        private void LoadTemplatesInToView(IReadOnlyCollection<CalmeRioTemplateDetails> templates)
        {
            _selectedScript = null;

            cmbScript.BeginUpdate();
            cmbScript.Items.Clear();
            int newIndex = -1;
            foreach (var template in templates)
            {
                int itemIndex = cmbScript.Items.Add(template);
                if (_template != null && template.Id == _template.Id)
                { newIndex = itemIndex; }
            }
            cmbScript.EndUpdate();

            if (templates.Count == 0)
            {
                this.cmbScript.SelectedIndex = -1;
            }
            else
            {
                newIndex = newIndex > 0 ? newIndex : 0;
                this.cmbScript.SelectedIndex = newIndex;
            }

            SelectedScriptChangedInternal(this, EventArgs.Empty);
            this.pnlScript.Enabled = (templates.Count > 0);

            OnChangeMade(this, EventArgs.Empty);
        }

        private void OnChangeMade(object sender, EventArgs e)
        {
            this.ChangeMade?.Invoke(sender, e);
        }

        private void ParametersChanged()
        {
            // Both buttons share one state: enabled only while a grid row is selected.
            this.btnUseDefault.Enabled = this.btnEdit.Enabled = (SelectedParameter() != null);
        }

        /// <summary>
        /// MultiSelect is turned off in LoadLayout, so the first selected entity is the only one;
        /// null when nothing is selected.
        /// </summary>
        private ScriptParameterViewItem SelectedParameter()
        {
            var selections = this.gdParameters.GetSelectedEntities<Guid, ScriptParameterViewItem>();
            if (selections.Count > 0)
            { return selections.First(); }
            return null;
        }

        private void SelectedScriptChangedInternal(object sender, EventArgs e)
        {
            // No selection, such as after an empty list, shows only the approved-only label and
            // leaves _selectedScript unchanged.
            if (this.cmbScript.SelectedIndex < 0 || this.cmbScript.SelectedItem == null)
            {
                this.ShowInfoMode();
                return;
            }

            // The combo holds either CalmeRioItem or CalmeRioTemplateDetails; a null result from
            // the cast means a template is selected.
            _selectedScript = this.cmbScript.SelectedItem as CalmeRioItem;
            this.ShowScriptMode();

            if (_selectedScript == null)
            {
                // Selecting a template replaces _template and its presets, so IsInitialScript
                // becomes true for the resolved script.
                _template = (CalmeRioTemplateDetails)this.cmbScript.SelectedItem;
                this.LoadDefaultParameters();
                _selectedScript = _allApprovedScripts.FirstOrDefault(s => s.UniqueId == _template.ScriptId);
                if (_selectedScript == null)
                {
                    // A template whose script is not among the approved scripts cannot be shown,
                    // so the selection fails instead of continuing with no script.
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
                        "Cannot find script associated with template '{0}'",
                        _template.Name));
                }
                // This hides the grid and toolbar, but UpdateUIForSelectedScript then sets both
                // from the parameter count, and its setting is the one left in effect.
                this.ShowTemplateMode();
            }

            // The script's parameters are rebuilt for each selection, including reselecting the
            // same item, so unsaved value edits are replaced.
            this.UpdateUIForSelectedScript();
            OnChangeMade(sender, e);
        }

        /// <summary>
        /// Hides all four layout items, including the approved-only label, unlike ShowInfoMode.
        /// </summary>
        private void ShowConsoleScriptMode()
        {
            this.SuspendLayout();

            this.lctsParameters.SetVisibility(false);
            this.lcParameters.SetVisibility(false);
            this.lcScript.SetVisibility(false);
            this.lcApprovedOnly.SetVisibility(false);

            this.ResumeLayout();
        }

        private void ShowInfoMode()
        {
            this.SuspendLayout();

            this.lctsParameters.SetVisibility(false);
            this.lcParameters.SetVisibility(false);
            this.lcScript.SetVisibility(false);
            this.lcApprovedOnly.SetVisibility(true);

            this.ResumeLayout();
        }

        /// <summary>
        /// Leaves the grid and toolbar visibility to UpdateUIForSelectedScript.
        /// </summary>
        private void ShowScriptMode()
        {
            this.SuspendLayout();

            this.lcScript.Text = FormResources.ScriptPrefix;
            this.lcScript.SetVisibility(true);
            this.lcApprovedOnly.SetVisibility(true);

            this.ResumeLayout();
        }

        private void ShowTemplateMode()
        {
            this.SuspendLayout();

            this.lcScript.Text = FormResources.TemplatePrefix;
            this.lctsParameters.SetVisibility(false);
            this.lcParameters.SetVisibility(false);
            this.lcScript.SetVisibility(true);
            this.lcApprovedOnly.SetVisibility(true);

            this.ResumeLayout();
        }

        /// <summary>
        /// The edit runs only when gdParameters.IsDoubleClickable accepts the mouse event.
        /// </summary>
        private void TlParametersDoubleClick(object sender, MouseEventArgs e)
        {
            if (!this.gdParameters.IsDoubleClickable(e))
            { return; }

            this.EditParameters(sender, e);
        }

        private void TlParametersSelectionChanged(object sender, EventArgs e)
        {
            this.ParametersChanged();
        }

        /// <summary>
        /// Parses the raw script text for its parameter table and concurrency. Each parameter takes
        /// its preset value when IsInitialScript holds and a preset with a non-null value and the
        /// same name exists; otherwise it takes its default. For example, presets Count=5 over
        /// parameters Count (default 1) and Mode (default A) give Count=5, and Mode=A with a
        /// warning.
        /// </summary>
        private void UpdateUIForSelectedScript()
        {
            var script = ScriptFile.GetScriptFromString(_selectedScript.RawScript);
            this.MaxConcurrencyChanged?.Invoke(this, GenericEventArgs.Create(IsInitialScript ? _template.MaximumThreadCount : script.Concurrency));

            this._parameters.Clear();
            foreach (var scriptParameter in script.Parameters.Values)
            {
                var viewItem = new ScriptParameterViewItem(scriptParameter);
                if (IsInitialScript)
                {
                    var preset = this._initialParameters?.FirstOrDefault(param => param.Name == viewItem.Parameter);
                    if (preset?.Value == null)
                    {
                        Trace.Out().Warning("Expected script parameter not found - possibly bad parameter xml");
                        viewItem.Value = viewItem.DefaultValue;
                    }
                    else
                    { viewItem.Value = preset.Value; }
                }
                else
                {
                    viewItem.Value = viewItem.DefaultValue;
                }
                this._parameters.Add(viewItem);
            }

            // With no parameters, the first-row selection is null and both the grid and its
            // toolbar are hidden, and the buttons are then disabled by ParametersChanged.
            this.gdParameters.BindWithBestFit(this._parameters.ToBindingList());
            this.gdParameters.Select(this._parameters.FirstOrDefault());
            this.lcParameters.SetVisibility(this._parameters.Any());
            this.lctsParameters.SetVisibility(this._parameters.Any());
            this.ParametersChanged();
        }

        /// <summary>
        /// Nothing is refreshed and no ChangeMade is raised when there is no selection or the value
        /// already equals the default.
        /// </summary>
        private void UseDefaultValueClick(object sender, EventArgs e)
        {
            var selection = SelectedParameter();
            if (selection != null &&
                selection.Value != selection.DefaultValue)
            {
                selection.Value = selection.DefaultValue;
                this.gdParameters.RefreshDataSource();
                OnChangeMade(sender, e);
            }
        }

        #endregion Methods
    }
}
