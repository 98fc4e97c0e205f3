using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTab;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.AutoUpdate;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Protect.DistributionServers;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Scans;
using MELRERO.Protect.Forms.DistributionServers;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.Controllers.Tasks;
using MELRERO.UI.UserControls;
using Tuple = System.Tuple;
using Process = System.Diagnostics.Process;
using ProtectSettings = MELRERO.UI.Controllers.Configuration.Protect;
using System.Text.RegularExpressions;

namespace MELRERO.Protect.Forms
{
    /// <summary>
    /// MELRERO Protect user interface specific extensions.
    /// </summary>
    public static class ViewExtensions
    {
        /// <summary>
        /// Does not use any hyper-link recognizer. Only regex.
        /// Treat everything that starts with 'http' or 'www' as a url
        /// and it will find all clickable urls.
        /// </summary>
        internal static readonly Regex HyperLinkParser = new Regex(@"\b(?:https?://|www\.)\S+\b",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// The horizontal scroll window message.
        /// </summary>
        private const uint WmHScroll = 0x0114;

        /// <summary>
        /// Cache lookup table for design mode for performance.
        /// </summary>
        private static bool? _isDesignMode;

        /// <summary>
        /// Gets a value indicating whether this running session is the debug build.
        /// </summary>
        internal static bool IsDebugMode
        {
            get
            {
#if DEBUG
                return true;
#else
                return false;
#endif
            }
        }

        /// <summary>
        /// Formats the specified value with the provided user <paramref name="percent"/> using
        /// an integer percent symbol appended.
        /// </summary>
        /// <param name="value">The string to format that contains the standard '{0}' syntax in it.</param>
        /// <param name="percent">The percent to operate on.</param>
        /// <exception cref="ArgumentOutOfRangeException">Percent must be between 0 and 1.</exception>
        public static string FormatAsIntegerPercent(string value, double percent)
        {
            Argument.NotNullOrEmpty(value, "value");
            if (!value.Contains("{0}"))
            {
                throw new ArgumentException(FormResources.MustProvideSingleFormatSpecifier, "value");
            }

            if (percent < 0 || percent > 1)
            {
                throw new ArgumentOutOfRangeException("percent", percent, FormResources.MustBeBetween0and1);
            }

            var nfi = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
            nfi.PercentDecimalDigits = 0;
            nfi.PercentPositivePattern = 1;
            nfi.PercentNegativePattern = 1;
            return string.Format(CultureInfo.CurrentCulture, value, percent.ToString("P", nfi));
        }

        /// <summary>
        /// Determines whether the supplied string is a valid (not formally) email address.
        /// </summary>
        /// <param name="address">The supplied text, which may or may not look like an email address.</param>
        /// <returns>True when the supplied string contains both an at sign and at least one character
        /// either side.</returns>
        public static bool IsValidEmailAddress(this string address)
        {
            if (string.IsNullOrWhiteSpace(address))
            {
                return false;
            }

            if (!address.Contains("@"))
            {
                return false;
            }

            string[] parts = address.Split('@');
            if (parts.Length != 2)
            {
                return false;
            }

            return !string.IsNullOrWhiteSpace(parts[0]) && !string.IsNullOrWhiteSpace(parts[1]);
        }

        /// <summary>
        /// Selects the visual style to use from the saved configuration defaults.
        /// </summary>
        /// <returns>A visual style wrapper.</returns>
        public static VisualStyle SelectSavedStyle()
        {
            VisualStyle style = VisualStyleController.GetStyle(PropertiesController.Style);
            if (!string.IsNullOrEmpty(PropertiesController.StylePalette))
            {
                style.Palette = PropertiesController.StylePalette;
            }

            style.CompactUI = PropertiesController.CompactUIMode;
            return style;
        }

        /// <summary>
        /// Builds the download source string to use for the configuration and replaces the
        /// control text references inside the format.
        /// </summary>
        /// <returns>The formatted text to use.</returns>
        internal static async Task<string> BuildDownloadSourceStringAsync()
        {
            string downloadSourceString = await FindConsoleDownloadSourceAsync(CancellationToken.None).ConfigureAwait(false);
            return string.Format(CultureInfo.CurrentCulture, FormResources.DataVersions_1, downloadSourceString);
        }

        /// <summary>
        /// Removes completed work items from <see cref="XtraTabPage"/> views.
        /// </summary>
        /// <typeparam name="TView">The precise view type.</typeparam>
        /// <param name="tasks">The pages to inspect.</param>
        /// <param name="removeView">A view removal function provided by the appropriate control.</param>
        internal static void ClearCompleted<TView>(this IEnumerable<XtraTabPage> tasks,
            Action<TView, IWorkItemController> removeView)
            where TView : Control, OperationsMonitor.IDone
        {
            foreach (var tab in tasks.Where(p => p.Controls.Count > 0))
            {
                var view = (TView)tab.Controls[0];
                if (view.IsDone)
                {
                    removeView(view, (IWorkItemController)tab.Tag);
                }
            }
        }

        /// <summary>
        /// Sorts a grid column that is based on a human-displayed file size in KB/MB/GB.
        /// </summary>
        /// <param name="gridView">The associated grid view sitting behind the grid itself.</param>
        /// <param name="e">The column sort args.</param>
        /// <returns>-1, 0 or 1.</returns>
        internal static int CompareFileSize(this STGridView gridView, CustomColumnSortEventArgs e)
        {
            Argument.NotNull(gridView, "gridView");
            Argument.NotNull(e, "e");

            long x = (gridView.GetRow(e.ListSourceRowIndex1) as IFileSize)?.FileSizeInBytes ?? default(long);
            long y = (gridView.GetRow(e.ListSourceRowIndex2) as IFileSize)?.FileSizeInBytes ?? default(long);
            return x.CompareTo(y);
        }

        /// <summary>
        /// Configures a patch breakdown column in the grid (not important where).
        /// </summary>
        /// <param name="column">The column to style.</param>
        internal static void ConfigurePatchBreakdownColumn(this STGridColumn column)
        {
            column.MinWidth = 100;
            column.Tag = STGrid.UseChildCustomColumnSort;
            column.OptionsColumn.AllowEdit = false;
            column.OptionsColumn.ReadOnly = true;
            column.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            column.UnboundType = UnboundColumnType.Decimal;
        }

        /// <summary>
        /// Draws a classic column of green pixels followed by missing orange ones, with
        /// a final percentage drawn on their over-laying, centered.
        /// </summary>
        /// <param name="e">Event argument.</param>
        /// <param name="breakdown">The breakdown fetched from column data.</param>
        /// <param name="machine">The machine for some fields.</param>
        internal static void DrawPatchBreakdown(this RowCellCustomDrawEventArgs e, PatchBreakdown breakdown, Machine machine)
        {
            var missing = breakdown.InstalledPatchCount;
            var installed = breakdown.MissingPatchCount;
            var percent = machine.PatchPercent;
            var percentValue = machine.PatchPercentValue ?? default(float);
            DrawPatchBreakdownInternal(e, installed, missing, percent, percentValue);
        }

        /// <summary>
        /// Draws a classic column of green pixels followed by missing orange ones, with
        /// a final percentage drawn on their over-laying, centered.
        /// </summary>
        /// <param name="e">Event argument.</param>
        /// <param name="breakdown">The breakdown fetched from column data.</param>
        /// <param name="machine">The machine for some fields.</param>
        internal static void DrawPatchBreakdown(
            this RowCellCustomDrawEventArgs e,
            PatchBreakdown breakdown,
            PatchScanMachineSummaryItem machine)
        {
            var missing = breakdown.InstalledPatchCount;
            var installed = breakdown.MissingPatchCount;
            var percent = machine.PatchPercent;
            var percentValue = machine.PatchPercentValue ?? default(float);
            DrawPatchBreakdownInternal(e, installed, missing, percent, percentValue);
        }

        /// <summary>
        /// Finds the download source text based on the current configuration.
        /// </summary>
        /// <param name="cancellationToken">Use to cancel.</param>
        /// <returns>A string.</returns>
        internal static async Task<string> FindConsoleDownloadSourceAsync(CancellationToken cancellationToken)
        {
            var downloadSources = await ConsoleOptionsController.LoadDownloadLocationsAsync(cancellationToken)
                .ConfigureAwait(true);

            switch (downloadSources.DefinitionsDownloadSourceOption)
            {
                case DownloadSourceOption.Custom:
                    return downloadSources.DefinitionsCustomLocation;

                case DownloadSourceOption.DistributionServer:
                    DistributionServer server =
                        (await DistributionServerPresenter.SelectAllServersAvailableAsDownloadSourcesAsync(
                            cancellationToken).ConfigureAwait(true)).FirstOrDefault(
                                    s => s.UniqueId == downloadSources.DefinitionsDistributionServerId);
                    return server == null
                        ? FormResources.UnknownDistroServer
                        : string.Format(CultureInfo.CurrentCulture, FormResources.PrefixDistroServer_1, server.Name);

                default:
                    return BusinessObjects.Configuration.STEnvironment.ManifestUri.DnsSafeHost;
            }
        }

        internal static CultureInfoItem[] FindSupportedProtectCultures()
        {
            return ConsoleOptionsController.FindSupportedConsoleUiCultures()
                .Select(culture => new CultureInfoItem(culture.NativeName, culture))
                .OrderBy(c => c.Description, LogicalStringComparer.Default)
                .ToArray();
        }

        /// <summary>
        /// Formats the names present, sorted and separated by new lines.
        /// </summary>
        /// <param name="summaries">The named entities to format.</param>
        /// <returns>The names, one per line.</returns>
        internal static string FormatNameWithNewLines(this IReadOnlyCollection<INamedEntity> summaries)
        {
            return
                summaries.Select(f => f.Name)
                    .OrderBy(n => n, LogicalStringComparer.Default)
                    .JoinNotNullOrWhiteSpace(Environment.NewLine);
        }

        /// <summary>
        /// Formats the names present, sorted and separated by new lines.
        /// </summary>
        /// <param name="names">The source you may have obtained from some other set.</param>
        /// <returns>The names, one per line.</returns>
        internal static string FormatNameWithNewLines(this IReadOnlyCollection<string> names)
        {
            return
                names.OrderBy(n => n, LogicalStringComparer.Default)
                    .JoinNotNullOrWhiteSpace(Environment.NewLine);
        }

        /// <summary>
        /// Formats a time of day in a way that we can create a simulated date for
        /// sorting by time of arbitrary day.
        /// </summary>
        /// <param name="timeOfDay">The time you would like to copy from.</param>
        /// <returns>A date of today with the time of day picked out.</returns>
        internal static DateTime FromLocalTimeOfDay(this TimeSpan? timeOfDay)
        {
            return timeOfDay == null ? DateTime.Now : (DateTime.Now.Date + timeOfDay.Value);
        }

        /// <summary>
        /// Formats a time of day in a way that we can create a simulated date for
        /// sorting by time of arbitrary day.
        /// </summary>
        /// <param name="timeOfDay">The time you would like to copy from.</param>
        /// <returns>A date of today with the time of day picked out.</returns>
        internal static DateTime FromLocalTimeOfDay(this TimeSpan timeOfDay)
        {
            return FromLocalTimeOfDay((TimeSpan?)timeOfDay);
        }

        /// <summary>
        /// Invokes an action safely.
        /// </summary>
        /// <param name="control">The class to safely invoke.</param>
        /// <param name="action">The action to invoke.</param>
        internal static void InvokeIfRequired(this Control control, Action action)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// The same check for a control, whatever control it is.
        /// </summary>
        internal static bool IsActuallyDesignMode(this Control control) => IsActuallyDesignMode();

        /// <summary>
        /// Determines whether the code is running inside the Visual Studio designer.
        /// </summary>
        /// <returns><c>true</c> when in design mode, <c>false</c> otherwise.</returns>
        internal static bool IsActuallyDesignMode()
        {
            if (!_isDesignMode.HasValue)
            {
                using (Process currentProcess = Process.GetCurrentProcess())
                {
                    _isDesignMode = currentProcess.ProcessName.ToUpperInvariant().Contains("DEVENV");
                }
            }

            return _isDesignMode.Value;
        }

        /// <summary>
        /// Determines whether the supplied user time is too soon for a console task i.e. it's set
        /// and not more than 4 minutes in the future (a past time counts as too soon).
        /// </summary>
        /// <param name="scheduledTime">The time to check.</param>
        /// <returns>True when the time is set and too soon, False otherwise.</returns>
        internal static bool IsTooSoonForConsoleTask(this DateTime? scheduledTime)
        {
            return scheduledTime.HasValue && scheduledTime.Value <= DateTime.Now.AddMinutes(4);
        }

        /// <summary>
        /// Removes the first occurance of the search text.
        /// </summary>
        /// <param name="source">The altered string.</param>
        /// <param name="remove">The text to remove.</param>
        /// <returns>The newly created string.</returns>
        internal static string RemoveFirst(this string source, string remove)
        {
            if (string.IsNullOrWhiteSpace(source))
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(remove))
            {
                return source;
            }

            int index = source.IndexOf(remove, StringComparison.Ordinal);
            return index < 0 ? source : source.Remove(index, remove.Length);
        }

