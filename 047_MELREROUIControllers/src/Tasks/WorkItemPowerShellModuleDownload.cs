/*
 * Downloads the PowerShell modules listed in the module catalog and unpacks them into the modules
 * folder. RunAsync registers the token, stores a status reporter and hands off to DownloadAsync,
 * which maps exceptions to Failed. DownloadModulesAsync and BuildAndDownloadFileSetAsync choose
 * the modules, build a file set and run the download, passing this instance as both progress
 * handlers. Per-file reports only write trace messages, while the file-set report triggers
 * UnpackFiles. The chosen modules are kept in a field so the later unpack step extracts that same
 * list.
 */
namespace MELRERO.UI.Controllers.Tasks
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using BusinessObjects.FileDownload;
    using BusinessObjects.PowerShell;
    using Configuration;
    using Core;
    using Engines.Catalog;
    using Properties;

    /// <summary>
    /// Runs PowerShell module downloads for the Operations Console.
    /// </summary>
    internal sealed class WorkItemPowerShellModuleDownload
        : WorkItem
        , IProgress<FileProgressEventArgs>
        , IProgress<FileSetProgressEventArgs>
    {
        private readonly ConsoleDownloadLocations _downloadSources;
        private readonly bool _reloadCoreFileOptions;

        /// <summary>
        /// Set by BuildAndDownloadFileSetAsync before the download starts and read by UnpackFiles.
        /// It stays null when the catalog could not be loaded.
        /// </summary>
        private ModuleCatalogModule[] _modulesToDownload;
        /// <summary>
        /// Taken from the state bag in RunAsync and reused by the exception handler given to the
        /// download and by UnpackFiles.
        /// </summary>
        private IProgress<string> _statusReporter;

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkItemPowerShellModuleDownload" /> class.
        /// </summary>
        /// <param name="reloadCoreFileOptions">
        /// Indicates whether catalog information for core files will be downloaded.
        /// </param>
        /// <param name="downloadSources">
        /// Enapsulates information about where the file(s) will be downloaded from.
        /// </param>
        public WorkItemPowerShellModuleDownload(bool reloadCoreFileOptions, ConsoleDownloadLocations downloadSources)
            : base("workItem.powerShellModules.download")
        {
            _reloadCoreFileOptions = reloadCoreFileOptions;
            _downloadSources = downloadSources;
        }

        /// <inheritdoc />
        public override Task<ActionResult> RunAsync(PropertyBag state, CancellationToken cancellationToken)
        {
            Argument.NotNull(state, nameof(state));

            Register(cancellationToken);

            _statusReporter = WorkItem.SelectStatusReporter(state);

            Report(_statusReporter, Resources.DownloadingPowerShellModules);

            // Not awaited here; the returned task carries the final ActionResult set by
            // DownloadAsync.
            return DownloadAsync(cancellationToken);
        }

        /// <summary> Called when the download of a single file has finished. </summary>
        /// <param name="value">Information about the file</param>
        public void Report(FileProgressEventArgs value)
        {
            Argument.NotNull(value, nameof(value));

            // None means the file finished without an error status. Any other status is logged as
            // an error, with its reason on a second line.
            if (value.Status != FileDownloadStatusType.None)
            {
                string message = string.Format(CultureInfo.CurrentCulture, Resources.FileNotDownloaded_1, value.Subject.CalvavexFileName)
                                 + Environment.NewLine
                                 + string.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.PrefixReason, value.ToStatusMessage());

                Trace.Out().Error(message);
            }
            else
            {
                string message = string.Format(CultureInfo.CurrentCulture, Resources.DownloadedFile_1, value.Subject.CalvavexFileName);

                Trace.Out().Verbose(message);
            }
        }

        /// <summary> Called when the download of the file-set has finished. </summary>
        /// <param name="value">Information about the file-set</param>
        public void Report(FileSetProgressEventArgs value)
        {
            Argument.NotNull(value, nameof(value));

            if (value.Status != FileDownloadStatusType.None)
            {
                Trace.Out().Error(value.ToStatusMessage());
            }

            // Extraction runs even when the set reports an error, because UnpackFiles skips zip
            // files that are not present.
            UnpackFiles();
        }

        private async Task BuildAndDownloadFileSetAsync(CancellationToken cancellationToken)
        {
            ModuleCatalog catalog = PowerShellScriptImporter.LoadModuleCatalog();

            if (catalog is null)
            {
                return;
            }

            // With reload on, every catalog module is downloaded again. Otherwise only modules
            // whose zip file is absent from the modules folder are kept; for example, three
            // modules with one zip already present leaves a list of two.
            _modulesToDownload = _reloadCoreFileOptions
                ? catalog.Modules
                : (from module in catalog.Modules
                    where !File.Exists(Path.Combine(PropertiesController.GetModulesFolder(), module.ZipFileName))
                    select module).ToArray();

            if (_modulesToDownload.Length == 0)
            {
                Trace.Out().Information("No modules to download");

                return;
            }

            var fileSet = DownloadSourceBuilder.CreatePowerShellModuleFileSet(
                PropertiesController.GetModulesFolder(),
                _modulesToDownload);

            var downloadBuilder = new DownloadSourceBuilder(_downloadSources);
            using (FileSetDownloadModel fileSetModel = await downloadBuilder
                       .CreateFileSetDownloadAsync(null, fileSet, cancellationToken)
                       .ConfigureAwait(false))
            {
                // This instance receives both per-file and file-set progress, and exceptions
                // raised during the download are handed to HandleException with the stored status
                // reporter.
                await DownloadFactory.DownloadFileSetAsync(fileSetModel.FileSetDownload, ex => HandleException(_statusReporter, ex), this, this, cancellationToken)
                    .ConfigureAwait(false);

                // Any download whose status is not Downloaded is logged as a warning. These
                // failures do not change the work item result.
                var failedList = from fd in fileSetModel.FileSetDownload.DownloadsInSet
                    where fd.Status != SingleDownloadStatus.Downloaded
                    select fd;

                foreach (SingleFileDownload file in failedList)
                {
                    Trace.Out().Warning("Failed to download file: {0}", file.FileInfo.CalvavexFileName);
                }
            }
        }

        private async Task<ActionResult> DownloadAsync(CancellationToken cancellationToken)
        {
            try
            {
                // A token that is already canceled marks the work item canceled and returns
                // Canceled without touching the catalog.
                if (cancellationToken.IsCancellationRequested)
                {
                    Cancel();
                    return Result = ActionResult.Canceled;
                }

                // False means an I/O failure or a canceled work item. IOException,
                // InvalidOperationException and FormatException thrown past this point are logged
                // and also yield Failed.
                if (!await DownloadModulesAsync(cancellationToken)
                        .ConfigureAwait(false))
                {
                    return Result = ActionResult.Failed;
                }
            }
            catch (IOException ex)
            {
                Trace.Out().Error(ex);
                return Result = ActionResult.Failed;
            }
            catch (InvalidOperationException ex)
            {
                Trace.Out().Error(ex);
                return Result = ActionResult.Failed;
            }
            catch (FormatException ex)
            {
                Trace.Out().Error(ex);
                return Result = ActionResult.Failed;
            }

            return Result = ActionResult.Completed;
        }

        private async Task<bool> DownloadModulesAsync(CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                Cancel();
                return true;
            }

            // Canceled is checked separately from the token, so a work item canceled through its
            // own state skips the download.
            if (!Canceled)
            {
                try
                {
                    await BuildAndDownloadFileSetAsync(cancellationToken)
                        .ConfigureAwait(false);
                }
                catch (IOException ex)
                {
                    Trace.Out().Error(ex, "cannot download file set");

                    return false;
                }
            }

            // A work item canceled during the download reports false, which DownloadAsync turns
            // into Failed.
            return !Canceled;
        }

        private void UnpackFiles()
        {
            try
            {
                foreach (ModuleCatalogModule module in _modulesToDownload)
                {
                    // Each module's zip is expected in the modules folder under its zip name, and
                    // is extracted into a folder named after the module's full name.
                    string zipFilename = Path.Combine(PropertiesController.GetModulesFolder(), module.ZipFileName);

                    if (!File.Exists(zipFilename))
                    {
                        Trace.Out().Warning(Resources.FileXIsMissing, zipFilename);
                        continue;
                    }

                    VersionedContainerAccessor.ExtractAllFiles(zipFilename, Path.Combine(PropertiesController.GetModulesFolder(), module.FullName));
                }
            }
            catch (IOException ex)
            {
                Trace.Out().Warning(ex.Message);
                Report(_statusReporter, ex.Message);
            }
        }
    }
}
