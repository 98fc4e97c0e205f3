/*
 * Keeps an auditing Configuration in step with a page of check boxes, radio groups and a file path
 * editor. The constructor fills the two radio groups, and Load binds every control to
 * AuditingSettings and sets which options are enabled. The bindings use
 * DataSourceUpdateMode.Never, so they only carry settings into the controls; each change handler
 * copies a control's value back when it differs. Changes to the file log check, format or path run
 * ValidateLocalFileLogName, which sets or clears the error icon on the path editor and decides
 * whether a typed or picked path is stored.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Common.Auditing;
using AMConsole.Properties;
using System.ComponentModel;
using AM.Language;

namespace AMConsole.Views
{
    public partial class AMConfigurationSettingsEventsView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// InitializeComponent has to run first because it creates every control the later lines
        /// touch; the radio items are added here so they already exist when Load binds EditValue to
        /// the enum settings.
        /// </summary>
        public AMConfigurationSettingsEventsView()
        {
            InitializeComponent();
            lblWarning.Text = Properties.Resources.EventsMaintenanceWarning;
            viewBanner.LeftImage = Properties.Resources.Active_EventOptions_48;
            viewBanner.Title = Properties.Resources.EventsViewTitle;
            InitEventLogRadioGroup();
            InitLocalLogRadioGroup();
        }

        /// <summary>
        /// Hidden keeps the designer from writing this object into InitializeComponent. The
        /// controls are bound to whichever instance is present at Load, so a caller that supplies
        /// its own Configuration must set it before the view loads.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Configuration AuditingSettings { get; set; } = Configuration.ManufactureInstance();

        /// <summary>
        /// Each item's value is a LocalEventLogTarget, which radioEventLog_EditValueChanged casts
        /// EditValue back to; Clear keeps the list at exactly two items.
        /// </summary>
        private void InitEventLogRadioGroup()
        {
            radioEventLog.Properties.Items.BeginUpdate();
            radioEventLog.Properties.Items.Clear();
            radioEventLog.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(LocalEventLogTarget.Application, AM.Language.Resources.ApplicationEventLog));
            radioEventLog.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(LocalEventLogTarget.Product, AM.Language.Resources.ProductEventLog));
            radioEventLog.Properties.Items.EndUpdate();
        }

        /// <summary>
        /// Each item's value is a LogFileFormatType; radioLocalFileLog_EditValueChanged casts it
        /// back and uses it to pick the log file's extension.
        /// </summary>
        private void InitLocalLogRadioGroup()
        {
            radioLocalFileLog.Properties.Items.BeginUpdate();
            radioLocalFileLog.Properties.Items.Clear();
            radioLocalFileLog.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(LogFileFormatType.Xml, AM.Language.Resources.XmlFileFormat));
            radioLocalFileLog.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(LogFileFormatType.Csv, AM.Language.Resources.CsvFileFormat));
            radioLocalFileLog.Properties.Items.EndUpdate();
        }

        #region --- Event Handlers -----------------------------------------------------------
        /// <summary>
        /// Binding runs before EnableOptions so the enabled state matches the values just loaded
        /// into the controls.
        /// </summary>
        private void AMConfigurationSettingsEventsView_Load(object sender, EventArgs e)
        {
            BindEventsData();
            EnableOptions();
        }

        /// <summary>
        /// The event log choice depends only on SendToEventLog, while the file format and path both
        /// depend on SendToFileLog.
        /// </summary>
        private void EnableOptions()
        {
            radioEventLog.Enabled = AuditingSettings.SendToEventLog;
            radioLocalFileLog.Enabled = AuditingSettings.SendToFileLog;
            buttonEditLocalFileLog.Enabled = AuditingSettings.SendToFileLog;
        }

        private void BindEventsData()
        {
            checkCentrally.DataBindings.Add("Checked", AuditingSettings, "SendCentrally", false, DataSourceUpdateMode.Never);
            checkEventLog.DataBindings.Add("Checked", AuditingSettings, "SendToEventLog", false, DataSourceUpdateMode.Never);
            radioEventLog.DataBindings.Add("EditValue", AuditingSettings, "EventLogTarget", false, DataSourceUpdateMode.Never);
            checkLocalFileLog.DataBindings.Add("Checked", AuditingSettings, "SendToFileLog", false, DataSourceUpdateMode.Never);

            radioLocalFileLog.DataBindings.Add("EditValue", AuditingSettings, "LocalFileLogFormat", false, DataSourceUpdateMode.Never);
            checkAnonymousMachine.DataBindings.Add("Checked", AuditingSettings, "MakeMachineAnonymous", false, DataSourceUpdateMode.Never);
            checkAnonymousUser.DataBindings.Add("Checked", AuditingSettings, "MakeUserAnonymous", false, DataSourceUpdateMode.Never);
            buttonEditLocalFileLog.DataBindings.Add("Text", AuditingSettings, "LocalFileLogName", false, DataSourceUpdateMode.Never);
        }

        /// <summary>
        /// The warning row is shown while central sending is checked and hidden otherwise, even
        /// when the setting already matched the box.
        /// </summary>
        private void checkCentrally_CheckedChanged(object sender, EventArgs e)
        {
            if (AuditingSettings.SendCentrally != checkCentrally.Checked)
                AuditingSettings.SendCentrally = checkCentrally.Checked;
            lciLblWarning.Visibility = checkCentrally.Checked ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }

        private void checkEventLog_CheckedChanged(object sender, EventArgs e)
        {
            if (AuditingSettings.SendToEventLog != checkEventLog.Checked)
            {
                AuditingSettings.SendToEventLog = checkEventLog.Checked;
                EnableOptions();
            }
        }

        private void radioEventLog_EditValueChanged(object sender, EventArgs e)
        {
            if (AuditingSettings.EventLogTarget != (LocalEventLogTarget)radioEventLog.EditValue)
                AuditingSettings.EventLogTarget = (LocalEventLogTarget)radioEventLog.EditValue;
        }

        /// <summary>
        /// Validation is repeated because its checks apply only while SendToFileLog is true;
        /// unchecking clears any error shown on the path.
        /// </summary>
        private void checkLocalFileLog_CheckedChanged(object sender, EventArgs e)
        {
            if (AuditingSettings.SendToFileLog != checkLocalFileLog.Checked)
            {
                AuditingSettings.SendToFileLog = checkLocalFileLog.Checked;
                EnableOptions();
                ValidateLocalFileLogName();
            }
        }

        /// <summary>
        /// Changing the format also renames the file to match, e.g. C:\logs\audit.xml becomes
        /// C:\logs\audit.csv when CSV is chosen, and the path is checked again.
        /// </summary>
        private void radioLocalFileLog_EditValueChanged(object sender, EventArgs e)
        {
            if (AuditingSettings.LocalFileLogFormat != (LogFileFormatType)radioLocalFileLog.EditValue)
            {
                AuditingSettings.LocalFileLogFormat = (LogFileFormatType)radioLocalFileLog.EditValue;
                AuditingSettings.LocalFileLogName = System.IO.Path.ChangeExtension(AuditingSettings.LocalFileLogName,
                        AuditingSettings.LocalFileLogFormat == LogFileFormatType.Csv ? ".csv" : ".xml");
                ValidateLocalFileLogName();
            }
        }

        private void checkAnonymousMachine_CheckedChanged(object sender, EventArgs e)
        {
            if (AuditingSettings.MakeMachineAnonymous != checkAnonymousMachine.Checked)
                AuditingSettings.MakeMachineAnonymous = checkAnonymousMachine.Checked;
        }

        private void checkAnonymousUser_CheckedChanged(object sender, EventArgs e)
        {
            if (AuditingSettings.MakeUserAnonymous != checkAnonymousUser.Checked)
                AuditingSettings.MakeUserAnonymous = checkAnonymousUser.Checked;
        }

        /// <summary>
        /// Existence checks are off so a file that does not yet exist can be named; the filter
        /// follows the current format. The editor text is set first because validation reads it,
        /// and the settings take the path only if it passes.
        /// </summary>
        private void buttonEditLocalFileLog_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.CheckPathExists = false;
                ofd.CheckFileExists = false;
                ofd.Title = AM.Language.Resources.AuditingFileSelectionCaption;
                ofd.Filter = AuditingSettings.LocalFileLogFormat == LogFileFormatType.Csv ? AM.Language.Resources.AuditingLocalFileSpecCSV : AM.Language.Resources.AuditingLocalFileSpecXML;
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    buttonEditLocalFileLog.Text = ofd.FileName;
                    if (ValidateLocalFileLogName())
                        AuditingSettings.LocalFileLogName = buttonEditLocalFileLog.Text;
                }
            }
        }

        /// <summary>
        /// An invalid entry leaves the settings holding the last valid name while the error icon
        /// stays on the editor.
        /// </summary>
        private void buttonEditLocalFileLog_EditValueChanged(object sender, EventArgs e)
        {
            if (AuditingSettings.LocalFileLogName != buttonEditLocalFileLog.Text && ValidateLocalFileLogName())
                AuditingSettings.LocalFileLogName = buttonEditLocalFileLog.Text;
        }

        #region --- IsDrive ------------------------------------------------------------------
        /// <summary>
        /// Determines if the supplied file path is at the root of a drive.
        /// </summary>
        /// <param name="path">File name including file path.</param>
        /// <returns>True if it is a root of a drive; otherwise false.</returns>
        public static bool IsDrive(string path)
        {
            // Example: C:\audit.xml gives directory C:\, which equals its root, so true;
            // C:\logs\audit.xml gives C:\logs, so false. Variables such as %SystemDrive% are
            // expanded first. A bare root or a plain file name yields a null or empty directory,
            // which DirectoryInfo rejects with an ArgumentException (ArgumentNullException derives
            // from it), so the result is false.
            try
            {
                // Get the directory name with expanded full path
                string directoryName = Path.GetDirectoryName(Environment.ExpandEnvironmentVariables(path));
                // See if it directly it has been created on a root of a drive
                return new DirectoryInfo(directoryName).FullName == new DirectoryInfo(directoryName).Root.FullName;
            }
            catch (ArgumentException)
            {
                // Presence of invalid chars
                return false;
            }
        }
        #endregion

        #region ValidateLocalFileLogName
        /// <summary>
        /// Validate the local file log name
        /// </summary>
        /// <returns>True of the local file name is valid. False otherwise</returns>
        public bool ValidateLocalFileLogName()
        {
            // The empty check comes before the root check; with file logging off neither applies,
            // so any text is accepted.
            if (AuditingSettings.SendToFileLog && string.IsNullOrEmpty(buttonEditLocalFileLog.Text))
            {
                errorProvider.SetError(buttonEditLocalFileLog, Phrase.LocalFileLogEmptyErrorText);
                return false;
            }

            else if (AuditingSettings.SendToFileLog && IsDrive(buttonEditLocalFileLog.Text))
            {
                errorProvider.SetError(buttonEditLocalFileLog, Phrase.LocalFileLogRootErrorText);
                return false;
            }
            else
            {
                // Passing ErrorType.None with an empty message removes an earlier error icon from
                // the path editor.
                errorProvider.SetError(buttonEditLocalFileLog, string.Empty, DevExpress.XtraEditors.DXErrorProvider.ErrorType.None);
            }
            return true;
        }
        #endregion
        #endregion
    }
}