        /// <summary>
        /// Posts a scroll direction message to the handle within the control given.
        /// </summary>
        /// <param name="control">The control currently selected.</param>
        internal static void ScrollToLeft(this Control control)
        {
            Argument.NotNull(control, "control");
            NativeMethods.PostMessage(control.Handle, WmHScroll, new IntPtr(6), IntPtr.Zero);
        }

        /// <summary>
        /// Toggles each child item (lowest depth only, none at N+1) based on the state of the parent.
        /// </summary>
        /// <param name="item">The item to toggle.</param>
        internal static void ToggleChildren(this BarSubItem item)
        {
            Argument.NotNull(item, "item");
            foreach (BarItemLink link in item.ItemLinks)
            {
                link.Item.Enabled = item.Enabled;
            }
        }

        /// <summary>
        /// Converts to a <see cref="HashSet{T}"/> removing null entries.
        /// </summary>
        /// <typeparam name="T">The type of each item</typeparam>
        /// <param name="source">The source set.</param>
        /// <param name="skipNulls">When true, skips null values. When <c>false</c> null values
        /// are kept in the set.</param>
        /// <returns>A new hash set without null values.</returns>
        internal static HashSet<T> ToHashSet<T>(this IEnumerable<T> source, bool skipNulls) where T : class
        {
            Argument.NotNull(source, "source");
            if (!skipNulls)
            {
                return new HashSet<T>(source);
            }

            return new HashSet<T>(source.Where(item => item != null));
        }

