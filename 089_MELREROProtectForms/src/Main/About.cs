/*
 * Shows a modal About dialog with two tabs. One tab is a text pane listing the product name, the
 * user's role, license details and a database trace. The other is a grid comparing expected and
 * on-disk definition versions, followed by the file versions of data and binary files. Display
 * creates the dialog, shows it and disposes it; OnShownAsync then sets the data-versions caption,
 * fills the text pane and fills the grid, one after another. Both fill methods check Canceled
 * before and after their awaited builders, and Dispose sets that flag, so work that finishes after
 * closing leaves the disposed controls alone. The export, open-source and tech-support buttons
 * each publish a telemetry message after acting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.CatalogData;
using MELRERO.Core;
using MELRERO.Data.CatalogData.Nix;
using MELRERO.Licensing.Protect;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Main
{
    internal sealed class About : STForm
    {
        public About()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The three steps run in sequence, and ConfigureAwait(true) resumes each on the UI thread
        /// because each writes to controls.
        /// </summary>
        protected override async Task OnShownAsync()
        {
            grpDataVersions.Text = await ViewExtensions.BuildDownloadSourceStringAsync().ConfigureAwait(true);
            await PrintApplicationInfoAsync().ConfigureAwait(true);
            await PrintVersionInfoAsync().ConfigureAwait(true);
        }

        protected override void SetResources()
        {
            var copyRightLine = string.Format(CultureInfo.CurrentCulture, FormResources.CompleteCopyrightLine_2,
                MELRERO.Branding.Branded.ProductBrand, MELRERO.Branding.Branded.CopyrightCompanyName);
            // Collapses doubled periods, such as when the company name ends in "." and the format
            // adds another: "Co." + "." gives "Co.." and then "Co.". Replace works on
            // non-overlapping pairs, so "..." becomes "..".
            lblCopyRight.Text = copyRightLine.Replace("..", ".");

            logo.ApplyReadOnlyDefaults();
            logo.BackColor = System.Drawing.Color.White;
            logo.Image = SvgImages.ConvertToPrintImage(SvgImages.ProductBanner, new System.Drawing.Size(293, 64));

            Text = string.Format(CultureInfo.CurrentCulture, FormResources.About_1,
                PropertiesController.GetApplicationName());
            lblCopyRight.ApplyReadOnlyStyle();
            base.GetHelpProvider().Register(this, 103);
        }

        /// <summary>
        /// Sizes and places the dialog relative to its owner, so Owner must be set before this
        /// runs; the null-forgiving Owner! does not guard against null.
        /// </summary>
        protected override void SetWindowSizeAndLocation() => base.SetWindowSizeAndLocation(
            Owner!.Bounds, Owner.Location, 75);

        internal static void Display(IWin32Window? owner)
        {
            // The using declaration disposes the form after ShowDialog returns, which runs the
            // Dispose override below and sets Canceled for any pending async work.
            using var about = new About();
            about.ShowDialog(owner);
        }

        /// <summary>
        /// Writes the license section for the Lea license type. It relies on Licensing.Identifier
        /// being non-null, because its Key is read through the null-forgiving operator.
        /// </summary>
        private static async Task AddLeaUserAsync(ICollection<string> lines)
        {
            var userName = MELRERO.Licensing.Protect.Licensing.Identifier!.Key;

            lines.Add(FormResources.AboutLicense);
            lines.Add(Line);
            lines.Add(string.Format(CultureInfo.CurrentCulture, FormResources.UsernamePrefix_1, userName));
            // Uses a storage-only client to read licenses already consumed locally, then formats
            // all of them as one added line.
            using var leaClient = ProtectLeaClient.CreateStorageOnly();
            var result = await leaClient.LoadLocalConsumedAsync(CancellationToken.None).ConfigureAwait(false);
            lines.Add(MELRERO.UI.Controllers.LeaResultPresenter.Format(result.AllLicenses));
        }

        /// <summary>
        /// Writes the activation-key section for the Vondel license type. The heading lines are
        /// always added, but the details header and the per-key lines appear only when at least one
        /// key is found.
        /// </summary>
        private static void AddSTKeys(ICollection<string> lines)
        {
            var userName = MELRERO.Licensing.Protect.Licensing.Identifier!.Key;

            var stKeys = ActivationManager.FindActivationKeys();
            lines.Add(FormResources.AboutLicenseKey);
            lines.Add(Line);
            lines.Add(string.Format(CultureInfo.CurrentCulture, FormResources.ActivationKeyPrefix_1, userName));
            if (stKeys.Count != 0)
            {
                lines.Add(FormResources.KeyDetails);
                // Lists keys with the latest ExpiresOn first.
                foreach (var key in stKeys.OrderByDescending(k => k.ExpiresOn))
                {
                    lines.Add(PrintSTKeyLine(key));
                }
            }
        }

        private static string BoolToEnabled(bool enabled) => enabled ? FormResources.Enabled : FormResources.Disabled;

        /// <summary>
        /// An async void event handler. Because of ConfigureAwait(false), the file write, the
        /// editor launch and the telemetry publish can run off the UI thread, so nothing after the
        /// await may touch controls.
        /// </summary>
        private async void BtnExportVersionInfoClicked(object? sender, EventArgs e)
        {
            var filePath = Path.Combine(PropertiesController.LogFileDirectory, "ST.FileVersions.Log");
            var items = await BuildFileVersionsDisplayAsync().ConfigureAwait(false);
            // Overwrites any earlier log, writing one comma-separated line per AboutItem in the
            // order the builder produced them.
            File.WriteAllLines(filePath, items.Select(s => s.ToCommaSeparatedLine()));
            // Wraps the path in double quotes so that a log directory containing spaces reaches
            // the editor as a single argument.
            ProcessUtilities.OpenFileInNotepad(string.Format(CultureInfo.InvariantCulture, "\"{0}\"", filePath));
            StateEventAggregator.Publish(new Telemetry.Protect.TelemetryMessage(Telemetry.Protect.TelemetryCategory.ProtectUI, "about.ExportVersions"));
        }

        private void BtnOkClick(object? sender, EventArgs e)
        {
            Close();
        }

        private void BtnOpenSourceClick(object? sender, EventArgs e)
        {
            // The license text is expected in the application folder. When it is missing, an error
            // box names the product instead, and telemetry is published in both cases.
            var filePath = Path.Combine(PropertiesController.ApplicationPath, "open_source_license.txt");
            if (File.Exists(filePath))
            {
                ProcessUtilities.OpenFileInNotepad(filePath);
            }
            else
            {
                STMessageBox.ShowError(this,
                    string.Format(CultureInfo.CurrentCulture, FormResources.OpenSourceFileMissingX,
                        MELRERO.Branding.Branded.ProductNameBase),
                    FormResources.OpenSourceLicense);
            }

            StateEventAggregator.Publish(new Telemetry.Protect.TelemetryMessage(Telemetry.Protect.TelemetryCategory.ProtectUI, "about.OpenSourceLicense"));
        }

        private void BtnTechSupportClick(object? sender, EventArgs e)
        {
            HelpController.ShowHelp(102);
            StateEventAggregator.Publish(new Telemetry.Protect.TelemetryMessage(Telemetry.Protect.TelemetryCategory.ProtectUI, "about.TechSupport"));
        }

        /// <summary>
        /// Builds the text-pane lines in order: product name, role section, license sections, then
        /// the database section. The license and capability sections appear only when
        /// ClientPermissions.CanScanOrDeploy is true, while the database section is always added.
        /// </summary>
        private static async Task<List<string>> BuildApplicationInfoDisplayAsync()
        {
            const int expectedLineCapacity = 64;
            var lines = new List<string>(expectedLineCapacity)
            {
                PropertiesController.BuildProductCompleteName(),
                " ",
                FormResources.PrefixAdministrationRole,
                Line,
                SecurityRoles.CurrentUserRoleFormatted,
                " "
            };
            if (ClientPermissions.CanScanOrDeploy)
            {
                // Vondel appends the key section and a blank line, and Lea appends its own
                // section. Any other license type adds nothing here before the capabilities
                // heading.
                switch (MELRERO.Licensing.Protect.Licensing.LicenseType)
                {
                    case LicenseType.Vondel:
                        AddSTKeys(lines);
                        lines.Add(" ");
                        break;
                    case LicenseType.Lea:
                        await AddLeaUserAsync(lines).ConfigureAwait(false);
                        break;
                }

                lines.Add(FormResources.AboutLicensedCapabilities);
                lines.Add(Line);
                // With no identifier, the capabilities section is a single "limited" line, and the
                // trailing blank separator is skipped.
                if (MELRERO.Licensing.Protect.Licensing.Identifier is null)
                {
                    lines.Add(FormResources.AboutLicenseCapabilitiesAreLimited);
                }
                else
                {
                    // Shows the Expired text once the content subscription has lapsed; otherwise
                    // it shows the timeout converted to local time as a short date.
                    var annualMaintenanceDate = MELRERO.Licensing.Protect.Licensing.IsContentSubscriptionExpired
                        ? FormResources.Expired
                        : MELRERO.Licensing.Protect.Licensing.ContentSubscriptionTimeout.ToLocalTime().ToGeneralShortDateString();
                    lines.Add(string.Format(CultureInfo.CurrentCulture, FormResources.AboutMaintenanceExpires_1,
                        annualMaintenanceDate));
                    lines.Add(string.Format(CultureInfo.CurrentCulture, FormResources.AboutScanLicenseCount_1,
                        MELRERO.Licensing.Protect.Licensing.ScanMaximumHosts));
                    // The deployment seat count, the server count and seats in use appear only
                    // with deploy permission. Seats in use comes from an awaited query.
                    if (ClientPermissions.CanDeploy)
                    {
                        var format = FormResources.AboutDeployAndAgentLicenseCount_1;
                        lines.Add(string.Format(CultureInfo.CurrentCulture, format, MELRERO.Licensing.Protect.Licensing.DeploymentMaximumSeats));
                        // The server count is formatted with the current culture and joined
                        // directly to a suffix resource, with no format placeholder.
                        lines.Add(MELRERO.Licensing.Protect.Licensing.MaxServers.ToString(NumberFormatInfo.CurrentInfo) +
                                  FormResources.AboutScanServerLicenseCount);
                        var seatsUsed = await DeploymentSeats.GetPatchRemediationSeatUseAsync(CancellationToken.None)
                            .ConfigureAwait(false);
                        lines.Add(string.Format(CultureInfo.CurrentCulture,
                            FormResources.AboutDeployLicensesUsed_1, seatsUsed));
                    }

                    lines.Add(string.Format(CultureInfo.CurrentCulture,
                        FormResources.AboutAssetManagement_1,
                        BoolToEnabled(true)));

                    lines.Add(string.Format(CultureInfo.CurrentCulture,
                        FormResources.AboutPowerManagement_1,
                        BoolToEnabled(true)));

                    // Each optional capability line depends on a branding feature flag, not on the
                    // license.
                    if (MELRERO.Branding.Features.CalmeRios)
                    {
                        lines.Add(string.Format(CultureInfo.CurrentCulture,
                            FormResources.AboutCalmeRios_1,
                            BoolToEnabled(true)));
                    }

                    if (MELRERO.Branding.Features.CloudSync)
                    {
                        lines.Add(string.Format(CultureInfo.CurrentCulture,
                            FormResources.AboutCloudSync_1,
                            BoolToEnabled(true)));
                    }

                    if (MELRERO.Branding.Features.HypervisorPatching)
                    {
                        lines.Add(string.Format(CultureInfo.CurrentCulture,
                            FormResources.AboutHypervisorPatching_1,
                            BoolToEnabled(true)));
                    }

                    if (MELRERO.Branding.Features.ApplicationControl)
                    {
                        // Reads as: not licensed gives Disabled; licensed but expired gives
                        // Expired; otherwise Enabled.
                        var enabled = MELRERO.Licensing.Protect.Licensing.ApplicationControlEnabled ?
                            MELRERO.Licensing.Protect.Licensing.IsApplicationControlExpired
                                ? FormResources.Expired
                                : FormResources.Enabled
                            : FormResources.Disabled;
                        lines.Add(string.Format(CultureInfo.CurrentCulture,
                            FormResources.AboutApplicationControl_1, enabled));
                    }

                    lines.Add(" ");
                }
            }

            lines.Add(FormResources.PrefixConfiguredDatabase);
            lines.Add(Line);
            lines.Add(string.Format(CultureInfo.CurrentCulture,
                await ConsoleController.BuildDatabaseTraceAsync(true).ConfigureAwait(false)));
            return lines;
        }

        /// <summary>
        /// The four on-disk version lookups are started before the two catalog lookups are awaited,
        /// so they can overlap. Each task is awaited later, where its row is added. Rows follow a
        /// fixed order: the executable, then expected and on-disk pairs per definition set, then
        /// data files, then binaries.
        /// </summary>
        private static async Task<IReadOnlyCollection<AboutItem>> BuildFileVersionsDisplayAsync()
        {
            var items = new List<AboutItem>();
            var windowsPatchDiskVersionTask = DefinitionVersionStore.FindWindowsPatchDataFileVersionAsync(
                StateEventAggregator.Default, CancellationToken.None);
            var redHatPatchDiskVersionTask = DefinitionVersionStore.FindRedHatPatchCatalogVersionAsync(
                StateEventAggregator.Default, CancellationToken.None);
            var centOSPatchDiskVersionTask = DefinitionVersionStore.FindCentOSPatchCatalogVersionAsync(
                StateEventAggregator.Default, CancellationToken.None);
            var assetDiskVersionTask = DefinitionVersionStore.FindAssetFileVersionAsync(StateEventAggregator.Default,
                CancellationToken.None);
            var redHatPatchCatalog = await CatalogDataController.FindRedHatPatchCatalogAsync(
                    StateEventAggregator.Default, CancellationToken.None)
                .ConfigureAwait(false);
            var centOSPatchCatalog = await CatalogDataController.FindCentOSPatchCatalogAsync(
                    StateEventAggregator.Default, CancellationToken.None)
                .ConfigureAwait(false);
            var appName = PropertiesController.GetApplicationName();
            var appPath = PropertiesController.ApplicationPath;
            var dataPath = PropertiesController.DataFilesDirectory;
            // The first row is always the main executable, carrying the product version.
            items.Add(new AboutItem(appName, "ST.Protect.exe", STEnvironment.ProductVersion));
            var category = FormResources.Definitions;
            // Expected versions come from the catalog manifests and are read synchronously. The
            // on-disk versions are the earlier tasks, awaited here.
            items.Add(new AboutItem(category, FormResources.ExpectedWindowsPatchDefinitions,
                DefinitionVersionStore.FindWindowsCatalogManifestVersion()));
            items.Add(new AboutItem(category, FormResources.WindowsPatchDefinitionsOnDisk,
                await windowsPatchDiskVersionTask.ConfigureAwait(false)));

            // The Red Hat and CentOS rows share format strings and differ only by each catalog's
            // abbreviated name, so each label names its catalog.
            items.Add(new AboutItem(category,
                string.Format(CultureInfo.CurrentCulture, FormResources.ExpectedNixPatchDefinitions_1,
                    redHatPatchCatalog.NameAbbreviated),
                DefinitionVersionStore.FindRedHatCatalogManifestVersion()));

            items.Add(new AboutItem(category,
                string.Format(CultureInfo.CurrentCulture, FormResources.NixPatchDefinitionsOnDisk_1,
                    redHatPatchCatalog.NameAbbreviated),
                await redHatPatchDiskVersionTask.ConfigureAwait(false)));

            items.Add(new AboutItem(category,
                string.Format(CultureInfo.CurrentCulture, FormResources.ExpectedNixPatchDefinitions_1,
                    centOSPatchCatalog.NameAbbreviated),
                DefinitionVersionStore.FindCentOSCatalogManifestVersion()));
            items.Add(new AboutItem(category,
                string.Format(CultureInfo.CurrentCulture, FormResources.NixPatchDefinitionsOnDisk_1,
                    centOSPatchCatalog.NameAbbreviated),
                await centOSPatchDiskVersionTask.ConfigureAwait(false)));

            items.Add(new AboutItem(category, FormResources.AssetManagementExpected,
                DefinitionVersionStore.FindAssetManifestVersion()));
            items.Add(
                new AboutItem(category, FormResources.AssetManagementDisk, await assetDiskVersionTask.ConfigureAwait(false)));
            items.Add(new AboutItem(category, FormResources.CalmeRios,
                await DefinitionVersionStore.FindScriptingManifestVersionAsync().ConfigureAwait(false)));
            // The on-disk Linux scripts row is added only when the catalog file exists, while the
            // manifest row after it is always added.
            if (File.Exists(ProtectCatalog.LinuxScriptsCatalogPath))
            {
                items.Add(new AboutItem(category, FormResources.LinuxScriptsOnDisk,
                    ProtectCatalog.GetLinuxScriptsCatalogLocalVersion()));
            }

            items.Add(new AboutItem(category, FormResources.LinuxScripts,
                DefinitionVersionStore.FindLinuxScriptsManifestVersion()));

            // Files from every extension pattern in the top level of the data folder are merged
            // and then sorted together by name with LogicalStringComparer. Extensions therefore
            // interleave instead of grouping, and each row's version comes from GetFileVersion.
            var dataFiles =
                new[] { "*.dll", "*.exe", "*.msi", "*.obf", "*.tar", "*.xml", "*.zip" }.SelectMany(ext =>
                        Directory.EnumerateFiles(dataPath, ext, SearchOption.TopDirectoryOnly))
                    .Select(file => new AboutItem(FormResources.DataFiles, Path.GetFileName(file), GetFileVersion(file)))
                    .OrderBy(s => s.Name, LogicalStringComparer.Default);
            items.AddRange(dataFiles);
            // The same merge and sort is applied to the application folder, with a smaller set of
            // extensions.
            var binaryFiles =
                new[] { "*.dll", "*.exe", "*.sys" }.SelectMany(ext =>
                        Directory.EnumerateFiles(appPath, ext, SearchOption.TopDirectoryOnly))
                    .Select(file => new AboutItem(FormResources.Binaries, Path.GetFileName(file), GetFileVersion(file)))
                    .OrderBy(s => s.Name, LogicalStringComparer.Default);
            items.AddRange(binaryFiles);
            return items;
        }

        /// <summary>
        /// Opens the patents link, resuming on the UI thread after the await.
        /// </summary>
        private async void LnkPatentsClick(object? sender, EventArgs e)
        {
            await ProcessUtilities.OpenUrlAsync(MELRERO.Branding.Branded.PatentsUri).ConfigureAwait(true);
        }

        /// <summary>
        /// Fills the text pane. If the dialog is canceled before the await, nothing changes; if it
        /// is canceled during the await, the pane stays cleared. The overlay covers the memo while
        /// loading and is disposed on every exit path.
        /// </summary>
        private async Task PrintApplicationInfoAsync()
        {
            // ReSharper disable once EnforceConditionalAccessExplicitly
            if (Canceled)
            {
                return;
            }

            // Switches to the application tab so the loading overlay is visible to the user.
            navInfos.SelectedTabPage = tpApplication;
            using (var ol = new Overlay(txtInfo))
            {
                txtInfo.Clear();
                var lines = await BuildApplicationInfoDisplayAsync().ConfigureAwait(true);
                // ReSharper disable once EnforceConditionalAccessExplicitly
                if (Canceled)
                {
                    return;
                }

                txtInfo.AppendText(lines);
                txtInfo.ScrollToTop();
            }
        }

        /// <summary>
        /// Formats one key line. An ExpiresOn of DateTime.MinValue prints the NA text. Expired keys
        /// use a three-value format with no error message, and other keys add the key's localized
        /// error as a fourth value.
        /// </summary>
        private static string PrintSTKeyLine(ActivationKeyInfo keyInfo)
        {
            var activationKey = keyInfo.ActivationKey;
            var seatCount = keyInfo.SeatCount;
            var expiresOn = keyInfo.ExpiresOn == DateTime.MinValue
                ? FormResources.NA
                : keyInfo.ExpiresOn.ToLocalTime().ToGeneralShortDateString();
            if (keyInfo.IsExpired)
            {
                var expiredFormat = FormResources.AboutKeyExpired_3;
                return string.Format(CultureInfo.CurrentCulture, expiredFormat, activationKey, seatCount,
                    expiresOn);
            }

            var message = keyInfo.Error.ToLocalizedString();
            return string.Format(CultureInfo.CurrentCulture, FormResources.AboutKeyFormat_4, activationKey,
                seatCount, expiresOn, message);
        }

        /// <summary>
        /// Fills the version grid. The columns are wired to AboutItem properties, and the grid is
        /// bound to the empty _fileItems list before loading, then filled from the built rows. The
        /// final tab switch back to the application tab is skipped when canceled, because that
        /// return exits inside the using block.
        /// </summary>
        private async Task PrintVersionInfoAsync()
        {
            // ReSharper disable once EnforceConditionalAccessExplicitly
            if (Canceled)
            {
                return;
            }

            navInfos.SelectedTabPage = tpVersions;
            using (var ol = new Overlay(gdFileVersions))
            {
                // Column field names are taken from property expressions, so renaming an AboutItem
                // property keeps the bindings in step.
                colFileCategory.FieldName = PropertyUtilities.GetPropertyName<AboutItem>(f => f.Category);
                colFileName.FieldName = PropertyUtilities.GetPropertyName<AboutItem>(f => f.Name);
                colFileVersion.FieldName = PropertyUtilities.GetPropertyName<AboutItem>(f => f.Version);
                gdFileVersions.SetDefaultAppearance();
                gdFileVersions.SetDefaultColumnValues();
                gdFileVersions.Bind(_fileItems);
                var items = await BuildFileVersionsDisplayAsync().ConfigureAwait(true);
                // ReSharper disable once EnforceConditionalAccessExplicitly
                if (Canceled)
                {
                    return;
                }

                // Loads the built rows into the bound list, then sizes the columns to fit the
                // loaded content.
                gdFileVersions.SetBindingValues(_fileItems, items);
                gdFileVersions.BestFitColumns();
            }

            navInfos.SelectedTabPage = tpApplication;
        }

        /// <summary>
        /// Sets Canceled before the base disposes the controls, so async continuations that resume
        /// later stop at their Canceled checks.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            SetCanceled();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Separator written under each section heading in the text pane.
        /// </summary>
        private const string Line = "--------------------------------------------------------------------------------";
        /// <summary>
        /// Backing list for the version grid, keyed by each AboutItem's UniqueId.
        /// </summary>
        private readonly ConcurrentFastBindingList<Guid, AboutItem> _fileItems = new ConcurrentFastBindingList<Guid, AboutItem>(f => f.UniqueId);

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(About));
            this.btnOk = new STSimpleButton();
            this.pnlAbout = new STLayoutControl();
            this.navInfos = new STTabControl();
            this.tpApplication = new DevExpress.XtraTab.XtraTabPage();
            this.txtInfo = new STMemoEdit();
            this.tpVersions = new DevExpress.XtraTab.XtraTabPage();
            this.gdFileVersions = new AboutItemGrid();
            this.gvFileVersions = new STGridView();
            this.colFileCategory = new STGridColumn();
            this.colFileName = new STGridColumn();
            this.colFileVersion = new STGridColumn();
            this.lnkPatents = new STLinkLabel();
            this.logo = new PictureEdit();
            this.btnTechSupport = new STSimpleButton();
            this.btnOpenSource = new STSimpleButton();
            this.lblCopyRight = new STMemoEdit();
            this.btnExportInfo = new STSimpleButton();
            this.uxVersions = new DefinitionVersions();
            this.root = new STLayoutControlGroup();
            this.lcExport = new LayoutControlItem();
            this.lcOpenSource = new LayoutControlItem();
            this.lcTechSupport = new LayoutControlItem();
            this.lcOk = new LayoutControlItem();
            this.layoutControlGroup2 = new STLayoutControlGroup();
            this.lcCopyright = new LayoutControlItem();
            this.lcPatents = new LayoutControlItem();
            this.layoutControlItem1 = new LayoutControlItem();
            this.lcLogo = new LayoutControlItem();
            this.grpDataVersions = new STLayoutControlGroup();
            this.lcVersions = new LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAbout)).BeginInit();
            this.pnlAbout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navInfos)).BeginInit();
            this.navInfos.SuspendLayout();
            this.tpApplication.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtInfo.Properties)).BeginInit();
            this.tpVersions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdFileVersions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFileVersions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkPatents.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCopyRight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOpenSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTechSupport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCopyright)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDataVersions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcVersions)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.AutoWidthInLayoutControl = true;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.StyleController = this.pnlAbout;
            this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // pnlAbout
            // 
            this.pnlAbout.AllowCustomization = false;
            this.pnlAbout.Controls.Add(this.navInfos);
            this.pnlAbout.Controls.Add(this.lnkPatents);
            this.pnlAbout.Controls.Add(this.logo);
            this.pnlAbout.Controls.Add(this.btnOk);
            this.pnlAbout.Controls.Add(this.btnTechSupport);
            this.pnlAbout.Controls.Add(this.btnOpenSource);
            this.pnlAbout.Controls.Add(this.lblCopyRight);
            this.pnlAbout.Controls.Add(this.btnExportInfo);
            this.pnlAbout.Controls.Add(this.uxVersions);
            resources.ApplyResources(this.pnlAbout, "pnlAbout");
            this.pnlAbout.Name = "pnlAbout";
            this.pnlAbout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1198, 257, 512, 434);
            this.pnlAbout.Root = this.root;
            // 
            // navInfos
            // 
            resources.ApplyResources(this.navInfos, "navInfos");
            this.navInfos.Name = "navInfos";
            this.navInfos.SelectedTabPage = this.tpApplication;
            this.navInfos.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpApplication,
            this.tpVersions});
            // 
            // tpApplication
            // 
            this.tpApplication.Controls.Add(this.txtInfo);
            this.tpApplication.Name = "tpApplication";
            resources.ApplyResources(this.tpApplication, "tpApplication");
            // 
            // txtInfo
            // 
            resources.ApplyResources(this.txtInfo, "txtInfo");
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.Properties.ReadOnly = true;
            // 
            // tpVersions
            // 
            this.tpVersions.Controls.Add(this.gdFileVersions);
            this.tpVersions.Name = "tpVersions";
            resources.ApplyResources(this.tpVersions, "tpVersions");
            // 
            // gdFileVersions
            // 
            resources.ApplyResources(this.gdFileVersions, "gdFileVersions");
            this.gdFileVersions.MainView = this.gvFileVersions;
            this.gdFileVersions.Name = "gdFileVersions";
            this.gdFileVersions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvFileVersions});
            // 
            // gvFileVersions
            // 
            this.gvFileVersions.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFileCategory,
            this.colFileName,
            this.colFileVersion});
            this.gvFileVersions.GridControl = this.gdFileVersions;
            this.gvFileVersions.Name = "gvFileVersions";
            this.gvFileVersions.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Default;
            // 
            // colFileCategory
            // 
            resources.ApplyResources(this.colFileCategory, "colFileCategory");
            this.colFileCategory.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colFileCategory.Name = "colFileCategory";
            this.colFileCategory.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colFileName
            // 
            resources.ApplyResources(this.colFileName, "colFileName");
            this.colFileName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colFileName.Name = "colFileName";
            this.colFileName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colFileVersion
            // 
            resources.ApplyResources(this.colFileVersion, "colFileVersion");
            this.colFileVersion.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colFileVersion.Name = "colFileVersion";
            this.colFileVersion.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // lnkPatents
            // 
            this.lnkPatents.CausesValidation = false;
            resources.ApplyResources(this.lnkPatents, "lnkPatents");
            this.lnkPatents.Name = "lnkPatents";
            this.lnkPatents.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lnkPatents.Properties.Appearance.Options.UseBackColor = true;
            this.lnkPatents.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lnkPatents.Properties.ReadOnly = true;
            this.lnkPatents.StyleController = this.pnlAbout;
            this.lnkPatents.Click += new System.EventHandler(this.LnkPatentsClick);
            // 
            // logo
            // 
            this.logo.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.logo, "logo");
            this.logo.Name = "logo";
            this.logo.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.logo.Properties.Appearance.Options.UseBackColor = true;
            this.logo.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.logo.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.logo.Properties.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.logo.Properties.PictureAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.logo.Properties.ShowMenu = false;
            this.logo.StyleController = this.pnlAbout;
            // 
            // btnTechSupport
            // 
            resources.ApplyResources(this.btnTechSupport, "btnTechSupport");
            this.btnTechSupport.Name = "btnTechSupport";
            this.btnTechSupport.StyleController = this.pnlAbout;
            this.btnTechSupport.Click += new System.EventHandler(this.BtnTechSupportClick);
            // 
            // btnOpenSource
            // 
            resources.ApplyResources(this.btnOpenSource, "btnOpenSource");
            this.btnOpenSource.Name = "btnOpenSource";
            this.btnOpenSource.StyleController = this.pnlAbout;
            this.btnOpenSource.Click += new System.EventHandler(this.BtnOpenSourceClick);
            // 
            // lblCopyRight
            // 
            resources.ApplyResources(this.lblCopyRight, "lblCopyRight");
            this.lblCopyRight.Name = "lblCopyRight";
            this.lblCopyRight.Properties.AcceptsReturn = false;
            this.lblCopyRight.Properties.ReadOnly = true;
            this.lblCopyRight.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.lblCopyRight.StyleController = this.pnlAbout;
            // 
            // btnExportInfo
            // 
            resources.ApplyResources(this.btnExportInfo, "btnExportInfo");
            this.btnExportInfo.Name = "btnExportInfo";
            this.btnExportInfo.StyleController = this.pnlAbout;
            this.btnExportInfo.Click += new System.EventHandler(this.BtnExportVersionInfoClicked);
            // 
            // uxVersions
            // 
            resources.ApplyResources(this.uxVersions, "uxVersions");
            this.uxVersions.Name = "uxVersions";
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcExport,
            this.lcOpenSource,
            this.lcTechSupport,
            this.lcOk,
            this.layoutControlGroup2,
            this.lcLogo,
            this.grpDataVersions});
            this.root.Name = "root";
            this.root.Size = new System.Drawing.Size(840, 593);
            this.root.TextVisible = false;
            // 
            // lcExport
            // 
            this.lcExport.Control = this.btnExportInfo;
            this.lcExport.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lcExport.Location = new System.Drawing.Point(542, 68);
            this.lcExport.Name = "lcExport";
            this.lcExport.Size = new System.Drawing.Size(278, 29);
            this.lcExport.TextSize = new System.Drawing.Size(0, 0);
            this.lcExport.TextVisible = false;
            // 
            // lcOpenSource
            // 
            this.lcOpenSource.Control = this.btnOpenSource;
            this.lcOpenSource.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lcOpenSource.Location = new System.Drawing.Point(542, 97);
            this.lcOpenSource.Name = "lcOpenSource";
            this.lcOpenSource.Size = new System.Drawing.Size(278, 29);
            this.lcOpenSource.TextSize = new System.Drawing.Size(0, 0);
            this.lcOpenSource.TextVisible = false;
            // 
            // lcTechSupport
            // 
            this.lcTechSupport.Control = this.btnTechSupport;
            this.lcTechSupport.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lcTechSupport.Location = new System.Drawing.Point(542, 126);
            this.lcTechSupport.Name = "lcTechSupport";
            this.lcTechSupport.Size = new System.Drawing.Size(278, 29);
            this.lcTechSupport.TextSize = new System.Drawing.Size(0, 0);
            this.lcTechSupport.TextVisible = false;
            // 
            // lcOk
            // 
            this.lcOk.Control = this.btnOk;
            this.lcOk.ControlAlignment = System.Drawing.ContentAlignment.BottomRight;
            this.lcOk.Location = new System.Drawing.Point(542, 546);
            this.lcOk.Name = "lcOk";
            this.lcOk.Size = new System.Drawing.Size(278, 27);
            this.lcOk.TextSize = new System.Drawing.Size(0, 0);
            this.lcOk.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            resources.ApplyResources(this.layoutControlGroup2, "layoutControlGroup2");
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcCopyright,
            this.lcPatents,
            this.layoutControlItem1});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 68);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup2.Size = new System.Drawing.Size(542, 505);
            this.layoutControlGroup2.TextVisible = false;
            // 
            // lcCopyright
            // 
            this.lcCopyright.Control = this.lblCopyRight;
            this.lcCopyright.Location = new System.Drawing.Point(0, 415);
            this.lcCopyright.Name = "lcCopyright";
            this.lcCopyright.Size = new System.Drawing.Size(542, 68);
            this.lcCopyright.TextSize = new System.Drawing.Size(0, 0);
            this.lcCopyright.TextVisible = false;
            // 
            // lcPatents
            // 
            this.lcPatents.Control = this.lnkPatents;
            this.lcPatents.Location = new System.Drawing.Point(0, 483);
            this.lcPatents.Name = "lcPatents";
            this.lcPatents.Size = new System.Drawing.Size(542, 22);
            this.lcPatents.TextSize = new System.Drawing.Size(0, 0);
            this.lcPatents.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.navInfos;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(542, 415);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // lcLogo
            // 
            this.lcLogo.Control = this.logo;
            this.lcLogo.Location = new System.Drawing.Point(0, 0);
            this.lcLogo.Name = "lcLogo";
            this.lcLogo.Size = new System.Drawing.Size(820, 68);
            this.lcLogo.TextSize = new System.Drawing.Size(0, 0);
            this.lcLogo.TextVisible = false;
            // 
            // grpDataVersions
            // 
            resources.ApplyResources(this.grpDataVersions, "grpDataVersions");
            this.grpDataVersions.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcVersions});
            this.grpDataVersions.Location = new System.Drawing.Point(542, 155);
            this.grpDataVersions.Name = "grpDataVersions";
            this.grpDataVersions.Size = new System.Drawing.Size(278, 391);
            // 
            // lcVersions
            // 
            this.lcVersions.Control = this.uxVersions;
            this.lcVersions.Location = new System.Drawing.Point(0, 0);
            this.lcVersions.Name = "lcVersions";
            this.lcVersions.Size = new System.Drawing.Size(254, 348);
            this.lcVersions.TextSize = new System.Drawing.Size(0, 0);
            this.lcVersions.TextVisible = false;
            // 
            // About
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOk;
            this.Controls.Add(this.pnlAbout);
            this.MinimizeBox = false;
            this.Name = "About";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pnlAbout)).EndInit();
            this.pnlAbout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navInfos)).EndInit();
            this.navInfos.ResumeLayout(false);
            this.tpApplication.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtInfo.Properties)).EndInit();
            this.tpVersions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gdFileVersions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFileVersions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkPatents.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCopyRight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOpenSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTechSupport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCopyright)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDataVersions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcVersions)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Child controls assigned in InitializeComponent and used by the handlers and fill methods
        /// above.
        /// </summary>
        private STSimpleButton btnOk;
        private STSimpleButton btnOpenSource;
        private STSimpleButton btnExportInfo;
        private STSimpleButton btnTechSupport;
        private STMemoEdit txtInfo;
        private STMemoEdit lblCopyRight;
        private STLayoutControl pnlAbout;
        private STLayoutControlGroup root;
        private LayoutControlItem lcCopyright;
        private LayoutControlItem lcExport;
        private LayoutControlItem lcOpenSource;
        private LayoutControlItem lcTechSupport;
        private LayoutControlItem lcOk;
        private STLayoutControlGroup layoutControlGroup2;
        private DefinitionVersions uxVersions;
        private LayoutControlItem lcVersions;
        private DevExpress.XtraEditors.PictureEdit logo;
        private DevExpress.XtraLayout.LayoutControlItem lcLogo;
        private STLinkLabel lnkPatents;
        private LayoutControlItem lcPatents;
        private STTabControl navInfos;
        private XtraTabPage tpApplication;
        private XtraTabPage tpVersions;
        private LayoutControlItem layoutControlItem1;
        private AboutItemGrid gdFileVersions;
        private STGridView gvFileVersions;
        private STGridColumn colFileCategory;
        private STGridColumn colFileName;
        private STGridColumn colFileVersion;
        private STLayoutControlGroup grpDataVersions;

        internal static Version? GetFileVersion(string fileSpecIn)
        {
            if (!File.Exists(fileSpecIn))
            {
                return null;
            }

            return System.Version.TryParse(System.Diagnostics.FileVersionInfo.GetVersionInfo(fileSpecIn).FileVersion, out var result)
                ? result
                : (Version?)null;
        }
    }
}
