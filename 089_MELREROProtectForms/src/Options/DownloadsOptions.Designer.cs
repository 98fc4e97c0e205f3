using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Console;
using MELRERO.Licensing.Protect;
using MELRERO.Protect.Forms.DistributionServers;
using MELRERO.Protect.Forms.Workflow;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.UserControls;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.FileDownload;
using WF = MELRERO.Protect.Forms.Workflow;

namespace MELRERO.Protect.Forms.Options
{
  public sealed class DownloadsOptions : OptionsPageBase
  {
    private readonly DeploymentOptions _deploymentOptions;
    private readonly EnvironmentSettingsController _environmentSettings;
    private readonly OptionsContainerResult _result;

    private Task<ConsoleDownloadLocations> _locations;

    private System.ComponentModel.IContainer components;
    private STRadioButton rbPatchSourceVendor;
    private STRadioButton rbPatchSourceCustom;
    private STRadioButton rbPatchSourceDistro;
    private STTextBox txtPatchSourceCustom;
    private STCheckBox chkConsoleAutoDownload;
    private STRadioButton rbDefinitionsCalvavex;
    private STRadioButton rbDefinitionsCustomShare;
    private STRadioButton rbDefinitionsDistributionServer;
    private STTextBox txtCustomURL;
    private STTextBox txtDirectory;
    private STSimpleButton btnDirectoryChange;
    private WF.ScheduledTaskItemGridView tlScheduledDownloads;
    private STComboBox cmbPatchSourceDistro;
    private STComboBox cmbDistributionServer;
    private STBarManager bm;
    private Bar bar;
    private BarButtonItem btnAdd;
    private BarButtonItem btnEdit;
    private BarButtonItem btnDelete;
    private BarButtonItem btnRunNow;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private STHelpButton btnHelp;
    private BarCheckItem chkPredictivePatch;
    private DevExpress.Utils.ToolTipController tt;
    private STLayoutControl pnlDownloadOptions;
    private STLayoutControlGroup root;
    private STLayoutControlGroup grpPatchOptions;
    private DevExpress.XtraLayout.LayoutControlItem lcTxtDirectory;
    private DevExpress.XtraLayout.LayoutControlItem lcBtnDirectoryChange;
    private STLayoutControlGroup grpDefinitionSource;
    private DevExpress.XtraLayout.LayoutControlItem lcRbDefinitionsCalvavex;
    private DevExpress.XtraLayout.LayoutControlItem lcChkConsoleAutoDownload;
    private DevExpress.XtraLayout.LayoutControlItem lcRbDefinitionsCustomShare;
    private DevExpress.XtraLayout.LayoutControlItem lcTxtCustomURL;
    private DevExpress.XtraLayout.LayoutControlItem lcRbDefinitionsDistributionServer;
    private DevExpress.XtraLayout.LayoutControlItem lcCmbDistributionServer;
    private STLayoutControlGroup grpPatchSource;
    private DevExpress.XtraLayout.LayoutControlItem lcCmbPatchSourceDistro;
    private DevExpress.XtraLayout.LayoutControlItem lcRbPatchSourceDistro;
    private DevExpress.XtraLayout.LayoutControlItem lcTxtPatchSourceCustom;
    private DevExpress.XtraLayout.LayoutControlItem lcRbPatchSourceCustom;
    private DevExpress.XtraLayout.LayoutControlItem lcRbPatchSourceVendor;
    private StandaloneBarDockControl tsScheduledDownloads;
    private DevExpress.XtraLayout.LayoutControlItem lcBtnHelp;
    private STLayoutControlGroup grpDownloadSchedule;
    private DevExpress.XtraLayout.LayoutControlItem lcTsScheduledDownloads;
    private DevExpress.XtraLayout.LayoutControlItem lcTlScheduledDownloads;
    private STSimpleButton btnOpen;
    private DevExpress.XtraLayout.LayoutControlItem lcBtnOpen;

    /// <summary>
    /// Initializes a new instance of the <see cref="DownloadsOptions"/> class.
    /// </summary>
    public DownloadsOptions()
    {
      InitializeComponent();
    }

    internal DownloadsOptions(OptionsContainerResult result,
                              EnvironmentSettingsController environmentSettings,
                              DeploymentOptions deploymentOptions)
    {
      _result = result;
      _environmentSettings = environmentSettings;
      _deploymentOptions = deploymentOptions;

      InitializeComponent();

      if(IsActuallyDesignMode())
        return;

      btnAdd.ItemClick += BtnAddClick;
      btnDelete.ItemClick += BtnDeleteClick;
      btnEdit.ItemClick += BtnEditClick;
      btnRunNow.ItemClick += BtnRunNowClick;

      // programatically link radio buttons to one another.
      rbDefinitionsCustomShare.Properties.RadioGroupIndex = 0;
      rbDefinitionsDistributionServer.Properties.RadioGroupIndex = 0;
      rbDefinitionsCalvavex.Properties.RadioGroupIndex = 0;

      rbPatchSourceCustom.Properties.RadioGroupIndex = 1;
      rbPatchSourceDistro.Properties.RadioGroupIndex = 1;
      rbPatchSourceVendor.Properties.RadioGroupIndex = 1;
    }

    protected override void OnChangeMade(object sender, EventArgs e)
    {
      _result.DownloadsOptionsChanged = true;
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      if(IsActuallyDesignMode())
        return;

      STBarManager.SetDefaultOptions(bar);
      tlScheduledDownloads.SetDefaultAppearance();
      tlScheduledDownloads.MouseDoubleClick += TlScheduledDownloadsMouseDoubleClick;
    }

    protected override void RestrictViewByLicense()
    {
      if(ClientPermissions.CanModifyConfiguration)
      {
        rbDefinitionsDistributionServer.Enabled = true;
        cmbDistributionServer.Enabled = true;
        rbPatchSourceDistro.Enabled = true;
        cmbPatchSourceDistro.Enabled = true;
      }
      else
      {
        rbDefinitionsDistributionServer.Enabled = false;
        cmbDistributionServer.Enabled = false;
        rbPatchSourceDistro.Enabled = false;
        cmbPatchSourceDistro.Enabled = false;
      }
    }

    protected override async Task OnLoadAsync()
    {
      _locations = ConsoleOptionsController.LoadDownloadLocationsAsync(CancellationToken.None);

      await ReloadDownloadsAsync(CancellationToken.None).ConfigureAwait(true);

      // select Patch Source for first time loading controls.
      rbPatchSourceVendor.Checked = true;

      txtDirectory.Text = _deploymentOptions.DownloadPath;
      chkConsoleAutoDownload.Checked = _environmentSettings.AutoDownloadDataEnabled;

      chkPredictivePatch.Checked = _environmentSettings.AutoDownloadPatchesEnabled;

      btnEdit.Enabled = false;
      btnDelete.Enabled = false;
      btnRunNow.Enabled = false;

      await LoadDistributionServersViewAsync(CancellationToken.None).ConfigureAwait(true);
      LoadDownloadSourceSettingsInToView();

      btnDirectoryChange.Click += BtnDirectoryChangeClick;

      cmbDistributionServer.SelectedIndexChanged += CmbDistributionServerSelectedIndexChanged;
      cmbPatchSourceDistro.SelectedIndexChanged += CmbPatchSourceDistroSelectedIndexChanged;

      txtDirectory.TextChanged += TxtDownloadDirectoryChanged;
      txtCustomURL.TextChanged += TxtCustomURLTextChanged;
      txtPatchSourceCustom.TextChanged += TxtPatchSourceCustomTextChanged;

      chkConsoleAutoDownload.CheckedChanged += OnChangeMade;

      rbPatchSourceCustom.CheckedChanged += OptPatchSPFilesCheckedChanged;
      rbPatchSourceDistro.CheckedChanged += OptPatchSPFilesCheckedChanged;
      rbPatchSourceVendor.CheckedChanged += OptPatchSPFilesCheckedChanged;

      rbDefinitionsCalvavex.CheckedChanged += OptStdFilesCheckedChanged;
      rbDefinitionsCustomShare.CheckedChanged += OptStdFilesCheckedChanged;
      rbDefinitionsDistributionServer.CheckedChanged += OptStdFilesCheckedChanged;

      chkPredictivePatch.CheckedChanged += ChkPredictivePatchCheckedChanged;
    }