        /// <summary>
        /// Converts to a <see cref="HashSet{T}"/> removing null entries.
        /// </summary>
        /// <param name="source">The source set.</param>
        /// <param name="skipNulls">When true, skips null values. When <c>false</c> null values
        /// are kept in the set.</param>
        /// <param name="comparer">The comparer to use; case insensitive expected since it's a file name
        /// coming in for distribution servers and online files to filter.</param>
        /// <returns>A new hash set without null values.</returns>
        internal static HashSet<string> ToHashSet(this IEnumerable<string> source, bool skipNulls,
            IEqualityComparer<string> comparer)
        {
            Argument.NotNull(source, "source");
            if (!skipNulls)
            {
                return new HashSet<string>(source, comparer);
            }

            return new HashSet<string>(source.Where(item => item != null), comparer);
        }

        /// <summary>
        /// Trims whitespace around directory/file names but leaves relative dots.
        /// </summary>
        /// <remarks>
        /// Does not handle 'backslash-dot' characters like, '\.' and '.\'.
        /// </remarks>
        /// <param name="path">The path to trim.</param>
        /// <returns>The trimmed path.</returns>
        internal static string TrimDirectories(this string path)
        {
            string[] parts = path.Split('\\').Select(part => part.Trim()).ToArray();
            var builder = new System.Text.StringBuilder();
            for (var index = 0; index < parts.Length; index++)
            {
                if (index > 0)
                {
                    builder.Append('\\');
                }

                builder.Append(parts[index]);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Validates the get item call.
        /// </summary>
        /// <param name="provider">The item provider involved.</param>
        /// <param name="row">The row.</param>
        /// <param name="column">The column.</param>
        internal static void ValidateGetItem(this IGridProvider provider, int row,
            int column)
        {
            STGrid.ValidateGetItem(provider, row, column);
        }

        /// <summary>
        /// Validates the provided operation name and provides an error result, if any (returns boolean).
        /// </summary>
        /// <param name="operationName">The name to validate.</param>
        /// <param name="ep">The provider (validator) to set the errors for.</param>
        /// <param name="nameControl">The control to which the errors are attached.</param>
        /// <param name="outputPath">The output path the result is attached to.</param>
        /// <returns>True when valid. False when illegal characters are present or the name is too long.</returns>
        internal static bool ValidateOperationName(
            this string operationName,
            DXErrorProvider ep,
            Control nameControl,
            string outputPath)
        {
            int invalidIndex = operationName.IndexOfAny(InvalidOperationNameChars());
            if (invalidIndex >= 0)
            {
                // Make the position middle left
                ep.SetIconAlignment(nameControl, ErrorIconAlignment.MiddleLeft);
                ep.SetError(nameControl, string.Format(CultureInfo.CurrentCulture, FormResources.InvalidName_1, operationName[invalidIndex]));
                return false;
            }

            // Get FileUtilities to create the generic name that will be written. If the name is
            // too long, complain about it being too long.
            string target = FileUtilities.CreateFileSystemSafeNameWithTimestamp(operationName);
            string fullTargetForWrite = Path.Combine(outputPath, target);
            if (operationName.Length > 100 || fullTargetForWrite.Length > 260)
            {
                // Make the position middle left
                ep.SetIconAlignment(nameControl, ErrorIconAlignment.MiddleLeft);
                ep.SetError(nameControl, FormResources.NameTooLong);
                return false;
            }

            return true;
        }

        private static void DrawPatchBreakdownInternal(RowCellCustomDrawEventArgs e, int missing, int installed,
            string percent, float percentValue)
        {
            CellSegment[] segments;
            if (missing == 0 && installed == 0)
            {
                segments = new CellSegment[]
                {
                    new CellSegment(STUserLookAndFeel.PatchBreakdownInformational, 1f),
                    new CellSegment(System.Drawing.Color.Black, 1f, percent, DevExpressExtensions.Centered),
                };
            }
            else
            {
                float fullIfMissing = percentValue;
                float fullIfInstalled = 1.0f - percentValue;
                segments = new CellSegment[]
                {
                    new CellSegment(STUserLookAndFeel.PatchBreakDownFoundPatch, fullIfMissing),
                    new CellSegment(STUserLookAndFeel.PatchBreakDownMissingPatch, fullIfInstalled),
                    new CellSegment(System.Drawing.Color.White, 1f, percent, DevExpressExtensions.Centered),
                };
            }

            PatchBreakdownRenderer.Draw(e, segments);
        }

        /// <summary>
        /// Builds a list of invalid characters to look for in the operations UI.
        /// </summary>
        /// <returns>A list of invalid file name chars.</returns>
        private static char[] InvalidOperationNameChars()
        {
            return
                Path.GetInvalidFileNameChars().Concat(Path.GetInvalidPathChars()).Concat(@"`").ToArray();
        }
    }
}

namespace MELRERO.Protect.Forms.Notifier
{
    internal static class ScannedMachinesPresenter
    {
        internal static void StartMonitorTask(
            Form owner,
            EventHandler callbackOnAlertClick)
        {
            Task.Run(() => PollForNewMachinesAsync(owner, callbackOnAlertClick));
        }

