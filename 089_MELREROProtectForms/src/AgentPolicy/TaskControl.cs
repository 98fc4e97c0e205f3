/*
 * Collapsible task panel with a header row (icon, arrow label, delete button), a name box and a
 * body container for derived controls. Height switches between a header height, worked out once
 * from the delete button item plus 4, and an original height that callers supply through
 * `SetOriginalHeight`. Names are checked by a validator bound from outside: valid names clear the
 * error and raise `TaskRenamed`, invalid ones show an error icon. The delete button asks for
 * confirmation before raising `TaskDeleted`.
 */
namespace MELRERO.Protect.Forms.AgentPolicy
{
    using System;
    using System.ComponentModel;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using MELRERO.Core;
    using MELRERO.UI.UserControls;

    public partial class TaskControl : STUserControl
    {
        /// <summary>
        /// Both flags are stored before `InitializeComponent` but are applied to the layout items
        /// only in `OnLoadAsync`.
        /// </summary>
        private readonly bool _deleteVisible;
        private readonly bool _nameEditBoxVisible;
        /// <summary>
        /// Zero means not yet computed; `SetHeaderHeight` fills it in on first use.
        /// </summary>
        private int _headerHeight;
        private int _originalHeight;
        /// <summary>
        /// While null, both name handlers return at once, so no error is shown and `TaskRenamed`
        /// never fires.
        /// </summary>
        private Func<string, bool>? _validator;

        internal TaskControl()
            : this(true, true)
        {
        }

        internal TaskControl(bool deleteVisible, bool nameEditBoxVisible)
        {
            _nameEditBoxVisible = nameEditBoxVisible;
            _deleteVisible = deleteVisible;

            InitializeComponent();

            btnArrow.AppearanceHovered.ForeColor = STUserLookAndFeel.HyperlinkTextColor;
        }

        internal event EventHandler? TaskDeleted;

        internal event EventHandler<GenericEventArgs<string>>? TaskRenamed;

        internal Guid TaskId { get; set; }

        /// <summary>
        /// The setter also renames the control, arrow and delete button with fixed prefixes, e.g.
        /// "Build" gives "Task: Build", "Arrow: Build" and "Delete: Build"; the getter reads only
        /// the text box.
        /// </summary>
        internal string TaskName
        {
            get => txtTaskName.Text;
            set
            {
                txtTaskName.Text = value;
                Name = "Task: " + value;
                btnArrow.Name = "Arrow: " + value;
                btnArrow.Text = value;
                btnDelete.Name = "Delete: " + value;
            }
        }

        protected override Task OnLoadAsync()
        {
            peIcon.ApplyReadOnlyDefaults();
            lcTaskName.SetVisibility(_nameEditBoxVisible);
            lcBtnDelete.SetVisibility(_deleteVisible);

            return Task.CompletedTask;
        }

        protected override void SetResources() => LoadImages();

        /// <summary>
        /// Binding the icon also computes the header height, if it has not been computed yet.
        /// </summary>
        protected void BindImage(DevExpress.Utils.Svg.SvgImage image)
        {
            peIcon.SetImage(image, STUserLookAndFeel.DefaultGlyphSize);

            SetHeaderHeight();
        }

        protected void OnTaskDeleted(TaskControl sender, EventArgs e) => TaskDeleted?.Invoke(sender, e);

        /// <summary>
        /// The arrow caption is updated to the new name before subscribers are notified.
        /// </summary>
        protected void OnTaskRenamed(TaskControl sender, GenericEventArgs<string> e)
        {
            btnArrow.Text = txtTaskName.Text;
            TaskRenamed?.Invoke(sender, e);
        }

        /// <summary>
        /// Toggles the panel: a height equal to the header height counts as collapsed and expands,
        /// and any other height collapses. With a delete item 28 high, the header is 32, so a
        /// height of 32 expands to `_originalHeight`.
        /// </summary>
        protected void SetHeight()
        {
            SetHeaderHeight();

            if (Height == _headerHeight)
            {
                PerformExpand();
            }
            else
            {
                PerformCollapse();
            }
        }

        internal void BindValidator(Func<string, bool> validator) => _validator = validator;

        internal void LoadImages()
        {
            btnDelete.SetImage(SvgImages.Delete);
            btnDelete.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            btnArrow.SetImage(SvgImages.ChevronUp);
        }

        /// <summary>
        /// Shrinks the panel to the header row and switches the arrow to a down chevron with an
        /// expand tooltip.
        /// </summary>
        internal void PerformCollapse()
        {
            SetHeaderHeight();

            Height = _headerHeight;
            btnArrow.ToolTip = FormResources.ExpandThisTask;

            btnArrow.SetImage(SvgImages.ChevronDown);
        }

        internal void PerformExpand()
        {
            Height = _originalHeight;
            btnArrow.ToolTip = FormResources.CollapseThisTask;
            btnArrow.SetImage(SvgImages.ChevronUp);
        }

        /// <summary>
        /// Does nothing here; derived task controls override it.
        /// </summary>
        internal virtual void Save()
        {
        }

        internal void SetOriginalHeight(int value) => _originalHeight = value;

        /// <summary>
        /// Runs on every edit; unlike `NameValidating`, it never cancels, so invalid text stays in
        /// the box with the error icon showing.
        /// </summary>
        private void LblItemNameEditValueChanged(object? sender, EventArgs? e)
        {
            if (_validator == null)
            {
                return;
            }

            if (_validator(txtTaskName.Text))
            {
                // An empty message clears any earlier error on the box.
                ep.SetError(txtTaskName, string.Empty);
                OnTaskRenamed(this, GenericEventArgs.Create(TaskName));
            }
            else
            {
                ep.SetIconAlignment(txtTaskName, ErrorIconAlignment.MiddleLeft);
                ep.SetError(txtTaskName, FormResources.TaskNameError);
            }
        }

        private void LblItemNameItemDoubleClick(object? sender, EventArgs? e) => SetHeight();

        private void LnkDeleteOpenLink(object? sender, EventArgs? e)
        {
            // Only a Yes answer raises `TaskDeleted`; removing the control is left to subscribers.
            if (STMessageBox.ShowDeleteQuestion(this, string.Format(System.Globalization.CultureInfo.CurrentCulture, FormResources.TaskPromptForDelete_1, TaskName), FormResources.DeleteTask) == DialogResult.Yes)
            {
                OnTaskDeleted(this, e!);
            }
        }

        private void NameValidating(object? sender, CancelEventArgs e)
        {
            if (_validator == null)
            {
                return;
            }

            if (_validator(txtTaskName.Text))
            {
                ep.SetError(txtTaskName, string.Empty);
                OnTaskRenamed(this, GenericEventArgs.Create(TaskName));
            }
            else
            {
                ep.SetIconAlignment(txtTaskName, ErrorIconAlignment.MiddleLeft);
                ep.SetError(txtTaskName, FormResources.TaskNameError);
                // Cancelling the validation keeps focus in the name box until the name passes the
                // validator.
                e.Cancel = true;
            }
        }

        private void SetHeaderHeight()
        {
            if (_headerHeight == 0)
            {
                // For example, a delete item 28 high gives 32; once non-zero, the value is never
                // recomputed.
                _headerHeight = lcBtnDelete.Height + 4;
            }
        }

        /// <summary>
        /// Clicking the arrow and double-clicking the name item both toggle the panel in the same
        /// way.
        /// </summary>
        private void TaskNameTextClicked(object? sender, EventArgs? e) => SetHeight();
    }
}