    protected override void SetResources()
    {
      btnHelp.SetImage(MELRERO.UI.UserControls.SvgImages.Help);
      btnAdd.SetImage(MELRERO.UI.UserControls.SvgImages.Plus);
      btnEdit.SetImage(MELRERO.UI.UserControls.SvgImages.Edit);
      btnDelete.SetImage(MELRERO.UI.UserControls.SvgImages.Delete);
      btnRunNow.SetImage(MELRERO.UI.UserControls.SvgImages.Play);
    }

    internal bool IsValid(StringBuilder message)
    {
      if(rbPatchSourceCustom.Checked)
      {
        if(string.IsNullOrEmpty(txtPatchSourceCustom.Text.Trim()))
        {
          message.Append(FormResources.DownloadFromCustomShareWarning);

          return false;
        }

        if(!IsValidUriSource(txtPatchSourceCustom.Text.Trim()))
        {
          message.Append(FormResources.InvalidCustomDefinitionsUri);

          return false;
        }
      }
      if(rbDefinitionsCustomShare.Checked)
      {
        if(string.IsNullOrEmpty(txtCustomURL.Text.Trim()))
        {
          message.Append(FormResources.DownloadFromCustomShareWarning);

          return false;
        }

        if(!IsValidUriSource(txtCustomURL.Text.Trim()))
        {
          message.Append(FormResources.InvalidCustomDefinitionsUri);

          return false;
        }
      }

      return true;
    }

    internal async Task ReloadAsync(CancellationToken cancellationToken = default)
    {
      cmbDistributionServer.SelectedIndexChanged -= CmbDistributionServerSelectedIndexChanged;
      cmbPatchSourceDistro.SelectedIndexChanged -= CmbPatchSourceDistroSelectedIndexChanged;

      await LoadDistributionServersViewAsync(cancellationToken).ConfigureAwait(true);
      ToggleDistributionServerSelectionOptions();

      cmbDistributionServer.SelectedIndexChanged += CmbDistributionServerSelectedIndexChanged;
      cmbPatchSourceDistro.SelectedIndexChanged += CmbPatchSourceDistroSelectedIndexChanged;
    }

    internal async Task<bool> SaveAsync()
    {
      if(!_result.DownloadsOptionsChanged)
        return true;

      // save
      _deploymentOptions.DownloadPath = txtDirectory.Text.Trim();
      _environmentSettings.AutoDownloadDataEnabled = chkConsoleAutoDownload.Checked;
      _environmentSettings.AutoDownloadPatchesEnabled = chkPredictivePatch.Checked;

      bool showOptionalDistroServWarning = false;

      // other defs
      if(rbDefinitionsCalvavex.Checked)
      {
        _locations.Result.DefinitionsDownloadSourceOption = DownloadSourceOption.CalvavexHostedContent;
        _locations.Result.DefinitionsDistributionServerId = 0;
      }
      else if(rbDefinitionsCustomShare.Checked)
      {
        _locations.Result.DefinitionsDownloadSourceOption = DownloadSourceOption.CustomSource;
        _locations.Result.DefinitionsDistributionServerId = 0;
      }
      else if(rbDefinitionsDistributionServer.Checked)
      {
        showOptionalDistroServWarning = true;

        _locations.Result.DefinitionsDownloadSourceOption = DownloadSourceOption.DistributionServer;

        if(cmbDistributionServer.SelectedItem is DistributionServerItem currentServer)
          _locations.Result.DefinitionsDistributionServerId = currentServer.Id;
      }

      _locations.Result.DefinitionsCustomLocation = txtCustomURL.Text;

      // prompt user if its okay to not have distro server selected if checkbox is checked
      if(showOptionalDistroServWarning && cmbDistributionServer.SelectedItem == null
                                       && STMessageBox.ShowContinueQuestion(this,
                                                                            FormResources.OptionalDistroServPrompt,
                                                                            FormResources.DistributionServerConfiguration) == DialogResult.No)
      {
        return false;
      }

      // patch locations
      if(rbPatchSourceVendor.Checked)
      {
        _locations.Result.PatchesDownloadSourceOption = DownloadSourceOption.VendorSite;
        _locations.Result.PatchesDistributionServerId = 0;
      }
      else if(rbPatchSourceDistro.Checked)
      {
        _locations.Result.PatchesDownloadSourceOption = DownloadSourceOption.DistributionServer;

        if(cmbPatchSourceDistro.SelectedItem is DistributionServerItem currentServer)
          _locations.Result.PatchesDistributionServerId = currentServer.Id;
      }
      else if(rbPatchSourceCustom.Checked)
      {
        _locations.Result.PatchesDownloadSourceOption = DownloadSourceOption.CustomSource;
        _locations.Result.PatchesDistributionServerId = 0;
      }

      _locations.Result.PatchesCustomLocation = txtPatchSourceCustom.Text;

      try
      {
        await _locations.Result.SaveAsync().ConfigureAwait(true);
      }
      catch(Exception ex) when(ex is NoRowsAffectedException || ex is StaleDataException)
      {
        string error = string.Format(CultureInfo.CurrentCulture,
                                     FormResources.ConcurrencyErrorSavingOptions,
                                     PropertiesController.GetApplicationName());

        Trace.Out().Verbose(error);
        STMessageBox.ShowError(this, error, FormResources.Error);

        return false;
      }

      return true;
    }

    private async void BtnAddClick(object sender, EventArgs e)
    {
      var state = await WF.AssignScheduleState.CreateAsync(FormResources.PrefixScheduleDownload + SyncOperation.AutoDownload.ToLocalizedString(),
                                                           CancellationToken.None).ConfigureAwait(true);

      state.AllowHourlyScheduling = true;

      using(var assignSchedule = new WF.AssignSchedule(state))
      {
        assignSchedule.ShowDialog(this);
      }

      if(state.Result == DialogResult.Cancel)
        return;

      state.Item.Operation = MELRERO.Services.Interfaces.Console.Scheduler.ScheduledOperationDto.Download;

      state.Item.ScheduledTaskDto.Description = SyncOperation.AutoDownload.ToLocalizedString();

      // add
      await SynchronizationServiceController.AddScheduledDownloadsAsync(new[] { state.Item },
                                                                        StateEventAggregator.Default,
                                                                        CancellationToken.None).ConfigureAwait(true);

      // reload
      await ReloadDownloadsAsync(CancellationToken.None).ConfigureAwait(true);
    }