        private static async Task<DateTime> CheckForNewMachinesAsync(
                                                     Form owner,
                                                     EventHandler callbackOnAlertClick,
                                                     DateTime lastNotificationTimeStamp,
                                                     CancellationToken cancellationToken)
        {
            DateTime result = default(DateTime);
            int machineCount = 0;
            try
            {
                machineCount =
                    await
                    RepositoryFactory.Current.CreateInstance<IScanMachineRepository>()
                        .FindCountSinceAsync(lastNotificationTimeStamp, cancellationToken)
                        .ConfigureAwait(false);
            }
            catch (DbAccessLayerException exception)
            {
                Trace.Out().Error(exception);
            }
            finally
            {
                result = DateTime.UtcNow;
            }

            if (machineCount > 0)
            {
                TaskbarNotification.ShowNotification(
                    owner,
                    new Notification(
                        string.Format(
                            CultureInfo.CurrentCulture,
                            FormResources.N_NewScanResultsAreAvailable,
                            machineCount),
                        FormResources.NewScanResults,
                        SvgImages.PatchScan),
                    callbackOnAlertClick);
            }

            return result;
        }

        private static async Task PollForNewMachinesAsync(
                                     Form owner,
                                     EventHandler callbackOnAlertClick)
        {
            using (var cts = new CancellationTokenSource())
            {
                // Don't check straight away.
                TimeSpan interval = ProtectSettings.TaskbarNotificationDigestInterval;
                DateTime dbTimeIsUtc = DateTime.UtcNow;
                DateTime lastNotificationTimeStamp = dbTimeIsUtc.Subtract(interval);
                try
                {
                    await Task.Delay(interval, cts.Token).ConfigureAwait(false);
                    do
                    {
                        if (cts.Token.IsCancellationRequested)
                        {
                            return;
                        }

                        dbTimeIsUtc =
                            await
                            CheckForNewMachinesAsync(
                                owner,
                                callbackOnAlertClick,
                                lastNotificationTimeStamp,
                                cts.Token).ConfigureAwait(false);
                        lastNotificationTimeStamp = dbTimeIsUtc;
                        if (cts.Token.IsCancellationRequested)
                        {
                            return;
                        }

                        await Task.Delay(interval, cts.Token).ConfigureAwait(false);
                    }
                    while (true);
                }
                catch (OperationCanceledException)
                {
                    // Essentially swallow this exception.
                    // No need to forward this exception.
                    return;
                }
            }
        }
    }

