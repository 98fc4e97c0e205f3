/*
 * A modal dialog that collects one event filter name, either for a new filter or for editing an
 * existing one. The constructor builds the controls, applies the edit-mode captions and stores the
 * names to check against. Closing with the Add/OK button, or pressing Enter, which triggers that
 * button, runs validation from the FormClosing handler. Validation trims the text and rejects an
 * empty name or a duplicate; a rejected name shows an error beside the text box and keeps the
 * dialog open. The Cancel button and Escape close it without validation, and the caller then reads
 * FileNameFilter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using AM.Language;

namespace AM.Dialogs
{
    /// <summary>
    /// Dialog used to add (or edit) event filters
    /// </summary>
    public class AddEventFilterDialog : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The reference is stored as given and enumerated again on every validation attempt.
        /// </summary>
        private readonly IEnumerable<string> _filtersAlreadyAdded;

        /// <summary>
        /// Constructs an AddEventFilterDialog which is used for adding an event filter that is not already added in the filtersAlreadyAdded list.
        /// </summary>
        /// <param name="filtersAdded">List of filters already loaded in the EventFilterControl, used for validation</param>
        /// <param name="isEdit">If true, the constructor changes the OK button text and the form text to their edit mode values</param>
        /// <example>
        /// <code>
        /// //Adding an event filter
        /// var addEventFilterDialog = new AddEventFilterDialog(eventFilterControl1.EventFilters.Select(x => x.FileName), false);
        /// addEventFilterDialog.ShowDialog();
        /// if(addEventFilterDialog.DialogResult == DialogResult.OK)
        /// {
        ///   eventFilterControl1.Add(new EventFilter(addEventFilterDialog.FileNameFilter));
        /// }
        /// 
        /// //Editing an event filter
        /// var addEventFilterDialog = new AddEventFilterDialog(eventFilterControl1.EventFilters.Where(x => !x.Equals(selectedEvent)).Select(x => x.FileName), true);
        /// addEventFilterDialog.FileNameFilter = selectedEvent.FileName;
        /// if(addEventFilterDialog.ShowDialog() == DialogResult.OK)
        /// {
        ///   selectedEvent.FileName = addEventFilterDialog.FileNameFilter;
        /// }
        /// </code>
        /// </example>
        public AddEventFilterDialog(IEnumerable<string> filtersAdded, bool isEdit)
        {
            InitializeComponent();
            // This must follow InitializeComponent, which applies the resource texts; run earlier,
            // the edit-mode captions would be overwritten.
            InitText(isEdit);
            _filtersAlreadyAdded = filtersAdded;
        }

        /// <summary>
        /// The filter name entered in the textEditFileName control
        /// </summary>
        public string FileNameFilter
        {
            get
            {
                return textEditFileName.Text;
            }
            set
            {
                // In edit mode the caller sets this before showing the dialog, so the text box
                // starts with the current name.
                textEditFileName.Text = value;
            }
        }

        private void AddEventFilterDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            base.OnClosing(e);
            // Only an OK close is checked, so Cancel always closes even with invalid text.
            if(DialogResult == DialogResult.OK)
            {
                // Setting Cancel keeps the form open with the error icon visible; for example,
                // input of only spaces is trimmed to empty and the close is refused.
                e.Cancel = !ValidateFileName();
            }
        }

        private void InitText(bool isEdit)
        {
            if(isEdit)
            {
                Text = DialogResources.EventFilterDialogEditModeTitle;
                // Only the caption changes; the button's DialogResult stays OK.
                simpleButtonAdd.Text = DialogResources.OKButtonText;
            }
        }

        private bool ValidateFileName()
        {
            var trimmedFileName = textEditFileName.Text.Trim();
            // Writing the trimmed text back makes FileNameFilter return it, so " app.log " becomes
            // "app.log".
            textEditFileName.Text = trimmedFileName;
            if(string.IsNullOrEmpty(textEditFileName.Text))
            {
                errorProvider.SetError(textEditFileName, (string)Phrase.ErrorEventFilterCannotBeEmpty);
                return false;
            }
            // The match ignores case under the current culture, so "App.log" duplicates an
            // existing "app.log".
            if(_filtersAlreadyAdded.Any(x => string.Compare(x, textEditFileName.Text, StringComparison.CurrentCultureIgnoreCase) == 0))
            {
                errorProvider.SetError(textEditFileName, (string)Phrase.DuplicateEventFilterError);
                return false;
            }
            // Clears any error left by an earlier failed attempt.
            errorProvider.SetError(textEditFileName, string.Empty);
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// It is bound to this form through ContainerControl and draws its message next to the text
        /// box.
        /// </summary>
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private DevExpress.XtraLayout.LayoutControl AddEventFilterDialoglayoutControl1ConvertedLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupDialog;
        private DevExpress.XtraEditors.LabelControl labelFileName;
        private DevExpress.XtraLayout.LayoutControlItem lclabelFileName;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.TextEdit textEditFileName;
        private DevExpress.XtraLayout.LayoutControlItem lcTextEditFileName;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdd;
        private DevExpress.XtraLayout.LayoutControlItem lcSimpleButtonAdd;
        private DevExpress.XtraLayout.LayoutControlItem lcSimpleButtonCancel;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;

        /// <summary>
        /// Wires the Add button to DialogResult.OK and AcceptButton, and the Cancel button to
        /// DialogResult.Cancel and CancelButton. It also subscribes the FormClosing handler, which
        /// is the only path by which validation runs.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddEventFilterDialog));
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
            this.AddEventFilterDialoglayoutControl1ConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAdd = new DevExpress.XtraEditors.SimpleButton();
            this.textEditFileName = new DevExpress.XtraEditors.TextEdit();
            this.labelFileName = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroupDialog = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lclabelFileName = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcTextEditFileName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSimpleButtonAdd = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSimpleButtonCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AddEventFilterDialoglayoutControl1ConvertedLayout)).BeginInit();
            this.AddEventFilterDialoglayoutControl1ConvertedLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFileName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDialog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lclabelFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTextEditFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSimpleButtonAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSimpleButtonCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // AddEventFilterDialoglayoutControl1ConvertedLayout
            // 
            this.AddEventFilterDialoglayoutControl1ConvertedLayout.AllowCustomization = false;
            this.AddEventFilterDialoglayoutControl1ConvertedLayout.Controls.Add(this.simpleButtonCancel);
            this.AddEventFilterDialoglayoutControl1ConvertedLayout.Controls.Add(this.simpleButtonAdd);
            this.AddEventFilterDialoglayoutControl1ConvertedLayout.Controls.Add(this.textEditFileName);
            this.AddEventFilterDialoglayoutControl1ConvertedLayout.Controls.Add(this.labelFileName);
            resources.ApplyResources(this.AddEventFilterDialoglayoutControl1ConvertedLayout, "AddEventFilterDialoglayoutControl1ConvertedLayout");
            this.AddEventFilterDialoglayoutControl1ConvertedLayout.Name = "AddEventFilterDialoglayoutControl1ConvertedLayout";
            this.AddEventFilterDialoglayoutControl1ConvertedLayout.Root = this.layoutControlGroupDialog;
            // 
            // simpleButtonCancel
            // 
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            this.simpleButtonCancel.CausesValidation = false;
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.StyleController = this.AddEventFilterDialoglayoutControl1ConvertedLayout;
            // 
            // simpleButtonAdd
            // 
            resources.ApplyResources(this.simpleButtonAdd, "simpleButtonAdd");
            this.simpleButtonAdd.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButtonAdd.Name = "simpleButtonAdd";
            this.simpleButtonAdd.StyleController = this.AddEventFilterDialoglayoutControl1ConvertedLayout;
            // 
            // textEditFileName
            // 
            resources.ApplyResources(this.textEditFileName, "textEditFileName");
            this.textEditFileName.Name = "textEditFileName";
            this.textEditFileName.StyleController = this.AddEventFilterDialoglayoutControl1ConvertedLayout;
            // 
            // labelFileName
            // 
            this.labelFileName.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelFileName.Appearance.Font")));
            this.labelFileName.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelFileName, "labelFileName");
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.StyleController = this.AddEventFilterDialoglayoutControl1ConvertedLayout;
            // 
            // layoutControlGroupDialog
            // 
            this.layoutControlGroupDialog.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroupDialog.GroupBordersVisible = false;
            this.layoutControlGroupDialog.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lclabelFileName,
            this.emptySpaceItem1,
            this.lcTextEditFileName,
            this.lcSimpleButtonAdd,
            this.lcSimpleButtonCancel,
            this.emptySpaceItem2});
            this.layoutControlGroupDialog.Name = "layoutControlGroupDialog";
            this.layoutControlGroupDialog.Size = new System.Drawing.Size(450, 123);
            this.layoutControlGroupDialog.TextVisible = false;
            // 
            // lclabelFileName
            // 
            this.lclabelFileName.Control = this.labelFileName;
            this.lclabelFileName.Location = new System.Drawing.Point(0, 0);
            this.lclabelFileName.Name = "lclabelFileName";
            this.lclabelFileName.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 12);
            this.lclabelFileName.Size = new System.Drawing.Size(430, 29);
            this.lclabelFileName.TextSize = new System.Drawing.Size(0, 0);
            this.lclabelFileName.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 76);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(272, 27);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcTextEditFileName
            // 
            this.lcTextEditFileName.Control = this.textEditFileName;
            this.lcTextEditFileName.Location = new System.Drawing.Point(0, 29);
            this.lcTextEditFileName.Name = "lcTextEditFileName";
            this.lcTextEditFileName.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 2, 2, 2);
            this.lcTextEditFileName.Size = new System.Drawing.Size(430, 24);
            resources.ApplyResources(this.lcTextEditFileName, "lcTextEditFileName");
            this.lcTextEditFileName.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcTextEditFileName.TextSize = new System.Drawing.Size(0, 0);
            this.lcTextEditFileName.TextVisible = false;
            // 
            // lcSimpleButtonAdd
            // 
            this.lcSimpleButtonAdd.Control = this.simpleButtonAdd;
            this.lcSimpleButtonAdd.Location = new System.Drawing.Point(272, 76);
            this.lcSimpleButtonAdd.Name = "lcSimpleButtonAdd";
            this.lcSimpleButtonAdd.ShowInCustomizationForm = false;
            this.lcSimpleButtonAdd.Size = new System.Drawing.Size(79, 27);
            this.lcSimpleButtonAdd.TextSize = new System.Drawing.Size(0, 0);
            this.lcSimpleButtonAdd.TextVisible = false;
            // 
            // lcSimpleButtonCancel
            // 
            this.lcSimpleButtonCancel.Control = this.simpleButtonCancel;
            this.lcSimpleButtonCancel.Location = new System.Drawing.Point(351, 76);
            this.lcSimpleButtonCancel.Name = "lcSimpleButtonCancel";
            this.lcSimpleButtonCancel.Size = new System.Drawing.Size(79, 27);
            this.lcSimpleButtonCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcSimpleButtonCancel.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 53);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(430, 23);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // AddEventFilterDialog
            // 
            this.AcceptButton = this.simpleButtonAdd;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonCancel;
            this.Controls.Add(this.AddEventFilterDialoglayoutControl1ConvertedLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::AM.Dialogs.DialogResources.Active_EventOptions_16;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddEventFilterDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AddEventFilterDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AddEventFilterDialoglayoutControl1ConvertedLayout)).EndInit();
            this.AddEventFilterDialoglayoutControl1ConvertedLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditFileName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDialog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lclabelFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTextEditFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSimpleButtonAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSimpleButtonCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