    private async void BtnDeleteClick(object sender, EventArgs e)
    {
      var selectedItems = tlScheduledDownloads.GetSelected();
      if(selectedItems.Count == 0)
        return;

      // confirm
      if(STMessageBox.ShowDeleteQuestion(FindForm(),
                                         FormResources.PromptDeleteDownloadSchedules,
                                         FormResources.Delete) != DialogResult.Yes)
        return;

      // delete
      await SynchronizationServiceController.RemoveScheduledDownloadsAsync(selectedItems).ConfigureAwait(true);

      // reload
      await ReloadDownloadsAsync(CancellationToken.None).ConfigureAwait(true);
    }

    private void BtnDirectoryChangeClick(object sender, EventArgs e)
    {
      string directoryParent = FileDialogExtensions.BrowseForFolder(FormResources.SelectPatchDownloadDirectory, true, txtDirectory.Text);

      if(!string.IsNullOrEmpty(directoryParent) && IOExtensions.TestDirectory(this, directoryParent))
      {
        txtDirectory.Text = directoryParent;
      }
    }

    private async void BtnEditClick(object sender, EventArgs e)
    {
      // run through workflow
      var schedItem = tlScheduledDownloads.GetSelected().FirstOrDefault();
      if(schedItem == null)
        return;

      var state =
        new WF.AssignScheduleState(schedItem, FormResources.PrefixScheduleDownload + schedItem.Description)
        {
          AllowHourlyScheduling = true
        };

      using(var asssignSchedule = new WF.AssignSchedule(state))
      {
        asssignSchedule.ShowDialog(this);
      }

      if(state.Result == DialogResult.Cancel)
        return;

      // update
      await SynchronizationServiceController.UpdateScheduledOperationsAsync(new[] { schedItem },
                                                                            StateEventAggregator.Default).ConfigureAwait(true);

      // reload
      await ReloadDownloadsAsync(CancellationToken.None).ConfigureAwait(true);
    }

    private void BtnHelpPatchDownloadsClick(object sender, EventArgs e)
    {
      HelpController.ShowHelp(470);
    }

    private void BtnOpenClick(object sender, EventArgs e)
    {
      try
      {
        IOExtensions.OpenDirectory(txtDirectory.Text.Trim());
      }
      catch(BusinessObjects.UserViewableException ex)
      {
        STMessageBox.ShowError(this, ex.Message, FormResources.OpenDirectoryErrorCaption);
      }
    }

    private async void BtnRunNowClick(object sender, EventArgs e)
    {
      var selectedItems = tlScheduledDownloads.GetSelected();
      if(selectedItems.Count == 0)
        return;

      try
      {
        await SynchronizationServiceController.RunNowAsync(selectedItems).ConfigureAwait(true);
      }
      catch(Exception ex) when(!ex.IsCritical())
      {
        StateEventAggregator.Publish(new DelegatedExceptionMessage(ex));

        return;
      }

      StateEventAggregator.Publish(new Notification(FormResources.DownloadsWillComplete,
                                                    FormResources.Downloads,
                                                    MELRERO.UI.UserControls.SvgImages.DownloadGreen));
    }

    private async Task BuildScheduledViewAsync(ScheduleTaskItemModel model, CancellationToken cancellationToken)
    {
      tlScheduledDownloads.Bind(await model.SelectDownloadsAsync(StateEventAggregator.Default, cancellationToken).ConfigureAwait(true));
    }

    private void ChangeDlcName()
    {
      _result.NeedUiRefresh = true;

      OnChangeMade(this, EventArgs.Empty);
    }

    private void ChkPredictivePatchCheckedChanged(object sender, ItemClickEventArgs e)
    {
      OnChangeMade(sender, e);
    }

    private void CmbDistributionServerSelectedIndexChanged(object sender, EventArgs e)
    {
      OnChangeMade(sender, e);
      rbDefinitionsDistributionServer.Checked = true;
    }

    private void CmbPatchSourceDistroSelectedIndexChanged(object sender, EventArgs e)
    {
      OnChangeMade(sender, e);

      // works like a button though...
      rbPatchSourceDistro.Checked = true;
    }

    private static bool IsValidUriSource(string uri)
    {
      if(!Uri.TryCreate(uri, UriKind.Absolute, out Uri uriResult))
        return false;

      string scheme = uriResult.Scheme.ToUpperInvariant();

      if(scheme == "FILE" || scheme == "FTP" || scheme == "HTTP" || scheme == "HTTPS")
        return true;

      return false;
    }

    private async Task LoadDistributionServersViewAsync(CancellationToken cancellationToken)
    {
      var servers = await DistributionServerPresenter.SelectAllServersAvailableAsDownloadSourcesAsync(cancellationToken)
                                                     .ConfigureAwait(true);

      DistributionServerPresenter.PopulateDistributionServers(cmbDistributionServer, false, servers);
      DistributionServerPresenter.PopulateDistributionServers(cmbPatchSourceDistro, false, servers);
    }

    private void LoadDownloadSourceSettingsInToView()
    {
      txtCustomURL.Text = _locations.Result.DefinitionsCustomLocation;

      switch(_locations.Result.DefinitionsDownloadSourceOption)
      {
        case DownloadSourceOption.CalvavexHostedContent:
          rbDefinitionsCalvavex.Checked = true;
          break;

        case DownloadSourceOption.CustomSource:
          rbDefinitionsCustomShare.Checked = true;
          break;

        case DownloadSourceOption.DistributionServer:
          rbDefinitionsDistributionServer.Checked = true;
          break;

        default:
          rbDefinitionsCalvavex.Checked = true;
          break;
      }

      DistributionServerPresenter.SelectDistributionServer(cmbDistributionServer,
                                                           _locations.Result.DefinitionsDistributionServerId);

      DistributionServerPresenter.SelectDistributionServer(cmbPatchSourceDistro,
                                                           _locations.Result.PatchesDistributionServerId);

      switch(_locations.Result.PatchesDownloadSourceOption)
      {
        case DownloadSourceOption.CustomSource:
          rbPatchSourceCustom.Checked = true;
          break;

        case DownloadSourceOption.DistributionServer:
          rbPatchSourceDistro.Checked = true;
          break;

        default:
          rbPatchSourceVendor.Checked = true;
          break;
      }

      ToggleDistributionServerSelectionOptions();

      txtPatchSourceCustom.Text = _locations.Result.PatchesCustomLocation;
    }

    private void OptPatchSPFilesCheckedChanged(object sender, EventArgs e)
    {
      if(((STRadioButton)sender).Checked)
        OnChangeMade(sender, e);
    }

    private void OptStdFilesCheckedChanged(object sender, EventArgs e)
    {
      OnChangeMade(sender, e);
    }

    private async Task ReloadDownloadsAsync(CancellationToken cancellationToken)
    {
      // staging only for the scheduled task item models
      var model = await SynchronizationServiceController.FindScheduledDownloadsAsync(StateEventAggregator.Default)
                                                        .ConfigureAwait(true);

      // now build the view
      await BuildScheduledViewAsync(model, cancellationToken).ConfigureAwait(true);
    }

