/*
 * Drives a grid of rule items so that chosen cells show clickable option links, greyed text for
 * disabled items and rich tooltips. The constructor hooks the view's draw, style and mouse events.
 * Each time a Path, Host, Options or URM policy cell is painted, the root link for that cell is
 * built from the row object, filtered to the column's link type and cached by column name and row
 * handle. Mouse tracking, FindInfolink and the tooltip handler read only that cache, so a cell
 * yields links only after it has been painted at least once. DisposeManaged unhooks the events and
 * drops the cache and painter.
 */
using AM;
using AM.Language;
using AMConsole.Utilities;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AMConsole.Controllers
{
    /// <summary>
    /// Owns the event subscriptions on one GridView and a per-cell cache of root links, and frees
    /// both in DisposeManaged.
    /// </summary>
    internal sealed class RuleItemGridController : Helper_Classes.DisposableObject
    {
        /// <summary>
        /// Column names are compared with GridColumn.Name in the draw, style and hit-test code, and
        /// they also key the link cache.
        /// </summary>
        internal const string ColumnNameDescription = "colCustomDescription";
        internal const string ColumnNameHost = "colHostNameIPAddress";
        internal const string ColumnNameOptions = "colOptions";
        internal const string ColumnNamePath = "colCustomPath";
        internal const string ColumnNameRuleItemType = "colRuleItemType";
        internal const string ColumnNameUrmPolicy = "colURMPolicy";
        /// <summary>
        /// Field names are passed to GetRowCellValue to read a row's underlying values, unlike the
        /// column names above.
        /// </summary>
        internal const string FieldNameDescription = "CustomDescription";
        internal const string FieldNameHost = "HostNameIPAddress";
        internal const string FieldNameOptions = "Options";
        internal const string FieldNamePath = "CustomPath";
        internal const string FieldNameRuleItemType = "RuleItemType";
        internal const string FieldNameUrmPolicy = "URMPolicy";
        private const string ColumnNamePrefix = "col";
        /// <summary>
        /// Passed to the APItemHelpers option builders so the links built for a row depend on which
        /// item list the grid shows.
        /// </summary>
        private readonly APItemListType _itemListType;

        private GridCellPainter _gridCellPainter;
        /// <summary>
        /// The link currently drawn as hovered; compared by reference in GridView_MouseMove to skip
        /// repeated invalidation.
        /// </summary>
        private Infolink _infolinkUnderMouse;

        /// <summary>
        /// Outer key is a column name, inner key a row handle; values are the root link last
        /// painted for that cell.
        /// </summary>
        private Dictionary<string, Dictionary<int, Infolink>> _infolinks = new Dictionary<string, Dictionary<int, Infolink>>();
        /// <summary>
        /// int.MinValue marks that no row holds a hovered link.
        /// </summary>
        private int _rowHandleUnderMouse = int.MinValue;
        private GridView _gridView;

        /// <summary>
        /// The view is stored before InitialSetup runs, because InitialSetup subscribes to its
        /// events and builds the painter from it.
        /// </summary>
        internal RuleItemGridController(GridView gridView, APItemListType itemListType)
        {
            _gridView = gridView;
            _itemListType = itemListType;
            InitialSetup();
        }

        /// <summary>
        /// Maps a row category to its plural display phrase. None, Device and any other unlisted
        /// value fall to the default and give Phrase.Empty, so a Device row gets no tooltip title
        /// prefix.
        /// </summary>
        internal static Phrase RuleItemOrderToPhrase(RuleItemOrder ruleItemOrder)
        {
            switch (ruleItemOrder)
            {
                case RuleItemOrder.File:
                    {
                        return Phrase.FilesText;
                    }

                case RuleItemOrder.Folder:
                    {
                        return Phrase.FoldersText;
                    }

                case RuleItemOrder.Drive:
                    {
                        return Phrase.DrivesText;
                    }

                case RuleItemOrder.Signature:
                    {
                        return Phrase.SignaturesText;
                    }

                case RuleItemOrder.NetworkConnection:
                    {
                        return Phrase.NetworkConnectionsText;
                    }

                case RuleItemOrder.WindowsStore:
                    {
                        return Phrase.WindowsStoreAppText;
                    }

                case RuleItemOrder.ApplicationGroup:
                    {
                        return Phrase.ApplicationGroupsText;
                    }

                case RuleItemOrder.ControlPanelApplet:
                    {
                        return Phrase.WellKnownControlPanelAppletText;
                    }

                case RuleItemOrder.WebInstallation:
                    {
                        return Phrase.FeatureNameWebInstallationPlural;
                    }

                case RuleItemOrder.ElevatedHost:
                    {
                        return Phrase.FeatureNameElevatedHostPlural;
                    }

                case RuleItemOrder.ServiceControl:
                    {
                        return Phrase.ServiceControlsText;
                    }

                case RuleItemOrder.UninstallControl:
                    {
                        return Phrase.UninstallControlsText;
                    }

                case RuleItemOrder.EventlogControl:
                    {
                        return Phrase.EventlogControlsText;
                    }

                case RuleItemOrder.ComputerName:
                    {
                        return Phrase.ComputerNameText;
                    }

                case RuleItemOrder.IPAddress:
                    {
                        return Phrase.IPAddressText;
                    }

                case RuleItemOrder.ComputerGroup:
                    {
                        return Phrase.ComputerGroupText;
                    }

                case RuleItemOrder.OU:
                    {
                        return Phrase.OUText;
                    }

                case RuleItemOrder.ProcessTerminationControl:
                    {
                        return Phrase.ProcessTerminationControlText;
                    }

                default:
                    {
                        return Phrase.Empty;
                    }
            }
        }

        /// <summary>
        /// Classifies a URM rule item by the rule item it wraps in Application.
        /// </summary>
        internal static RuleItemOrder RuleItemTypeToRuleItemOrder(URMRuleItem ruleItem)
        {
            return RuleItemTypeToRuleItemOrder(ruleItem.Application);
        }

        /// <summary>
        /// Type tests run in order and the first match wins, so if a listed type derived from one
        /// tested earlier it would take the earlier category. WindowsStoreApp and
        /// WindowsStorePublisher share one category; an unmatched item, including a null one, gives
        /// None.
        /// </summary>
        internal static RuleItemOrder RuleItemTypeToRuleItemOrder(RuleItem ruleItem)
        {
            if (ruleItem is File)
            {
                return RuleItemOrder.File;
            }
            else if (ruleItem is Folder)
            {
                return RuleItemOrder.Folder;
            }
            else if (ruleItem is Drive)
            {
                return RuleItemOrder.Drive;
            }
            else if (ruleItem is SignatureFile)
            {
                return RuleItemOrder.Signature;
            }
            else if (ruleItem is NetworkConnection)
            {
                return RuleItemOrder.NetworkConnection;
            }
            else if (ruleItem is ApplicationGroupReference)
            {
                return RuleItemOrder.ApplicationGroup;
            }
            else if (ruleItem is WindowsStoreApp || ruleItem is WindowsStorePublisher)
            {
                return RuleItemOrder.WindowsStore;
            }
            else if (ruleItem is WellKnownControlPanelApplet)
            {
                return RuleItemOrder.ControlPanelApplet;
            }
            else if (ruleItem is WebInstallation)
            {
                return RuleItemOrder.WebInstallation;
            }
            else if (ruleItem is ElevatedHost)
            {
                return RuleItemOrder.ElevatedHost;
            }
            else if (ruleItem is ServiceControl)
            {
                return RuleItemOrder.ServiceControl;
            }
            else if (ruleItem is UninstallControl)
            {
                return RuleItemOrder.UninstallControl;
            }
            else if (ruleItem is EventlogControl)
            {
                return RuleItemOrder.EventlogControl;
            }
            else if (ruleItem is ProcessTerminationControl)
            {
                return RuleItemOrder.ProcessTerminationControl;
            }

            return RuleItemOrder.None;
        } // RuleItemTypeToRuleItemOrder

        /// <summary>
        /// A device is classified by its NameType alone; any name type other than the four tested
        /// gives the general Device category.
        /// </summary>
        internal static RuleItemOrder RuleItemTypeToRuleItemOrder(Device device)
        {
            if (device.NameType == HostNameType.HostName)
            {
                return RuleItemOrder.ComputerName;
            }
            else if (device.NameType == HostNameType.IPAddress)
            {
                return RuleItemOrder.IPAddress;
            }
            else if (device.NameType == HostNameType.ComputerGroup)
            {
                return RuleItemOrder.ComputerGroup;
            }
            else if (device.NameType == HostNameType.OU)
            {
                return RuleItemOrder.OU;
            }
            else
            {
                return RuleItemOrder.Device;
            }
        }

        /// <summary>
        /// Public hit test that returns null while item metadata is switched off; mouse tracking
        /// calls FindInfolinkInternal directly and so ignores this switch.
        /// </summary>
        internal Infolink FindInfolink(string columnName, int rowHandle, Point point)
        {
            if (!AM.Utilities.FeatureVisibility.ItemMetadataEnabled)
            {
                return null;
            }

            return FindInfolinkInternal(columnName, rowHandle, point);
        }

        /// <summary>
        /// Builds the hover tooltip for a row cell. The text starts from the cached Path link's
        /// tooltip, so nothing shows until that cell has been painted. An Options section follows
        /// when the row has an Options link; otherwise a policy section is used. A Description
        /// section is then added, and the title is the singular category name plus the friendly
        /// path.
        /// </summary>
        internal void TooltipGetActiveObject(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (_gridView.IsFocusedView == false)
            {
                // Some other flavor of the grid has focus. Do nothing.
                return;
            }

            // The tooltip is keyed by row handle, so it stays the same across every cell of one
            // row.
            GridHitInfo hitInfo = _gridView.CalcHitInfo(e.ControlMousePosition);
            if (hitInfo.InRowCell == false)
            {
                return;
            }

            // The Path link is required: without a cached one, e.Info is left unset and no tooltip
            // is shown.
            Infolink path = GetRootInfolink(ColumnNamePath, hitInfo.RowHandle);
            if (path == null)
            {
                return;
            }

            string tooltipInfo = path.GetTooltip();
            // The Options and URM policy sections are alternatives; an Options link found for the
            // row suppresses the policy section.
            Infolink options = GetRootInfolink(ColumnNameOptions, hitInfo.RowHandle);
            if (options != null)
            {
                AppendTooltipSection(ref tooltipInfo, options.GetTooltip(), Phrase.ConfigReportOptions, false);
            }
            else
            {
                Infolink urmPolicy = GetRootInfolink(ColumnNameUrmPolicy, hitInfo.RowHandle);
                string policyname = _gridView.GetRowCellValue(hitInfo.RowHandle, FieldNameUrmPolicy) as string;
                // Example: policy name "Lab" gives the heading "Policy: Lab"; an empty name leaves
                // just "Policy".
                string policyTitle = Phrase.Policy;
                if (string.IsNullOrEmpty(policyname) == false)
                {
                    policyTitle += ": " + policyname;
                }

                string policyDetails = urmPolicy != null ? urmPolicy.GetTooltip() : string.Empty;
                // The section is skipped only when the details are blank and the policy name is
                // blank too.
                if (string.IsNullOrWhiteSpace(policyDetails) == false || string.IsNullOrWhiteSpace(policyname) == false)
                {
                    // we must show the policy name even when there is no details
                    AppendTooltipSection(ref tooltipInfo, policyDetails, policyTitle, true);
                }
            }

            string description = this._gridView.GetRowCellValue(hitInfo.RowHandle, FieldNameDescription) as string;
            // AppendTooltipSection drops this section when the description is null or empty.
            AppendTooltipSection(ref tooltipInfo, description, Phrase.DescriptionText, false);

            // sets the tip and information, which icon is being hovered over
            ToolTipControlInfo controlInfo = new ToolTipControlInfo(hitInfo.RowHandle, tooltipInfo);

            // Disable markup interpretation to avoid special characters like @ being turned into links
            controlInfo.AllowHtmlText = DefaultBoolean.False;

            // The title needs both a string path and a RuleItemOrder value in the first grid
            // column; otherwise the tooltip has no title.
            if (this._gridView.GetRowCellValue(hitInfo.RowHandle, FieldNamePath) is string friendlyPath)
            {
                if (this._gridView.GetRowCellValue(hitInfo.RowHandle, this._gridView.Columns[0]) is RuleItemOrder ruleItemType)
                {
                    // RuleItemOrderToPhrase gives a plural phrase, and Pluralizer turns its Id
                    // into a singular one before the path is appended.
                    var titlePhrase = new Phrase(Pluralizer.ToSingular(RuleItemOrderToPhrase(ruleItemType).Id));
                    controlInfo.Title = (string)titlePhrase + ": " + friendlyPath;
                }
            }

            e.Info = controlInfo;
        }

        /// <summary>
        /// Unhooking all four handlers stops the view calling into a disposed controller. The
        /// finally block runs base cleanup even if one of these steps throws.
        /// </summary>
        protected override void DisposeManaged()
        {
            try
            {
                if (_gridCellPainter != null)
                {
                    _gridCellPainter.Dispose();
                    _gridCellPainter = null;
                }

                _gridView.MouseMove -= GridView_MouseMove;
                _gridView.MouseLeave -= GridView_MouseLeave;
                _gridView.CustomDrawCell -= GridView_CustomDrawCell;
                _gridView.RowCellStyle -= _gridView_RowCellStyle;
                _gridView = null;
                _infolinks = null;
            }
            finally
            {
                base.DisposeManaged();
            }
        }

        /// <summary>
        /// Subscribes the view events that drive painting, styling and hover tracking. The null
        /// check keeps a single painter for this controller.
        /// </summary>
        private void InitialSetup()
        {
            _gridView.MouseMove += GridView_MouseMove;
            _gridView.MouseLeave += GridView_MouseLeave;
            _gridView.CustomDrawCell += GridView_CustomDrawCell;
            _gridView.RowCellStyle += _gridView_RowCellStyle;

            if (this._gridCellPainter == null)
            {
                this._gridCellPainter = new GridCellPainter(this._gridView);
            }
        }

        /// <summary>
        /// Greys the Description text of disabled items with the current skin's disabled-text
        /// colour. URM policy rows are tested first and take the state of their wrapped
        /// Application; plain rule items use their own Enabled.
        /// </summary>
        private void _gridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            Color disabledText = CommonSkins.GetSkin(this._gridView).Colors[CommonColors.DisabledText];
            if (e.Column.Name == RuleItemGridController.ColumnNameDescription)
            {
                Object row = this._gridView.GetRow(e.RowHandle);
                if (row is URMRuleItemPolicy rip)
                {
                    if (rip.Application.Enabled == false)
                    {
                        e.Appearance.ForeColor = disabledText;
                    }
                }
                else if (row is RuleItem ri)
                {
                    if (ri.Enabled == false)
                    {
                        e.Appearance.ForeColor = disabledText;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the cached link when the new one IsSame as it, so state set on the cached
        /// instance, such as the UnderMouse flag, survives repaints. A different or first link
        /// replaces the cache entry. The result is the instance that gets painted and hit-tested.
        /// </summary>
        private Infolink CalcRootInfoLink(Infolink newRootInfoLink, string columnName, int rowHandle)
        {
            Infolink rootInfolinkCurrent = GetRootInfolink(columnName, rowHandle);

            if ((rootInfolinkCurrent == null) || !rootInfolinkCurrent.IsSame(newRootInfoLink))
            {
                SaveRootInfolink(columnName, rowHandle, newRootInfoLink);
                rootInfolinkCurrent = newRootInfoLink;
            }

            return rootInfolinkCurrent;
        }

        /// <summary>
        /// Adds a bold heading and a section to the tip. It does nothing when the section is null
        /// or empty, unless evenIfSectionIsEmpty is set. Example: tip "abc" with heading "H" and
        /// section "x" becomes "abc", newline, newline, "&lt;b&gt;H&lt;/b&gt;", newline, "x". An
        /// empty tip or one that already ends in a newline gets a space instead of the first
        /// newline.
        /// </summary>
        private static void AppendTooltipSection(ref string tip, string section, string heading, bool evenIfSectionIsEmpty)
        {
            if (!string.IsNullOrEmpty(section) || evenIfSectionIsEmpty)
            {
                // If there's preceeding text, make sure there's a newline after it
                if (!string.IsNullOrEmpty(tip) && !tip.EndsWith(Environment.NewLine, StringComparison.Ordinal))
                {
                    tip += Environment.NewLine;
                }
                else
                {
                    tip += " ";
                }

                tip += Environment.NewLine;
                tip += "<b>" + heading + "</b>" + Environment.NewLine; // "<b></b>" makes the passed text BOLD
                if (section != null)
                {
                    tip += section;
                }
            }
        }

        /// <summary>
        /// Reads the cache without creating entries; a missing column or row handle gives null.
        /// </summary>
        private Infolink GetRootInfolink(string columnName, int rowHandle)
        {
            if (_infolinks.TryGetValue(columnName, out Dictionary<int, Infolink> rowsInfolinks) == false)
            {
                return null;
            }

            if (rowsInfolinks.TryGetValue(rowHandle, out Infolink infolink) == false)
            {
                return null;
            }

            return infolink;
        }

        /// <summary>
        /// Paints link-bearing cells through GridCellPainter and caches each root link for hit
        /// testing and tooltips. Options and URM policy columns show Policy-type links, while Path
        /// and Host columns show Item-type links, so one row's options are split across its
        /// columns. Row objects are tested in a fixed order: URM policy item, system control, rule
        /// item, device.
        /// </summary>
        private void GridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column.Name == ColumnNameOptions || e.Column.Name == ColumnNamePath || e.Column.Name == ColumnNameUrmPolicy || e.Column.Name == ColumnNameHost)
            {
                InfolinkType type;
                bool enabled = true;
                if (e.Column.Name == ColumnNameOptions || e.Column.Name == ColumnNameUrmPolicy)
                {
                    type = InfolinkType.Policy;
                }
                else if (e.Column.Name == ColumnNamePath || e.Column.Name == ColumnNameHost)
                {
                    type = InfolinkType.Item;
                }
                else
                {
                    type = InfolinkType.None;
                }

                Infolink newRootInfoLink;
                // The cell's own value is the text drawn beside the links.
                string display = null;

                object row = e.Column.View.GetRow(e.RowHandle);
                URMRuleItemPolicy rip = row as URMRuleItemPolicy;
                if (rip != null)
                {
                    Infolink newOptions = APItemHelpers.UrmRuleItemToOptions(rip, _itemListType);
                    // The full option tree is built for the row and then cut down to the link type
                    // this column shows.
                    newOptions.RemoveAll(x => x.Type != type); // discard extra options
                    newRootInfoLink = CalcRootInfoLink(newOptions, e.Column.Name, e.RowHandle);
                    display = (string)e.CellValue;
                    // For URM rows the enabled state comes from the wrapped Application, matching
                    // the Description styling.
                    enabled = rip.Application.Enabled;
                }
                else
                {
                    SystemControl sc = row as SystemControl;
                    if (sc != null)
                    {
                        // Returning here leaves a system control's URM policy cell to the grid's
                        // default drawing and caches nothing for it.
                        if (e.Column.Name == ColumnNameUrmPolicy)
                        {
                            // SystemControl doesn't have this one
                            return;
                        }

                        Infolink newOptions = APItemHelpers.RuleItemToOptions(sc, _itemListType);
                        newOptions.RemoveAll(x => x.Type != type); // discard extra options

                        newRootInfoLink = CalcRootInfoLink(newOptions, e.Column.Name, e.RowHandle);
                        // enabled stays true for system controls, because their Enabled state is
                        // not read here.
                        display = (string)e.CellValue;
                    }
                    else
                    {
                        RuleItem ri = row as RuleItem;
                        if (ri != null)
                        {
                            Infolink newOptions = APItemHelpers.RuleItemToOptions(ri, _itemListType);
                            newOptions.RemoveAll(x => x.Type != type); // discard extra options
                            newRootInfoLink = CalcRootInfoLink(newOptions, e.Column.Name, e.RowHandle);
                            display = (string)e.CellValue;
                            enabled = ri.Enabled;
                        }
                        else
                        {
                            Device d = row as Device;
                            if (d != null)
                            {
                                // Device rows have no helper, so a root group is built by hand
                                // with "..." as its abbreviated name.
                                Infolink newOptions = new Infolink() { Name = Phrase.DeviceOptions, AbbreviatedName = "..." };
                                newOptions.IsGroup = true;
                                newOptions.IsRoot = true;
                                // The sub-group option applies only to computer-group devices and
                                // the sub-OU option only to OU devices, each only when
                                // IncludeSubGroups is set.
                                if (d.IncludeSubGroups && d.NameType == HostNameType.ComputerGroup)
                                {
                                    newOptions.Add(Phrase.LongNameIncludeSubGroups, Phrase.OptionIncludeSubGroups, null, null, InfolinkType.Item,
                                        RuleItemDialogTab.ComputerGroups);
                                }

                                if (d.IncludeSubGroups && d.NameType == HostNameType.OU)
                                {
                                    newOptions.Add(Phrase.LongNameIncludeSubOUs, Phrase.OptionIncludeSubOUs, null, null, InfolinkType.Item, RuleItemDialogTab.OU);
                                }

                                // Both device options are Item links, so they survive the filter
                                // only in the Path and Host columns; in Options the group is left
                                // empty.
                                newOptions.RemoveAll(x => x.Type != type); // discard extra options
                                newRootInfoLink = CalcRootInfoLink(newOptions, e.Column.Name, e.RowHandle);
                                display = (string)e.CellValue;
                            }
                            else
                            {
                                // Rows of any other type get no link and no cache entry, so their
                                // cells keep default drawing.
                                newRootInfoLink = null;
                            }
                        }
                    }
                }

                if (newRootInfoLink != null)
                {
                    _gridCellPainter.PaintCell(e, display, newRootInfoLink, enabled);
                }
            }
        }

        /// <summary>
        /// Leaving the grid clears any hovered link highlight.
        /// </summary>
        private void GridView_MouseLeave(object sender, EventArgs e)
        {
            InfolinkUnderMouseChanging(null, int.MinValue, null);
        }

        /// <summary>
        /// Tracks which link sits under the pointer. When neither the link nor the row has changed
        /// it returns early to avoid needless repaints; otherwise it hands over to
        /// InfolinkUnderMouseChanging.
        /// </summary>
        private void GridView_MouseMove(object sender, MouseEventArgs e)
        {
            Infolink newInfolinkUnderMouse = null;
            GridHitInfo hitInfo = this._gridView.CalcHitInfo(e.Location);
            if (hitInfo.InRowCell)
            {
                // Uses the unguarded lookup, so hover highlighting works even when FindInfolink
                // would return null.
                newInfolinkUnderMouse = FindInfolinkInternal(hitInfo.Column.Name, hitInfo.RowHandle, e.Location);
            }

            if ((newInfolinkUnderMouse == _infolinkUnderMouse) && (hitInfo.RowHandle == _rowHandleUnderMouse))
            {
                return;
            }

            InfolinkUnderMouseChanging(newInfolinkUnderMouse, hitInfo.RowHandle, hitInfo.Column);
        }

        /// <summary>
        /// Scans the cached root's drawable options and returns the first whose horizontal span
        /// holds the point, edges included. Only X is compared, since the caller has already tied
        /// the point to one row cell.
        /// </summary>
        private Infolink FindInfolinkInternal(string columnName, int rowHandle, Point point)
        {
            Infolink rootInfolink = GetRootInfolink(columnName, rowHandle);
            if (rootInfolink != null)
            {
                foreach (Infolink infolink in rootInfolink.GetOptionsToDraw())
                {
                    if (point.X >= infolink.DrawData.X && point.X <= infolink.DrawData.Right)
                    {
                        return infolink;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Clears the old highlight by invalidating its whole row, then marks the new link and
        /// repaints only its cell. A null target only clears, and the row handle and column are
        /// used only when a target is given.
        /// </summary>
        private void InfolinkUnderMouseChanging(Infolink to, int toRowHandle, GridColumn toColumn)
        {
            if (_infolinkUnderMouse != null)
            {
                _infolinkUnderMouse.DrawData.UnderMouse = false;
                _gridView.InvalidateRow(_rowHandleUnderMouse);
                _rowHandleUnderMouse = int.MinValue;
            }

            if (to != null)
            {
                to.DrawData.UnderMouse = true;
                _infolinkUnderMouse = to;
                _rowHandleUnderMouse = toRowHandle;
                _gridView.InvalidateRowCell(toRowHandle, toColumn);
            }
        }

        /// <summary>
        /// Creates the row map for a column on first use; assigning by indexer replaces an earlier
        /// link for the same row handle instead of throwing.
        /// </summary>
        private void SaveRootInfolink(string column, int rowHandle, Infolink infolink)
        {
            if (!_infolinks.TryGetValue(column, out Dictionary<int, Infolink> rowsInfolinks))
            {
                rowsInfolinks = new Dictionary<int, Infolink>();
                _infolinks.Add(column, rowsInfolinks);
            }

            rowsInfolinks[rowHandle] = infolink;
        }

        /// <summary>
        /// Row category produced by the RuleItemTypeToRuleItemOrder overloads and turned into a
        /// display phrase by RuleItemOrderToPhrase; the tooltip reads it from the grid's first
        /// column.
        /// </summary>
        internal enum RuleItemOrder
        {
            None,
            File,
            Folder,
            Drive,
            Signature,
            NetworkConnection,
            WindowsStore,
            ApplicationGroup,
            ControlPanelApplet,
            WebInstallation,
            ElevatedHost,
            Device,
            UninstallControl,
            ServiceControl,
            EventlogControl,
            ComputerName,
            IPAddress,
            ComputerGroup,
            OU,
            ProcessTerminationControl,
        }
    }
}
