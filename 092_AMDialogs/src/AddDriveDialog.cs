/*
 * Modal dialog that collects a drive (a drive letter or an environment-variable form) and a
 * description, with an optional silent-deny checkbox. The caller passes the list of drives already
 * added, can preset fields through the properties, then shows the dialog. When it closes with OK,
 * the drive text is trimmed, checked for format and duplicates, and the close is cancelled with an
 * error icon if either check fails. A drive preset through the Drive setter is held until OnLoad
 * copies it into the text box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AM.Controls;
using DevExpress.XtraEditors;
using AM.Language;
using AM.Utilities;

namespace AM.Dialogs
{
    public partial class AddDriveDialog : XtraForm
    {
        /// <summary>
        /// Passed to HelpController.ShowHelp by both the help button and the F1 HelpRequested path.
        /// </summary>
        public int HelpId { get; set; } = 600;

        private SimpleButton okButton;
        private SimpleButton cancelButton;
        private DevExpress.XtraLayout.LayoutControl AddDriveDialoglayoutControl1ConvertedLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupDialog;
        private DevExpress.XtraLayout.LayoutControlItem textDescriptionitem;
        private DevExpress.XtraLayout.LayoutControlItem textDriveitem;
        private DevExpress.XtraLayout.LayoutControlItem cancelButtonitem;
        private DevExpress.XtraLayout.LayoutControlItem okButtonitem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItemDrive;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItemDescription;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private HelpButton helpButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        /// <summary>
        /// Holds the caller's list itself, not a copy; List&lt;string&gt;.Contains compares
        /// case-sensitively, so "c:" does not match "C:".
        /// </summary>
        private readonly List<string> _drivesAlreadyAdded;
        /// <summary>
        /// Set only by the Drive setter and applied in OnLoad, so reading Drive before the form
        /// loads returns the text box contents, not this value.
        /// </summary>
        private string _strInputDrive;
        private LabelControl labelOptions;
        private CheckEdit checkSilentDeny;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem lcLabelOptions;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckSilentDeny;
        private TextEdit textDescription;
        private TextEdit textDrive;

        #region Constructor
        public AddDriveDialog(List<string> drivesAdded, bool isEdit)
        {
            // Must come first: InitText writes to okButton, which InitializeComponent creates.
            this.InitializeComponent();
            InitText(isEdit);
            _drivesAlreadyAdded = drivesAdded;
            this.HelpRequested += AddDriveDialog_HelpRequested;
        }
        #endregion

        #region Properties
        public string Description
        {
            get { return textDescription.Text; }
            set { textDescription.Text = value; }
        }
        public string Drive
        {
            get { return textDrive.Text; }
            set { _strInputDrive = value; }
        }
        /// <summary>
        /// The designer hides the options row with LayoutVisibility.Never; assigning this property
        /// in any way, even false, shows it. Reading it does not.
        /// </summary>
        public bool SilentDeny
        {
            get { return checkSilentDeny.Checked; }
            set
            {
                lcLabelOptions.SetVisibility(true);
                lcCheckSilentDeny.SetVisibility(true);
                checkSilentDeny.Checked = value;
            }
        }  
        #endregion
 
     
     
        #region Overriden methods

        /// <summary>
        /// Cancel skips validation because only an OK result reaches the check. When validation
        /// sets e.Cancel, the dialog stays open with the error shown.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (DialogResult == DialogResult.OK)
            {
                driveEdit_Validating(this, e);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (_strInputDrive != null)
            {
                textDrive.Text = _strInputDrive;
            }
            SetResources();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            textDrive.Focus();
        }

        #endregion

        #region Events

        private void AddDriveDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpController.ShowHelp(HelpId);

            // Indicate that the help event is handled.
            hlpevent.Handled = true;
        }

        #region Drive
        /// <summary>
        /// Once the text box holds anything not starting with '%', only Delete, Backspace and the
        /// left and right arrows get through unless text is selected. For example, with "C:" typed,
        /// pressing D is swallowed; with "%TEMP" or an empty box, every key passes.
        /// </summary>
        private void driveEdit_KeyDown(object sender, KeyEventArgs e)
        {
            var suppress = textDrive.Text.Length > 0;
            if (suppress)
            {
                if (textDrive.Text[0] == '%')
                {
                    suppress = false;
                }
            }
            if (suppress)
            {
                suppress &= e.KeyCode != Keys.Delete;
                suppress &= e.KeyCode != Keys.Back;
                suppress &= e.KeyCode != Keys.Left;
                suppress &= e.KeyCode != Keys.Right;

                if (suppress)
                {
                    suppress = textDrive.SelectionLength == 0;
                }
            }
            e.SuppressKeyPress = suppress;
        }

        /// <summary>
        /// The trimmed value is written back, so " C: " becomes "C:" before both checks. Duplicates
        /// are tested only after the format check passes. A valid, unique drive clears any earlier
        /// error.
        /// </summary>
        private void driveEdit_Validating(object sender, CancelEventArgs e)
        {
            string driveName = textDrive.Text;
            driveName = driveName.Trim();
            textDrive.Text = driveName;

            if (DriveFormatValidator.IsValidDriveWithEnvironmentVariables(driveName))
            {
                if (_drivesAlreadyAdded.Contains(driveName))
                {
                    errorProvider.SetError(textDrive, Phrase.DuplicateDriveError);
                    e.Cancel = true;
                }
                else
                    errorProvider.SetError(textDrive, string.Empty);
            }
            else
            {
                errorProvider.SetError(textDrive, Phrase.ErrorNotDriveLetterOrEnvVar);
                e.Cancel = true;
            }
        }

        #endregion

        /// <summary>
        /// Routes through OnHelpRequested so the same handler runs as for F1.
        /// </summary>
        private void helpButton_Click(object sender, EventArgs e)
        {
            OnHelpRequested(new HelpEventArgs(Point.Empty));
        }
        #endregion

        #region Methods

        /// <summary>
        /// Outside edit mode, the title and OK text keep their designer resource values.
        /// </summary>
        private void InitText(bool isEdit)
        {
            if (isEdit)
            {
                Text = DialogResources.DriveDialogEditModeTitle;
                okButton.Text = DialogResources.OKButtonText;
            }
        }
        
        private void SetResources()
        {
            helpButton.SetImage(DialogResources.Active_help_16);
        }

        #endregion
    }
}