    /// <summary>
    /// A presenter that monitors for new scan results arriving and builds a notification from it.
    /// </summary>
    /// <seealso cref="IListener{PatchScanCompletedMessage}" />
    internal sealed class ScansCompletedPresenter
        : IListener<PatchScanCompletedMessage>, IDisposable
    {
        private readonly EventHandler _callbackOnAlertClick;
        private readonly Form _owner;

        internal ScansCompletedPresenter(Form owner, EventHandler callbackOnAlertClick)
        {
            _owner = owner;
            _callbackOnAlertClick = callbackOnAlertClick;

            StateEventAggregator.Subscribe<PatchScanCompletedMessage>(this);
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            StopListening();
        }

        /// <summary>
        /// Stop listening for notifications.
        /// </summary>
        public void StopListening()
        {
            StateEventAggregator.Unsubscribe<PatchScanCompletedMessage>(this);
        }

        /// <summary>
        /// Gets a notification and raises an alert for it.
        /// </summary>
        /// <param name="receivedEvent">The user requests data.</param>
        public void Receive(PatchScanCompletedMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, "receivedEvent");
            var notification = NotificationFactory.CreatePatchScanImportCompleteNotification(receivedEvent.Completed);
            if (notification != null)
            {
                TaskbarNotification.ShowNotification(
                    _owner,
                    notification,
                    _callbackOnAlertClick);
            }
        }
    }