    private void TlScheduledDownloadsMouseDoubleClick(object sender, MouseEventArgs e)
    {
      if(!tlScheduledDownloads.IsDoubleClickable(e))
        return;

      btnEdit.PerformClick();
    }

    private void TlScheduledDownloadsSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      var items = tlScheduledDownloads.GetSelected();

      btnEdit.Enabled = items.Count == 1;
      btnDelete.Enabled = items.AnyFast();
      btnRunNow.Enabled = btnDelete.Enabled;
    }

    private void ToggleDistributionServerSelectionOptions()
    {
      var currentCount = cmbDistributionServer.Items.Count;
      rbDefinitionsDistributionServer.Enabled = currentCount > 0;

      // if radio button was checked and there are no distro servers shown, revert
      // back to Calvavex as the selection from dist servers is no longer available as a choice.
      if(rbDefinitionsDistributionServer.Checked && !rbDefinitionsDistributionServer.Enabled)
        rbDefinitionsCalvavex.Checked = true;

      currentCount = cmbPatchSourceDistro.Items.Count;
      rbPatchSourceDistro.Enabled = currentCount > 0;

      if(rbPatchSourceDistro.Checked && !rbPatchSourceDistro.Enabled)
        rbPatchSourceVendor.Checked = true;
    }

    private void TxtCustomURLTextChanged(object sender, EventArgs e)
    {
      OnChangeMade(sender, e);

      rbDefinitionsCustomShare.Checked = true;
    }

    private void TxtDownloadDirectoryChanged(object sender, EventArgs e)
    {
      ChangeDlcName();
    }

    private void TxtPatchSourceCustomTextChanged(object sender, EventArgs e)
    {
      OnChangeMade(sender, e);

      rbPatchSourceCustom.Checked = true;
    }

