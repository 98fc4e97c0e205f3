/*
 * A modal form that collects a Windows Store publisher, its display name and a description, either
 * typed in or picked from a store app selection dialog. When the form closes with OK, OnClosing
 * trims and checks the publisher, then calls the Commit callback, and either a failed check or a
 * false callback result keeps the form open. F1 and the title-bar help button both show one fixed
 * help topic. A publisher set before the form loads switches the title and OK button text to edit
 * mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AM.Dialogs.NativeInterop;
using AM.Language;
using AM.Utilities;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ComponentResourceManager = System.ComponentModel.ComponentResourceManager;
using DXErrorProvider = DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider;

namespace AM.Dialogs
{
    public class AddWindowsStorePublisherItemDialog : XtraForm
    {
        private const int helpId = 600; // Link to [Dialog: WindowsStore Publisher Item]

        #region Auto-Generated Code

        private IContainer components;
        private LabelControl publisherLabel;
        private ButtonEdit publisherEdit;
        private LabelControl publisherDisplayLabel;
        private TextEdit publisherDisplayEdit;
        private SimpleButton cancelButton;
        private SimpleButton okButton;
        private DXErrorProvider errorProvider;
        private LabelControl descriptionLabel;
        private TextEdit descriptionEdit;
        private LabelControl labelControl1;

        public AddWindowsStorePublisherItemDialog()
        {
            InitializeComponent();
            HelpRequested += AddWindowsStorePublisherItemDialog_HelpRequested;
        }

        private void AddWindowsStorePublisherItemDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpController.ShowHelp(helpId);
            // Marking the request handled stops it from also being passed on to parent controls.
            hlpevent.Handled = true;
        }

        #endregion

        public AddWindowsStorePublisherItemDialogCommitCallback Commit { get; set; }

        public string Description
        {
            get => descriptionEdit.Text;
            set => descriptionEdit.Text = value;
        }

        public string Publisher
        {
            get => publisherEdit.Text;
            set => publisherEdit.Text = value;
        }

        public string PublisherDisplayName
        {
            get => publisherDisplayEdit.Text;
            set => publisherDisplayEdit.Text = value;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (e == null)
                return;
            if (DialogResult == DialogResult.OK)
            {
                // Validation runs before Commit, so the callback only ever sees a trimmed,
                // non-empty publisher.
                e.Cancel = !ValidateAll();
                if (e.Cancel)
                    return;
                // A null callback lets the form close after validation alone; a callback returning
                // false keeps it open.
                if (Commit != null)
                    e.Cancel |= !Commit.Invoke();
            }
        }

        private void AddWindowsStorePublisherItemDialog_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Cancelling suppresses the default context-help cursor, and raising HelpRequested
            // routes the click to the same handler as F1.
            e.Cancel = true;
            OnHelpRequested(new HelpEventArgs(Point.Empty));
        }

        private void AddWindowsStorePublisherItemDialog_Load(object sender, EventArgs e)
        {
            // Load runs after the caller has set the properties, so a non-empty Publisher here
            // means an existing item is being edited.
            if (!string.IsNullOrEmpty(Publisher))
                EnableEditMode();
        }

        private void EnableEditMode()
        {
            Text = Phrase.WindowsStorePublisherDialogEditModeTitle;
            okButton.Text = Phrase.WindowsStorePublisherDialogEditModeOkButtonText;
        }

        private void publisherEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            using (var dialog = new WindowsStoreAppSelectionDialog())
            {
                // Both fields are overwritten only on OK; cancelling the picker leaves the current
                // values.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    var app = dialog.SelectedStoreApp;
                    Publisher = app.Publisher;
                    PublisherDisplayName = app.PublisherDisplayName;
                }
            }
        }

        private bool ValidateAll()
        {
            // The trimmed text is written back to the edit, so callers read it trimmed, and a
            // whitespace-only entry becomes empty and fails; the other two fields are not checked.
            Publisher = Publisher.Trim();
            if (string.IsNullOrEmpty(Publisher))
            {
                errorProvider.SetError(publisherEdit, Phrase.WindowsStorePublisherDialogEmptyError);
                return false;
            }

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton and CancelButton map Enter and Esc to the OK and Cancel results that
        /// OnClosing inspects.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(AddWindowsStorePublisherItemDialog));
            publisherLabel = new LabelControl();
            publisherEdit = new ButtonEdit();
            publisherDisplayLabel = new LabelControl();
            publisherDisplayEdit = new TextEdit();
            cancelButton = new SimpleButton();
            okButton = new SimpleButton();
            errorProvider = new DXErrorProvider(components);
            descriptionLabel = new LabelControl();
            descriptionEdit = new TextEdit();
            labelControl1 = new LabelControl();
            ((ISupportInitialize)publisherEdit.Properties).BeginInit();
            ((ISupportInitialize)publisherDisplayEdit.Properties).BeginInit();
            ((ISupportInitialize)errorProvider).BeginInit();
            ((ISupportInitialize)descriptionEdit.Properties).BeginInit();
            SuspendLayout();
            publisherLabel.Appearance.Font = (Font)resources.GetObject("publisherLabel.Appearance.Font");
            publisherLabel.Appearance.Options.UseFont = true;
            resources.ApplyResources(publisherLabel, "publisherLabel");
            publisherLabel.Name = "publisherLabel";
            resources.ApplyResources(publisherEdit, "publisherEdit");
            publisherEdit.Name = "publisherEdit";
            publisherEdit.Properties.Appearance.Font = (Font)resources.GetObject("publisherEdit.Properties.Appearance.Font");
            publisherEdit.Properties.Appearance.Options.UseFont = true;
            publisherEdit.Properties.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton()
            });
            publisherEdit.Properties.NullValuePrompt = resources.GetString("publisherEdit.Properties.NullValuePrompt");
            publisherEdit.ButtonClick += publisherEdit_ButtonClick;
            publisherDisplayLabel.Appearance.Font = (Font)resources.GetObject("publisherDisplayLabel.Appearance.Font");
            publisherDisplayLabel.Appearance.Options.UseFont = true;
            resources.ApplyResources(publisherDisplayLabel, "publisherDisplayLabel");
            publisherDisplayLabel.Name = "publisherDisplayLabel";
            resources.ApplyResources(publisherDisplayEdit, "publisherDisplayEdit");
            publisherDisplayEdit.Name = "publisherDisplayEdit";
            publisherDisplayEdit.Properties.Appearance.Font =
                (Font)resources.GetObject("publisherDisplayEdit.Properties.Appearance.Font");
            publisherDisplayEdit.Properties.Appearance.Options.UseFont = true;
            publisherDisplayEdit.Properties.NullValuePrompt =
                resources.GetString("publisherDisplayEdit.Properties.NullValuePrompt");
            resources.ApplyResources(cancelButton, "cancelButton");
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Name = "cancelButton";
            resources.ApplyResources(okButton, "okButton");
            okButton.DialogResult = DialogResult.OK;
            okButton.Name = "okButton";
            errorProvider.ContainerControl = this;
            descriptionLabel.Appearance.Font = (Font)resources.GetObject("descriptionLabel.Appearance.Font");
            descriptionLabel.Appearance.Options.UseFont = true;
            resources.ApplyResources(descriptionLabel, "descriptionLabel");
            descriptionLabel.Name = "descriptionLabel";
            resources.ApplyResources(descriptionEdit, "descriptionEdit");
            descriptionEdit.Name = "descriptionEdit";
            descriptionEdit.Properties.Appearance.Font =
                (Font)resources.GetObject("descriptionEdit.Properties.Appearance.Font");
            descriptionEdit.Properties.Appearance.Options.UseFont = true;
            descriptionEdit.Properties.NullValuePrompt = resources.GetString("descriptionEdit.Properties.NullValuePrompt");
            labelControl1.Appearance.Font = (Font)resources.GetObject("labelControl1.Appearance.Font");
            labelControl1.Appearance.Options.UseFont = true;
            resources.ApplyResources(labelControl1, "labelControl1");
            labelControl1.Name = "labelControl1";
            AcceptButton = okButton;
            Appearance.BackColor = (Color)resources.GetObject("AddWindowsStorePublisherItemDialog.Appearance.BackColor");
            Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoValidate = AutoValidate.EnableAllowFocusChange;
            CancelButton = cancelButton;
            Controls.Add(labelControl1);
            Controls.Add(descriptionEdit);
            Controls.Add(descriptionLabel);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            Controls.Add(publisherDisplayEdit);
            Controls.Add(publisherDisplayLabel);
            Controls.Add(publisherEdit);
            Controls.Add(publisherLabel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            HelpButton = true;
            Icon = DialogResources.Active_WindowsApps_16;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddWindowsStorePublisherItemDialog";
            ShowInTaskbar = false;
            HelpButtonClicked += AddWindowsStorePublisherItemDialog_HelpButtonClicked;
            Load += AddWindowsStorePublisherItemDialog_Load;
            ((ISupportInitialize)publisherEdit.Properties).EndInit();
            ((ISupportInitialize)publisherDisplayEdit.Properties).EndInit();
            ((ISupportInitialize)errorProvider).EndInit();
            ((ISupportInitialize)descriptionEdit.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