    /// <summary>
    /// A class that produces notifications for certain actions on view buttons.
    /// </summary>
    internal static class NotificationFactory
    {
        /// <summary>
        /// Creates the uninstall notification.
        /// </summary>
        /// <returns>A new default notification for unintstalling with a red symbol.</returns>
        internal static Notification CreateAgentUninstallNotification()
        {
            return new Notification(
                   FormResources.AgentWillUninstall,
                   FormResources.UninstallAgent,
                   SvgImages.UndoRed);
        }

        /// <summary>
        /// Creates the check for update notification.
        /// </summary>
        /// <returns>A new default notification for a check for updates.</returns>
        internal static Notification CreateCheckForUpdateNotification()
        {
            return new Notification(
                   string.Format(
                       CultureInfo.CurrentCulture,
                       FormResources.CheckingForUpdates_1,
                       PropertiesController.GetApplicationName()),
                   FormResources.ProgramUpdates,
                   SvgImages.Refresh);
        }

        /// <summary>
        /// Creates the end of life notification.
        /// </summary>
        /// <param name="result">The update result, which has the EOL date.</param>
        /// <param name="message">The message, which has certain descriptor information.</param>
        /// <returns>A new notification with the result and message as the arguments.</returns>
        internal static Notification CreateEndOfLifeNotification(AutoUpdateResult result, EndOfLifeMessage message)
        {
            string title = string.Format(
                                   CultureInfo.CurrentCulture,
                                   FormResources.EndOfLifeNotification_3,
                                   PropertiesController.GetApplicationName(),
                                   BusinessObjects.Configuration.STEnvironment.ProductVersion,
                                   result.Eol.Date.ToShortDatePattern());
            string caption = string.Format(
                                 CultureInfo.CurrentCulture,
                                 FormResources.XSpaceY_2,
                                 PropertiesController.GetApplicationName(),
                                 FormResources.Updates);
            return new Notification(title, caption, null, Tuple.Create(result, message));
        }