    protected override void Dispose(bool disposing)
    {
      tlScheduledDownloads.MouseDoubleClick -= TlScheduledDownloadsMouseDoubleClick;

      if(disposing && (components != null))
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadsOptions));
      rbPatchSourceVendor = new STRadioButton();
      pnlDownloadOptions = new STLayoutControl();
      btnOpen = new STSimpleButton();
      tlScheduledDownloads = new WF.ScheduledTaskItemGridView();
      tsScheduledDownloads = new StandaloneBarDockControl();
      bm = new STBarManager(components);
      bar = new Bar();
      btnAdd = new BarButtonItem();
      btnEdit = new BarButtonItem();
      btnDelete = new BarButtonItem();
      btnRunNow = new BarButtonItem();
      chkPredictivePatch = new BarCheckItem();
      barDockControlTop = new BarDockControl();
      barDockControlBottom = new BarDockControl();
      barDockControlLeft = new BarDockControl();
      barDockControlRight = new BarDockControl();
      tt = new DevExpress.Utils.ToolTipController(components);
      btnHelp = new STHelpButton();
      cmbPatchSourceDistro = new STComboBox();
      rbPatchSourceDistro = new STRadioButton();
      txtPatchSourceCustom = new STTextBox();
      rbPatchSourceCustom = new STRadioButton();
      cmbDistributionServer = new STComboBox();
      rbDefinitionsDistributionServer = new STRadioButton();
      txtCustomURL = new STTextBox();
      rbDefinitionsCustomShare = new STRadioButton();
      rbDefinitionsCalvavex = new STRadioButton();
      chkConsoleAutoDownload = new STCheckBox();
      txtDirectory = new STTextBox();
      btnDirectoryChange = new STSimpleButton();
      root = new STLayoutControlGroup();
      grpDefinitionSource = new STLayoutControlGroup();
      lcRbDefinitionsCalvavex = new DevExpress.XtraLayout.LayoutControlItem();
      lcChkConsoleAutoDownload = new DevExpress.XtraLayout.LayoutControlItem();
      lcRbDefinitionsCustomShare = new DevExpress.XtraLayout.LayoutControlItem();
      lcTxtCustomURL = new DevExpress.XtraLayout.LayoutControlItem();
      lcRbDefinitionsDistributionServer = new DevExpress.XtraLayout.LayoutControlItem();
      lcCmbDistributionServer = new DevExpress.XtraLayout.LayoutControlItem();
      grpPatchOptions = new STLayoutControlGroup();
      lcTxtDirectory = new DevExpress.XtraLayout.LayoutControlItem();
      lcBtnHelp = new DevExpress.XtraLayout.LayoutControlItem();
      lcBtnOpen = new DevExpress.XtraLayout.LayoutControlItem();
      lcBtnDirectoryChange = new DevExpress.XtraLayout.LayoutControlItem();
      grpPatchSource = new STLayoutControlGroup();
      lcCmbPatchSourceDistro = new DevExpress.XtraLayout.LayoutControlItem();
      lcRbPatchSourceDistro = new DevExpress.XtraLayout.LayoutControlItem();
      lcTxtPatchSourceCustom = new DevExpress.XtraLayout.LayoutControlItem();
      lcRbPatchSourceCustom = new DevExpress.XtraLayout.LayoutControlItem();
      lcRbPatchSourceVendor = new DevExpress.XtraLayout.LayoutControlItem();
      grpDownloadSchedule = new STLayoutControlGroup();
      lcTsScheduledDownloads = new DevExpress.XtraLayout.LayoutControlItem();
      lcTlScheduledDownloads = new DevExpress.XtraLayout.LayoutControlItem();
      ((System.ComponentModel.ISupportInitialize)rbPatchSourceVendor.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)pnlDownloadOptions).BeginInit();
      pnlDownloadOptions.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)bm).BeginInit();
      ((System.ComponentModel.ISupportInitialize)cmbPatchSourceDistro.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)rbPatchSourceDistro.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)txtPatchSourceCustom.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)rbPatchSourceCustom.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)cmbDistributionServer.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)rbDefinitionsDistributionServer.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)txtCustomURL.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)rbDefinitionsCustomShare.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)rbDefinitionsCalvavex.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)chkConsoleAutoDownload.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)txtDirectory.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)root).BeginInit();
      ((System.ComponentModel.ISupportInitialize)grpDefinitionSource).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lcRbDefinitionsCalvavex).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lcChkConsoleAutoDownload).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lcRbDefinitionsCustomShare).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lcTxtCustomURL).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lcRbDefinitionsDistributionServer).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lcCmbDistributionServer).BeginInit();
      ((System.ComponentModel.ISupportInitialize)grpPatchOptions).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lcTxtDirectory).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lcBtnHelp).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lcBtnOpen).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lcBtnDirectoryChange).BeginInit();
      ((System.ComponentModel.ISupportInitialize)grpPatchSource).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lcCmbPatchSourceDistro).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lcRbPatchSourceDistro).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lcTxtPatchSourceCustom).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lcRbPatchSourceCustom).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lcRbPatchSourceVendor).BeginInit();
      ((System.ComponentModel.ISupportInitialize)grpDownloadSchedule).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lcTsScheduledDownloads).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lcTlScheduledDownloads).BeginInit();
      SuspendLayout();
      //
      // rbPatchSourceVendor
      //
      rbPatchSourceVendor.AutoSizeInLayoutControl = true;
      resources.ApplyResources(rbPatchSourceVendor, "rbPatchSourceVendor");
      rbPatchSourceVendor.Name = "rbPatchSourceVendor";
      rbPatchSourceVendor.Properties.AccessibleRole = AccessibleRole.RadioButton;
      rbPatchSourceVendor.Properties.Caption = resources.GetString("rbPatchSourceVendor.Properties.Caption");
      rbPatchSourceVendor.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      rbPatchSourceVendor.StyleController = pnlDownloadOptions;
      //
      // pnlDownloadOptions
      //
      pnlDownloadOptions.AllowCustomization = false;
      pnlDownloadOptions.Controls.Add(btnOpen);
      pnlDownloadOptions.Controls.Add(tlScheduledDownloads);
      pnlDownloadOptions.Controls.Add(tsScheduledDownloads);
      pnlDownloadOptions.Controls.Add(btnHelp);
      pnlDownloadOptions.Controls.Add(cmbPatchSourceDistro);
      pnlDownloadOptions.Controls.Add(rbPatchSourceDistro);
      pnlDownloadOptions.Controls.Add(txtPatchSourceCustom);
      pnlDownloadOptions.Controls.Add(rbPatchSourceCustom);
      pnlDownloadOptions.Controls.Add(rbPatchSourceVendor);
      pnlDownloadOptions.Controls.Add(cmbDistributionServer);
      pnlDownloadOptions.Controls.Add(rbDefinitionsDistributionServer);
      pnlDownloadOptions.Controls.Add(txtCustomURL);
      pnlDownloadOptions.Controls.Add(rbDefinitionsCustomShare);
      pnlDownloadOptions.Controls.Add(rbDefinitionsCalvavex);
      pnlDownloadOptions.Controls.Add(chkConsoleAutoDownload);
      pnlDownloadOptions.Controls.Add(txtDirectory);
      pnlDownloadOptions.Controls.Add(btnDirectoryChange);
      resources.ApplyResources(pnlDownloadOptions, "pnlDownloadOptions");
      pnlDownloadOptions.Name = "pnlDownloadOptions";
      pnlDownloadOptions.Root = root;
      //
      // btnOpen
      //
      btnOpen.AutoWidthInLayoutControl = true;
      resources.ApplyResources(btnOpen, "btnOpen");
      btnOpen.Name = "btnOpen";
      btnOpen.StyleController = pnlDownloadOptions;
      btnOpen.Click += BtnOpenClick;
      //
      // tlScheduledDownloads
      //
      resources.ApplyResources(tlScheduledDownloads, "tlScheduledDownloads");
      tlScheduledDownloads.Name = "tlScheduledDownloads";
      tlScheduledDownloads.SelectionChanged += TlScheduledDownloadsSelectionChanged;
      //
      // tsScheduledDownloads
      //
      tsScheduledDownloads.CausesValidation = false;
      resources.ApplyResources(tsScheduledDownloads, "tsScheduledDownloads");
      tsScheduledDownloads.Manager = bm;
      tsScheduledDownloads.Name = "tsScheduledDownloads";
      //
      // bm
      //
      bm.AllowCustomization = false;
      bm.AllowMoveBarOnToolbar = false;
      bm.AllowQuickCustomization = false;
      bm.Bars.AddRange(new Bar[] { bar });
      bm.DockControls.Add(barDockControlTop);
      bm.DockControls.Add(barDockControlBottom);
      bm.DockControls.Add(barDockControlLeft);
      bm.DockControls.Add(barDockControlRight);
      bm.DockControls.Add(tsScheduledDownloads);
      bm.Form = this;
      bm.Items.AddRange(new BarItem[] { btnAdd, btnEdit, btnDelete, btnRunNow, chkPredictivePatch });
      bm.MaxItemId = 17;
      bm.ToolTipController = tt;
      //
      // bar
      //
      bar.BarName = "Main menu";
      bar.DockCol = 0;
      bar.DockRow = 0;
      bar.DockStyle = BarDockStyle.Standalone;
      bar.LinksPersistInfo.AddRange(new LinkPersistInfo[]
      {
        new LinkPersistInfo(BarLinkUserDefines.PaintStyle, btnAdd, BarItemPaintStyle.CaptionGlyph),
        new LinkPersistInfo(BarLinkUserDefines.PaintStyle, btnEdit, BarItemPaintStyle.CaptionGlyph),
        new LinkPersistInfo(BarLinkUserDefines.PaintStyle, btnDelete, BarItemPaintStyle.CaptionGlyph),
        new LinkPersistInfo(btnRunNow, true),
        new LinkPersistInfo(BarLinkUserDefines.PaintStyle | BarLinkUserDefines.KeyTip, chkPredictivePatch, "", true, true, true, 0, null, BarItemPaintStyle.CaptionGlyph, "", "")
      });
      bar.OptionsBar.AllowQuickCustomization = false;
      bar.OptionsBar.DisableClose = true;
      bar.OptionsBar.DisableCustomization = true;
      bar.OptionsBar.DrawDragBorder = false;
      bar.OptionsBar.MultiLine = true;
      bar.OptionsBar.UseWholeRow = true;
      bar.StandaloneBarDockControl = tsScheduledDownloads;
      resources.ApplyResources(bar, "bar");
      //
      // btnAdd
      //
      resources.ApplyResources(btnAdd, "btnAdd");
      btnAdd.Id = 9;
      btnAdd.Name = "btnAdd";
      //
      // btnEdit
      //
      resources.ApplyResources(btnEdit, "btnEdit");
      btnEdit.Id = 11;
      btnEdit.Name = "btnEdit";
      //
      // btnDelete
      //
      resources.ApplyResources(btnDelete, "btnDelete");
      btnDelete.Id = 12;
      btnDelete.Name = "btnDelete";
      //
      // btnRunNow
      //
      resources.ApplyResources(btnRunNow, "btnRunNow");
      btnRunNow.Id = 13;
      btnRunNow.Name = "btnRunNow";
      //
      // chkPredictivePatch
      //
      resources.ApplyResources(chkPredictivePatch, "chkPredictivePatch");
      chkPredictivePatch.CheckBoxVisibility = CheckBoxVisibility.BeforeText;
      chkPredictivePatch.Id = 15;
      chkPredictivePatch.Name = "chkPredictivePatch";
      chkPredictivePatch.PaintStyle = BarItemPaintStyle.Caption;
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
      // tt
      //
      tt.ToolTipStyle = DevExpress.Utils.ToolTipStyle.WindowsXP;
      tt.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
      //
      // btnHelp
      //
      btnHelp.AllowFocus = false;
      resources.ApplyResources(btnHelp, "btnHelp");
      btnHelp.Name = "btnHelp";
      btnHelp.StyleController = pnlDownloadOptions;
      btnHelp.Click += BtnHelpPatchDownloadsClick;
      //
      // cmbPatchSourceDistro
      //
      resources.ApplyResources(cmbPatchSourceDistro, "cmbPatchSourceDistro");
      cmbPatchSourceDistro.Name = "cmbPatchSourceDistro";
      cmbPatchSourceDistro.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      cmbPatchSourceDistro.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
      {
        new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cmbPatchSourceDistro.Properties.Buttons"))
      });
      cmbPatchSourceDistro.Properties.PopupFormMinSize = new System.Drawing.Size(300, 40);
      cmbPatchSourceDistro.Properties.PopupSizeable = true;
      cmbPatchSourceDistro.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      cmbPatchSourceDistro.StyleController = pnlDownloadOptions;
      //
      // rbPatchSourceDistro
      //
      rbPatchSourceDistro.AutoSizeInLayoutControl = true;
      resources.ApplyResources(rbPatchSourceDistro, "rbPatchSourceDistro");
      rbPatchSourceDistro.Name = "rbPatchSourceDistro";
      rbPatchSourceDistro.Properties.AccessibleRole = AccessibleRole.RadioButton;
      rbPatchSourceDistro.Properties.Caption = resources.GetString("rbPatchSourceDistro.Properties.Caption");
      rbPatchSourceDistro.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      rbPatchSourceDistro.StyleController = pnlDownloadOptions;
      //
      // txtPatchSourceCustom
      //
      resources.ApplyResources(txtPatchSourceCustom, "txtPatchSourceCustom");
      txtPatchSourceCustom.MaxLength = 0;
      txtPatchSourceCustom.Name = "txtPatchSourceCustom";
      txtPatchSourceCustom.StyleController = pnlDownloadOptions;
      txtPatchSourceCustom.UseSystemPasswordChar = false;
      //
      // rbPatchSourceCustom
      //
      rbPatchSourceCustom.AutoSizeInLayoutControl = true;
      resources.ApplyResources(rbPatchSourceCustom, "rbPatchSourceCustom");
      rbPatchSourceCustom.Name = "rbPatchSourceCustom";
      rbPatchSourceCustom.Properties.AccessibleRole = AccessibleRole.RadioButton;
      rbPatchSourceCustom.Properties.Caption = resources.GetString("rbPatchSourceCustom.Properties.Caption");
      rbPatchSourceCustom.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      rbPatchSourceCustom.StyleController = pnlDownloadOptions;
      //
      // cmbDistributionServer
      //
      resources.ApplyResources(cmbDistributionServer, "cmbDistributionServer");
      cmbDistributionServer.Name = "cmbDistributionServer";
      cmbDistributionServer.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      cmbDistributionServer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
      {
        new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cmbDistributionServer.Properties.Buttons"))
      });
      cmbDistributionServer.Properties.PopupFormMinSize = new System.Drawing.Size(400, 40);
      cmbDistributionServer.Properties.PopupSizeable = true;
      cmbDistributionServer.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      cmbDistributionServer.StyleController = pnlDownloadOptions;
      //
      // rbDefinitionsDistributionServer
      //
      rbDefinitionsDistributionServer.AutoSizeInLayoutControl = true;
      resources.ApplyResources(rbDefinitionsDistributionServer, "rbDefinitionsDistributionServer");
      rbDefinitionsDistributionServer.Name = "rbDefinitionsDistributionServer";
      rbDefinitionsDistributionServer.Properties.AccessibleRole = AccessibleRole.RadioButton;
      rbDefinitionsDistributionServer.Properties.Caption = resources.GetString("rbDefinitionsDistributionServer.Properties.Caption");
      rbDefinitionsDistributionServer.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      rbDefinitionsDistributionServer.StyleController = pnlDownloadOptions;
      //
      // txtCustomURL
      //
      resources.ApplyResources(txtCustomURL, "txtCustomURL");
      txtCustomURL.MaxLength = 0;
      txtCustomURL.Name = "txtCustomURL";
      txtCustomURL.StyleController = pnlDownloadOptions;
      txtCustomURL.UseSystemPasswordChar = false;
      //
      // rbDefinitionsCustomShare
      //
      rbDefinitionsCustomShare.AutoSizeInLayoutControl = true;
      resources.ApplyResources(rbDefinitionsCustomShare, "rbDefinitionsCustomShare");
      rbDefinitionsCustomShare.Name = "rbDefinitionsCustomShare";
      rbDefinitionsCustomShare.Properties.AccessibleRole = AccessibleRole.RadioButton;
      rbDefinitionsCustomShare.Properties.Caption = resources.GetString("rbDefinitionsCustomShare.Properties.Caption");
      rbDefinitionsCustomShare.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      rbDefinitionsCustomShare.StyleController = pnlDownloadOptions;
      //
      // rbDefinitionsCalvavex
      //
      rbDefinitionsCalvavex.AutoSizeInLayoutControl = true;
      resources.ApplyResources(rbDefinitionsCalvavex, "rbDefinitionsCalvavex");
      rbDefinitionsCalvavex.Name = "rbDefinitionsCalvavex";
      rbDefinitionsCalvavex.Properties.AccessibleRole = AccessibleRole.RadioButton;
      rbDefinitionsCalvavex.Properties.Caption = resources.GetString("rbDefinitionsCalvavex.Properties.Caption");
      rbDefinitionsCalvavex.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      rbDefinitionsCalvavex.StyleController = pnlDownloadOptions;
      //
      // chkConsoleAutoDownload
      //
      chkConsoleAutoDownload.AutoSizeInLayoutControl = true;
      resources.ApplyResources(chkConsoleAutoDownload, "chkConsoleAutoDownload");
      chkConsoleAutoDownload.Name = "chkConsoleAutoDownload";
      chkConsoleAutoDownload.Properties.AccessibleRole = AccessibleRole.CheckButton;
      chkConsoleAutoDownload.Properties.AutoWidth = true;
      chkConsoleAutoDownload.Properties.Caption = resources.GetString("chkConsoleAutoDownload.Properties.Caption");
      chkConsoleAutoDownload.StyleController = pnlDownloadOptions;
      //
      // txtDirectory
      //
      resources.ApplyResources(txtDirectory, "txtDirectory");
      txtDirectory.MaxLength = 0;
      txtDirectory.Name = "txtDirectory";
      txtDirectory.StyleController = pnlDownloadOptions;
      txtDirectory.UseSystemPasswordChar = false;
      //
      // btnDirectoryChange
      //
      resources.ApplyResources(btnDirectoryChange, "btnDirectoryChange");
      btnDirectoryChange.AutoWidthInLayoutControl = true;
      btnDirectoryChange.Name = "btnDirectoryChange";
      btnDirectoryChange.StyleController = pnlDownloadOptions;
      //
      // root
      //
      root.AppearanceGroup.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("root.AppearanceGroup.FontStyleDelta");
      root.AppearanceGroup.Options.UseFont = true;
      resources.ApplyResources(root, "root");
      root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { grpDefinitionSource, grpPatchOptions, grpPatchSource, grpDownloadSchedule });
      root.Name = "root";
      root.Size = new System.Drawing.Size(1594, 1362);
      //
      // grpDefinitionSource
      //
      grpDefinitionSource.AppearanceGroup.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("grpDefinitionSource.AppearanceGroup.FontStyleDelta");
      grpDefinitionSource.AppearanceGroup.Options.UseFont = true;
      resources.ApplyResources(grpDefinitionSource, "grpDefinitionSource");
      grpDefinitionSource.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
      {
        lcRbDefinitionsCalvavex, lcChkConsoleAutoDownload, lcRbDefinitionsCustomShare, lcTxtCustomURL, lcRbDefinitionsDistributionServer, lcCmbDistributionServer
      });
      grpDefinitionSource.Location = new System.Drawing.Point(0, 140);
      grpDefinitionSource.Name = "grpDefinitionSource";
      grpDefinitionSource.Size = new System.Drawing.Size(1576, 332);
      //
      // lcRbDefinitionsCalvavex
      //
      lcRbDefinitionsCalvavex.Control = rbDefinitionsCalvavex;
      lcRbDefinitionsCalvavex.Location = new System.Drawing.Point(0, 44);
      lcRbDefinitionsCalvavex.Name = "lcRbDefinitionsCalvavex";
      lcRbDefinitionsCalvavex.Size = new System.Drawing.Size(1552, 44);
      lcRbDefinitionsCalvavex.TextSize = new System.Drawing.Size(0, 0);
      lcRbDefinitionsCalvavex.TextVisible = false;
      //
      // lcChkConsoleAutoDownload
      //
      lcChkConsoleAutoDownload.Control = chkConsoleAutoDownload;
      lcChkConsoleAutoDownload.Location = new System.Drawing.Point(0, 0);
      lcChkConsoleAutoDownload.Name = "lcChkConsoleAutoDownload";
      lcChkConsoleAutoDownload.Size = new System.Drawing.Size(1552, 44);
      lcChkConsoleAutoDownload.TextSize = new System.Drawing.Size(0, 0);
      lcChkConsoleAutoDownload.TextVisible = false;
      //
      // lcRbDefinitionsCustomShare
      //
      lcRbDefinitionsCustomShare.Control = rbDefinitionsCustomShare;
      lcRbDefinitionsCustomShare.Location = new System.Drawing.Point(0, 88);
      lcRbDefinitionsCustomShare.Name = "lcRbDefinitionsCustomShare";
      lcRbDefinitionsCustomShare.Size = new System.Drawing.Size(1552, 44);
      lcRbDefinitionsCustomShare.TextSize = new System.Drawing.Size(0, 0);
      lcRbDefinitionsCustomShare.TextVisible = false;
      //
      // lcTxtCustomURL
      //
      lcTxtCustomURL.Control = txtCustomURL;
      lcTxtCustomURL.Location = new System.Drawing.Point(0, 132);
      lcTxtCustomURL.Name = "lcTxtCustomURL";
      lcTxtCustomURL.Size = new System.Drawing.Size(1552, 44);
      lcTxtCustomURL.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
      lcTxtCustomURL.TextSize = new System.Drawing.Size(0, 0);
      lcTxtCustomURL.TextVisible = false;
      //
      // lcRbDefinitionsDistributionServer
      //
      lcRbDefinitionsDistributionServer.Control = rbDefinitionsDistributionServer;
      lcRbDefinitionsDistributionServer.Location = new System.Drawing.Point(0, 176);
      lcRbDefinitionsDistributionServer.Name = "lcRbDefinitionsDistributionServer";
      lcRbDefinitionsDistributionServer.Size = new System.Drawing.Size(1552, 44);
      lcRbDefinitionsDistributionServer.TextSize = new System.Drawing.Size(0, 0);
      lcRbDefinitionsDistributionServer.TextVisible = false;
      //
      // lcCmbDistributionServer
      //
      lcCmbDistributionServer.Control = cmbDistributionServer;
      lcCmbDistributionServer.Location = new System.Drawing.Point(0, 220);
      lcCmbDistributionServer.Name = "lcCmbDistributionServer";
      lcCmbDistributionServer.Size = new System.Drawing.Size(1552, 44);
      lcCmbDistributionServer.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
      lcCmbDistributionServer.TextSize = new System.Drawing.Size(0, 0);
      lcCmbDistributionServer.TextVisible = false;
      //
      // grpPatchOptions
      //
      grpPatchOptions.AppearanceGroup.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("grpPatchOptions.AppearanceGroup.FontStyleDelta");
      grpPatchOptions.AppearanceGroup.Options.UseFont = true;
      resources.ApplyResources(grpPatchOptions, "grpPatchOptions");
      grpPatchOptions.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { lcTxtDirectory, lcBtnHelp, lcBtnOpen, lcBtnDirectoryChange });
      grpPatchOptions.Location = new System.Drawing.Point(0, 0);
      grpPatchOptions.Name = "grpPatchOptions";
      grpPatchOptions.Size = new System.Drawing.Size(1576, 140);
      //
      // lcTxtDirectory
      //
      lcTxtDirectory.Control = txtDirectory;
      resources.ApplyResources(lcTxtDirectory, "lcTxtDirectory");
      lcTxtDirectory.Location = new System.Drawing.Point(0, 0);
      lcTxtDirectory.Name = "lcTxtDirectory";
      lcTxtDirectory.Size = new System.Drawing.Size(1219, 72);
      lcTxtDirectory.TextLocation = DevExpress.Utils.Locations.Top;
      lcTxtDirectory.TextSize = new System.Drawing.Size(245, 25);
      //
      // lcBtnHelp
      //
      lcBtnHelp.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
      lcBtnHelp.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
      lcBtnHelp.Control = btnHelp;
      lcBtnHelp.Location = new System.Drawing.Point(1527, 0);
      lcBtnHelp.Name = "lcBtnHelp";
      lcBtnHelp.Size = new System.Drawing.Size(25, 72);
      lcBtnHelp.TextSize = new System.Drawing.Size(0, 0);
      lcBtnHelp.TextVisible = false;
      //
      // lcBtnOpen
      //
      lcBtnOpen.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
      lcBtnOpen.Control = btnOpen;
      resources.ApplyResources(lcBtnOpen, "lcBtnOpen");
      lcBtnOpen.Location = new System.Drawing.Point(1371, 0);
      lcBtnOpen.Name = "lcBtnOpen";
      lcBtnOpen.Size = new System.Drawing.Size(156, 72);
      lcBtnOpen.TextSize = new System.Drawing.Size(0, 0);
      lcBtnOpen.TextVisible = false;
      //
      // lcBtnDirectoryChange
      //
      lcBtnDirectoryChange.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
      lcBtnDirectoryChange.Control = btnDirectoryChange;
      resources.ApplyResources(lcBtnDirectoryChange, "lcBtnDirectoryChange");
      lcBtnDirectoryChange.Location = new System.Drawing.Point(1219, 0);
      lcBtnDirectoryChange.Name = "lcBtnDirectoryChange";
      lcBtnDirectoryChange.Size = new System.Drawing.Size(152, 72);
      lcBtnDirectoryChange.TextSize = new System.Drawing.Size(0, 0);
      lcBtnDirectoryChange.TextVisible = false;
      //
      // grpPatchSource
      //
      grpPatchSource.AppearanceGroup.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("grpPatchSource.AppearanceGroup.FontStyleDelta");
      grpPatchSource.AppearanceGroup.Options.UseFont = true;
      resources.ApplyResources(grpPatchSource, "grpPatchSource");
      grpPatchSource.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
      {
        lcCmbPatchSourceDistro, lcRbPatchSourceDistro, lcTxtPatchSourceCustom, lcRbPatchSourceCustom, lcRbPatchSourceVendor
      });
      grpPatchSource.Location = new System.Drawing.Point(0, 472);
      grpPatchSource.Name = "grpPatchSource";
      grpPatchSource.Size = new System.Drawing.Size(1576, 288);
      //
      // lcCmbPatchSourceDistro
      //
      lcCmbPatchSourceDistro.Control = cmbPatchSourceDistro;
      lcCmbPatchSourceDistro.Location = new System.Drawing.Point(0, 176);
      lcCmbPatchSourceDistro.Name = "lcCmbPatchSourceDistro";
      lcCmbPatchSourceDistro.Size = new System.Drawing.Size(1552, 44);
      lcCmbPatchSourceDistro.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
      lcCmbPatchSourceDistro.TextSize = new System.Drawing.Size(0, 0);
      lcCmbPatchSourceDistro.TextVisible = false;
      //
      // lcRbPatchSourceDistro
      //
      lcRbPatchSourceDistro.Control = rbPatchSourceDistro;
      lcRbPatchSourceDistro.Location = new System.Drawing.Point(0, 132);
      lcRbPatchSourceDistro.Name = "lcRbPatchSourceDistro";
      lcRbPatchSourceDistro.Size = new System.Drawing.Size(1552, 44);
      lcRbPatchSourceDistro.TextSize = new System.Drawing.Size(0, 0);
      lcRbPatchSourceDistro.TextVisible = false;
      //
      // lcTxtPatchSourceCustom
      //
      lcTxtPatchSourceCustom.Control = txtPatchSourceCustom;
      lcTxtPatchSourceCustom.Location = new System.Drawing.Point(0, 88);
      lcTxtPatchSourceCustom.Name = "lcTxtPatchSourceCustom";
      lcTxtPatchSourceCustom.Size = new System.Drawing.Size(1552, 44);
      lcTxtPatchSourceCustom.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
      lcTxtPatchSourceCustom.TextSize = new System.Drawing.Size(0, 0);
      lcTxtPatchSourceCustom.TextVisible = false;
      //
      // lcRbPatchSourceCustom
      //
      lcRbPatchSourceCustom.Control = rbPatchSourceCustom;
      lcRbPatchSourceCustom.Location = new System.Drawing.Point(0, 44);
      lcRbPatchSourceCustom.Name = "lcRbPatchSourceCustom";
      lcRbPatchSourceCustom.Size = new System.Drawing.Size(1552, 44);
      lcRbPatchSourceCustom.TextSize = new System.Drawing.Size(0, 0);
      lcRbPatchSourceCustom.TextVisible = false;
      //
      // lcRbPatchSourceVendor
      //
      lcRbPatchSourceVendor.Control = rbPatchSourceVendor;
      lcRbPatchSourceVendor.Location = new System.Drawing.Point(0, 0);
      lcRbPatchSourceVendor.Name = "lcRbPatchSourceVendor";
      lcRbPatchSourceVendor.Size = new System.Drawing.Size(1552, 44);
      lcRbPatchSourceVendor.TextSize = new System.Drawing.Size(0, 0);
      lcRbPatchSourceVendor.TextVisible = false;
      //
      // grpDownloadSchedule
      //
      grpDownloadSchedule.AppearanceGroup.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("grpDownloadSchedule.AppearanceGroup.FontStyleDelta");
      grpDownloadSchedule.AppearanceGroup.Options.UseFont = true;
      resources.ApplyResources(grpDownloadSchedule, "grpDownloadSchedule");
      grpDownloadSchedule.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { lcTsScheduledDownloads, lcTlScheduledDownloads });
      grpDownloadSchedule.Location = new System.Drawing.Point(0, 760);
      grpDownloadSchedule.Name = "grpDownloadSchedule";
      grpDownloadSchedule.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      grpDownloadSchedule.Size = new System.Drawing.Size(1576, 540);
      //
      // lcTsScheduledDownloads
      //
      lcTsScheduledDownloads.Control = tsScheduledDownloads;
      lcTsScheduledDownloads.Location = new System.Drawing.Point(0, 0);
      lcTsScheduledDownloads.Name = "lcTsScheduledDownloads";
      lcTsScheduledDownloads.Size = new System.Drawing.Size(1572, 42);
      lcTsScheduledDownloads.TextSize = new System.Drawing.Size(0, 0);
      lcTsScheduledDownloads.TextVisible = false;
      //
      // lcTlScheduledDownloads
      //
      lcTlScheduledDownloads.Control = tlScheduledDownloads;
      lcTlScheduledDownloads.Location = new System.Drawing.Point(0, 42);
      lcTlScheduledDownloads.Name = "lcTlScheduledDownloads";
      lcTlScheduledDownloads.Size = new System.Drawing.Size(1572, 450);
      lcTlScheduledDownloads.TextSize = new System.Drawing.Size(0, 0);
      lcTlScheduledDownloads.TextVisible = false;
      //
      // DownloadsOptions
      //
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(pnlDownloadOptions);
      Controls.Add(barDockControlLeft);
      Controls.Add(barDockControlRight);
      Controls.Add(barDockControlBottom);
      Controls.Add(barDockControlTop);
      Name = "DownloadsOptions";
      ((System.ComponentModel.ISupportInitialize)rbPatchSourceVendor.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)pnlDownloadOptions).EndInit();
      pnlDownloadOptions.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)bm).EndInit();
      ((System.ComponentModel.ISupportInitialize)cmbPatchSourceDistro.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)rbPatchSourceDistro.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)txtPatchSourceCustom.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)rbPatchSourceCustom.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)cmbDistributionServer.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)rbDefinitionsDistributionServer.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)txtCustomURL.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)rbDefinitionsCustomShare.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)rbDefinitionsCalvavex.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)chkConsoleAutoDownload.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)txtDirectory.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)root).EndInit();
      ((System.ComponentModel.ISupportInitialize)grpDefinitionSource).EndInit();
      ((System.ComponentModel.ISupportInitialize)lcRbDefinitionsCalvavex).EndInit();
      ((System.ComponentModel.ISupportInitialize)lcChkConsoleAutoDownload).EndInit();
      ((System.ComponentModel.ISupportInitialize)lcRbDefinitionsCustomShare).EndInit();
      ((System.ComponentModel.ISupportInitialize)lcTxtCustomURL).EndInit();
      ((System.ComponentModel.ISupportInitialize)lcRbDefinitionsDistributionServer).EndInit();
      ((System.ComponentModel.ISupportInitialize)lcCmbDistributionServer).EndInit();
      ((System.ComponentModel.ISupportInitialize)grpPatchOptions).EndInit();
      ((System.ComponentModel.ISupportInitialize)lcTxtDirectory).EndInit();
      ((System.ComponentModel.ISupportInitialize)lcBtnHelp).EndInit();
      ((System.ComponentModel.ISupportInitialize)lcBtnOpen).EndInit();
      ((System.ComponentModel.ISupportInitialize)lcBtnDirectoryChange).EndInit();
      ((System.ComponentModel.ISupportInitialize)grpPatchSource).EndInit();
      ((System.ComponentModel.ISupportInitialize)lcCmbPatchSourceDistro).EndInit();
      ((System.ComponentModel.ISupportInitialize)lcRbPatchSourceDistro).EndInit();
      ((System.ComponentModel.ISupportInitialize)lcTxtPatchSourceCustom).EndInit();
      ((System.ComponentModel.ISupportInitialize)lcRbPatchSourceCustom).EndInit();
      ((System.ComponentModel.ISupportInitialize)lcRbPatchSourceVendor).EndInit();
      ((System.ComponentModel.ISupportInitialize)grpDownloadSchedule).EndInit();
      ((System.ComponentModel.ISupportInitialize)lcTsScheduledDownloads).EndInit();
      ((System.ComponentModel.ISupportInitialize)lcTlScheduledDownloads).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
