/*
 * Shows a set of Machine records in a grid and lets the host form fill it, read the selection and
 * change which columns are visible. LoadLayout restores a saved layout and binds the grid to the
 * `_machines` list, and later SetMachines calls update that list. OnLoadAsync adds date-based
 * red-text format rules, and SetResources binds each column to a Machine property. Key, mouse and
 * selection events are forwarded from the inner grid view, and group-row drawing can be switched
 * on or off at run time.
 */
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MELRERO.Protect.Forms
{
    [SuppressMessage("Performance", "CA1824:Mark assemblies with NeutralResourcesLanguageAttribute", Justification = @"Specified culture is not supported.")]
    public sealed partial class AffectedMachineGridView : STUserControl
    {
        /// <summary>
        /// Rows are keyed by each Machine's UniqueId, a Tuple&lt;int, string&gt;, and SetMachines
        /// updates this list in place rather than replacing the grid's data source.
        /// </summary>
        private readonly ConcurrentFastBindingList<Tuple<int, string>, Machine> _machines =
            new ConcurrentFastBindingList<Tuple<int, string>, Machine>(f => f.UniqueId);

        public AffectedMachineGridView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handlers are attached to gvMachines itself, not to this control, and MouseUp and
        /// SelectionChanged below work the same way.
        /// </summary>
        public event KeyEventHandler KeyUp
        {
            add => gvMachines.KeyUp += value;
            remove => gvMachines.KeyUp -= value;
        }

        public event MouseEventHandler MouseUp
        {
            add => gvMachines.MouseUp += value;
            remove => gvMachines.MouseUp -= value;
        }

        public event DevExpress.Data.SelectionChangedEventHandler SelectionChanged
        {
            add => gvMachines.SelectionChanged += value;
            remove => gvMachines.SelectionChanged -= value;
        }

        internal STGridView Grid => gdMachines.MainGridView;

        protected override void LoadLayout()
        {
            // The layout is looked up by this control's Name, so two instances with the same Name
            // share one saved layout.
            gdMachines.LoadLayout(LayoutConfigurationStore.NamedLayout(Name));
            gdMachines.Bind(_machines);
            gdMachines.SetDefaultAppearance();
            gdMachines.SetDefaultColumnValues();
        }

        protected override Task OnLoadAsync()
        {
            // Both thresholds come from a single UtcNow reading. The first rule passes the
            // check-in column twice with a cut-off 30 days before now; for example, if now is the
            // 31st, a check-in on the 1st falls on the threshold. The second rule pairs the
            // end-of-life column with the operating-system column and uses now itself as the
            // cut-off.
            var now = DateTime.UtcNow;

            // Wrapping both rule additions between BeginUpdate and EndUpdate batches them into a
            // single update of the view.
            gvMachines.FormatRules.BeginUpdate();

            gvMachines.ApplyRedTextLessRule(
                colLastAgentCheckin,
                colLastAgentCheckin,
                now - TimeSpan.FromDays(30));

            gvMachines.ApplyRedTextLessRule(
                colOSEoLDate,
                colOperatingSystem,
                now);

            gvMachines.FormatRules.EndUpdate();

            gdMachines.RemoveBorder();

            // All of the work above is synchronous, so a completed task is returned.
            return Task.CompletedTask;
        }

        protected override void SaveLayout()
        {
            gdMachines.SaveLayout();
        }

        protected override void SetResources()
        {
            // The names come from nameof, so renaming a Machine property keeps its column bound.
            // Note that colOperatingSystem binds OperatingSystemWithServicePack and colLanguage
            // binds OperatingSystemLanguage.
            colDomain.FieldName = nameof(Machine.Domain);
            colMachine.FieldName = nameof(Machine.MachineName);
            colIPAddress.FieldName = nameof(Machine.IPAddress);
            colAgentState.FieldName = nameof(Machine.AgentState);
            colAgentVersion.FieldName = nameof(Machine.AgentVersion);
            colAssignedAgentPolicy.FieldName = nameof(Machine.AssignedAgentPolicy);
            colReportedAgentPolicy.FieldName = nameof(Machine.ReportedAgentPolicy);
            colAgentUsingLatestPolicyVersion.FieldName = nameof(Machine.UsingLatestPolicy);
            colOperatingSystem.FieldName = nameof(Machine.OperatingSystemWithServicePack);
            colLastAgentCheckin.FieldName = nameof(Machine.LastAgentCheckIn);
            colLanguage.FieldName = nameof(Machine.OperatingSystemLanguage);
            colMachineCriticality.FieldName = nameof(Machine.MachineCriticality);
            colSourceQuery.FieldName = nameof(Machine.SourceQuery);
            colSourceKb.FieldName = nameof(Machine.SourceKB);
            colOSEoLDate.FieldName = nameof(Machine.OperatingSystemEndOfLife);
        }

        /// <summary>
        /// Allow customizing grid in one place
        /// </summary>
        internal void ApplyLinuxUiRestrictions()
        {
            gvMachines.Columns.Remove(colSourceQuery);
            gvMachines.Columns.Remove(colSourceKb);
            gvMachines.Columns.Remove(colOSEoLDate);
            gvMachines.Columns.Remove(colSourceQuery);
        }

        internal IReadOnlyCollection<Machine> GetSelectedMachines() => gdMachines.GetSelectedMachines();

        internal void SetMachines(IReadOnlyCollection<Machine> machines)
        {
            // A null argument is replaced with an empty array, so null is treated the same as an
            // empty collection.
            SetBindingValues(gdMachines, _machines, machines ?? Array.Empty<Machine>());

            // Column widths are fitted only after the new rows are in place.
            Send(gdMachines.BestFitColumns);
        }

        internal void SetMinimumDefaultColumns()
        {
            try
            {
                // The finally block ensures the grid leaves update mode even if changing a column
                // throws. Every column is hidden first, which leaves exactly Domain, Machine, IP
                // address and operating system visible.
                gdMachines.BeginUpdate();

                //Hide all the columns
                foreach (var column in gvMachines.Columns)
                {
                    column.Visible = false;
                }

                //set default columns
                colDomain.Visible = true;
                colMachine.Visible = true;
                colIPAddress.Visible = true;
                colOperatingSystem.Visible = true;
            }
            finally
            {
                gdMachines.EndUpdate();
            }
        }

        internal void ShowSourceKbField()
        {
            // This only makes the column visible and leaves its position to the grid.
            colSourceKb.Visible = true;
        }

        internal void ShowSourceQueryField()
        {
            colSourceQuery.Visible = true;
            // Source query is moved to index 0, and the four default columns follow at indexes
            // 1–4, with Machine placed ahead of Domain. Other columns are not hidden.
            colSourceQuery.VisibleIndex = 0;

            colMachine.VisibleIndex = 1;
            colDomain.VisibleIndex = 2;
            colIPAddress.VisibleIndex = 3;
            colOperatingSystem.VisibleIndex = 4;
        }

        internal void ToggleCustomGroupRowDraw(bool enabled)
        {
            // Removing the handler before adding it keeps at most one subscription, so repeated
            // calls with true do not draw group rows twice. Removing a handler that was never
            // attached does nothing.
            gvMachines.CustomDrawGroupRow -= GvMachinesCustomDrawGroupRow;

            if (enabled)
            {
                gvMachines.CustomDrawGroupRow += GvMachinesCustomDrawGroupRow;
            }
        }

        /// <summary>
        /// The cell handler is wired in InitializeComponent, while the group-row handler is wired
        /// only through ToggleCustomGroupRowDraw; both pass the drawing work on to gdMachines.
        /// </summary>
        private void GvMachinesCustomDrawCell(object sender, RowCellCustomDrawEventArgs e) => gdMachines.CustomDrawCell(e);

        private void GvMachinesCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e) => gdMachines.CustomDrawGroupRow(e);
    }
}