        /// <summary>
        /// Creates the notification that reports no updates are available.
        /// </summary>
        /// <returns>A new notification on the result of an update check.</returns>
        internal static Notification CreateNoUpdatesAvailableNotification()
        {
            return new Notification(
                   FormResources.NoUpdatesAvailable,
                   FormResources.ProgramUpdates,
                   SvgImages.Refresh);
        }

        /// <summary>
        /// Creates the scans complete notification.
        /// </summary>
        /// <param name="completedDate">The date of completion.</param>
        /// <returns>A new notification due to the import having been completed.</returns>
        internal static Notification CreatePatchScanImportCompleteNotification(DateTime completedDate)
        {
            var text = string.Format(
                CultureInfo.CurrentCulture,
                FormResources.PatchScanOfResultsReadyFromScanAt_1,
                completedDate);
            return new Notification(text, FormResources.ScanCompleted, SvgImages.PatchScan);
        }

        /// <summary>
        /// Creates the policy assignment notification.
        /// </summary>
        /// <param name="machines">The list of machines that were available to bind the policy to.</param>
        /// <param name="policy">The policy that has been added.</param>
        /// <param name="successCount">The expected success count.</param>
        /// <returns>A new notification.</returns>
        internal static Notification CreatePolicyAssignmentNotification(IReadOnlyCollection<Machine> machines,
            Policy policy, int successCount)
        {
            string body;
            string heading;
            object image;
            if (successCount == 0)
            {
                image = SvgImages.XRed;
                heading = FormResources.PolicyNotAssigned;
                body = string.Format(CultureInfo.CurrentCulture, FormResources.FailedToAssignPolicyFormatted_3,
                    policy.Name, successCount, machines.Count);
            }
            else
            {
                image = SvgImages.Policy;
                heading = FormResources.PolicyAssigned;
                body = string.Format(CultureInfo.CurrentCulture, FormResources.AssignedPolicy_1,
                    policy.Name);
            }

            return new Notification(body, heading, image);
        }

        /// <summary>
        /// Creates the report emailed notification.
        /// </summary>
        /// <returns>The standard notification.</returns>
        internal static Notification CreateReportEmailedNotification()
        {
            return new Notification(
                   FormResources.ReportEmailedToRecipients,
                   PropertiesController.GetApplicationName(),
                   SvgImages.MailYellow);
        }

        /// <summary>
        /// Creates the run database maintenance task notification.
        /// </summary>
        /// <returns>The default notification.</returns>
        internal static Notification CreateRunDatabaseMaintenanceTaskNotification()
        {
            return new Notification(
                   FormResources.StartingDbMaintenanceTasks,
                   FormResources.DatabaseMaintenance,
                   SvgImages.Database);
        }

        /// <summary>
        /// Creates the upgrade available notification.
        /// </summary>
        /// <param name="updatePackage">The update package result.</param>
        /// <returns>The new notification.</returns>
        internal static Notification CreateUpgradeNotification(AutoUpdateResult updatePackage)
        {
            string body = updatePackage.DescriptionOfLatest;
            if (string.IsNullOrEmpty(body))
            {
                // as a dire fallback, works but not ideal
                body = string.Format(
                           CultureInfo.CurrentCulture,
                           FormResources.DefaultUpdateText_1,
                           PropertiesController.GetApplicationName());
            }

            string caption = string.Format(
                                 CultureInfo.CurrentCulture,
                                 FormResources.XSpaceY_2,
                                 PropertiesController.GetApplicationName(),
                                 FormResources.Updates);

            return new Notification(body, caption, SvgImages.PatchScan, updatePackage);
        }
    }
}
