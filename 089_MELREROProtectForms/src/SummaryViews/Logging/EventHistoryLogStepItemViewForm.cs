/*
 * Modal dialog that shows the steps of one event history log item. ShowDialog stores the item and
 * opens the form, and the Shown handler then loads that item's steps into the step view and fits
 * it. This means the item has to be set before the form appears.
 */
namespace MELRERO.Protect.Forms.SummaryViews.Logging
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using MELRERO.Core;
    using MELRERO.UI.Controllers.Logging;
    using MELRERO.UI.UserControls;

    /// <summary>
    /// The <see cref="EventHistoryLogStepItemViewForm"/> class.
    /// </summary>
    public sealed class EventHistoryLogStepItemViewForm : STForm
    {
        private EventHistoryLogItem _item;
        private IContainer components;
        private EventHistoryLogStepItemView uxSteps;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventHistoryLogStepItemViewForm"/> class.
        /// </summary>
        public EventHistoryLogStepItemViewForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <param name="owner">The owner of the form.</param>
        /// <param name="item">The log item.</param>
        public void ShowDialog(IWin32Window owner, EventHistoryLogItem item)
        {
            Argument.NotNull(owner, nameof(owner));
            Argument.NotNull(item, nameof(item));

            _item = item;

            this.ShowDialog(owner);
        }

        /// <summary>
        /// Sets the resources.
        /// </summary>
        protected override void SetResources()
        {
            Text = FormResources.EventDetailsTitle;
        }

        private void EventHistoryLogStepItemViewFormShown(object sender, System.EventArgs e)
        {
            this.uxSteps.SetSteps(this._item);
            // Refresh repaints right after the steps are loaded, before BestFit sizes the step
            // view to them.
            this.Refresh();

            uxSteps.BestFit();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The step view fills the client area and the form cannot shrink below 750 by 250; the
        /// Shown handler that loads the steps is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.uxSteps = new EventHistoryLogStepItemView();
            this.SuspendLayout();
            this.uxSteps.AutoSize = true;
            this.uxSteps.Dock = DockStyle.Fill;
            this.uxSteps.Location = new System.Drawing.Point(0, 0);
            this.uxSteps.Margin = new Padding(4);
            this.uxSteps.Name = "uxSteps";
            this.uxSteps.Size = new System.Drawing.Size(734, 211);
            this.uxSteps.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 211);
            this.Controls.Add(this.uxSteps);
            this.MinimumSize = new System.Drawing.Size(750, 250);
            this.Name = "EventHistoryLogStepItemViewForm";
            this.Shown += EventHistoryLogStepItemViewFormShown;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
