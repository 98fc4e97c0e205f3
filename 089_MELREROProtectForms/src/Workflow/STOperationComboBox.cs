/*
 * A combo box that raises OperationChanged with the selected SummaryItem each time its selection
 * index changes. The constructor wires that forwarding. PopulateOperationsAsync is a virtual hook
 * that does nothing here, and its one-argument overload always keeps the selection and cannot be
 * cancelled. NeedToLoad reports whether the box sits inside an STUserControl.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.UI.UserControls;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.Core;

namespace MELRERO.Protect.Forms.Workflow
{
    public partial class STOperationComboBox : STImageComboBox
    {
        private bool _allowOperationChange;


        public STOperationComboBox()
        {
            // The handler is attached once per instance, so every SelectedIndexChanged raised by
            // the base class turns into OperationChanged.
            SelectedIndexChanged += CmbOperationSelectedIndexChanged;
        }

        [Browsable(true), Category("Data"), DefaultValue(false)]
        public bool AllowOperationChange
        {
            get => _allowOperationChange;
            set => _allowOperationChange = value;
        }

        internal event EventHandler<GenericEventArgs<SummaryItem>> OperationChanged;

        internal SummaryItem SelectedAction
        {
            get => GetSelectedValued<SummaryItem>();
        }

        protected void OnOperationChanged()
        {
            // The argument is read when the event is raised, and the null-conditional call makes
            // having no subscribers harmless.
            OperationChanged?.Invoke(this, GenericEventArgs.Create(SelectedAction));
        }

        internal bool NeedToLoad()
        {
            // The result depends only on whether some ancestor is an STUserControl.
            if (this.FindParentOfType<STUserControl>() == null)
                return false;

            return true;
        }

        private void CmbOperationSelectedIndexChanged(object sender, EventArgs e)
        {
            OnOperationChanged();
        }

        /// <summary>
        /// Fills the box with the operations of the picker's kind; each picker loads its own, so
        /// the plain box has none.
        /// </summary>
        protected internal virtual Task PopulateOperationsAsync(AgentlessOperation operation, bool preserveSelection, CancellationToken cancellationToken)
        {
            return Task.CompletedTask;
        }

        protected internal Task PopulateOperationsAsync(AgentlessOperation operation)
        {
            return PopulateOperationsAsync(operation, true, CancellationToken.None);
        }
    }
}
