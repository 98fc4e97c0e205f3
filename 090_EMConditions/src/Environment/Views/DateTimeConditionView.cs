/*
 * Builds a fixed-size DevExpress panel for day, date and time conditions: a "Days" check above
 * seven weekday checks, a "Date" check with a When combo and two date editors joined by "And", and
 * a "Time" check laid out the same way with time editors. Every editor under a section check
 * starts disabled, and this class never enables them or reacts to the three section checks.
 * Enabling them and reading their values goes through the exposed properties, which return the
 * live controls themselves.
 */
namespace EMConditions.Environment.Views
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;

    /// <summary>
    /// Minimum, maximum and current size are all set to the same value in InitializeComponent, so
    /// the host cannot resize it.
    /// </summary>
    public class DateTimeConditionView : XtraUserControl
    {
        private IContainer components;
        private CheckEdit chkDate;
        private DateEdit dateBetween;
        private DateEdit dateEqual;
        private LabelControl dateCreatedLbl;
        private LabelControl labelControl1;
        private ComboBoxEdit dateWhen;
        private LabelControl instructionLabel;
        private LabelControl labelControl2;
        private LabelControl labelControl3;
        private CheckEdit chkTime;
        private LabelControl labelControl4;
        private LabelControl labelControl5;
        private ComboBoxEdit timeWhen;
        private CheckEdit chkWeekdays;
        private CheckEdit chkMonday;
        private CheckEdit chkTuesday;
        private CheckEdit chkWednesday;
        private CheckEdit chkThursday;
        private CheckEdit chkFriday;
        private CheckEdit chkSaturday;
        private CheckEdit chkSunday;
        private TimeEdit timeEqual;
        private TimeEdit timeBetween;
        private LabelControl titleLabel;

        public DateTimeConditionView()
        {
            this.InitializeComponent();
        }

        public DateEdit DateBetween => this.dateBetween;

        public CheckEdit DateCondition => this.chkDate;

        public DateEdit DateEqual => this.dateEqual;

        /// <summary>
        /// The text box is hidden, so a value can only be picked from the dropdown, and no items
        /// are added here.
        /// </summary>
        public ComboBoxEdit DateWhen => this.dateWhen;

        public CheckEdit Friday => this.chkFriday;

        /// <summary>
        /// Write-only; the label grows vertically to fit longer text, and its anchor keeps its
        /// width tied to the control's left and right edges.
        /// </summary>
        public string InstructionLabel
        {
            set => this.instructionLabel.Text = value;
        }

        public CheckEdit Monday => this.chkMonday;

        public CheckEdit Saturday => this.chkSaturday;

        public CheckEdit Sunday => this.chkSunday;

        public CheckEdit Thursday => this.chkThursday;

        public TimeEdit TimeBetween => this.timeBetween;

        public CheckEdit TimeCondition => this.chkTime;

        public TimeEdit TimeEqual => this.timeEqual;

        public ComboBoxEdit TimeWhen => this.timeWhen;

        public string TitleLabel
        {
            set => this.titleLabel.Text = value;
        }

        public CheckEdit Tuesday => this.chkTuesday;

        public CheckEdit Wednesday => this.chkWednesday;

        /// <summary>
        /// The "Days" master check starts enabled but has no handler here, so checking it does not
        /// enable the seven day checks.
        /// </summary>
        public CheckEdit Weekdays => this.chkWeekdays;

        private void chkFriday_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkMonday_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkSaturday_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkSunday_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkThursday_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkTuesday_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkWednesday_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void dateCreatedLbl_Click(object sender, EventArgs e)
        {
        }

        private void DateTimeConditionView_Load(object sender, EventArgs e)
        {
        }

        private void instructionLabel_Click(object sender, EventArgs e)
        {
        }

        private void labelControl1_Click(object sender, EventArgs e)
        {
        }

        private void labelControl2_Click(object sender, EventArgs e)
        {
        }

        private void labelControl3_Click(object sender, EventArgs e)
        {
        }

        private void labelControl4_Click(object sender, EventArgs e)
        {
        }

        private void labelControl5_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent does not assign components, so this null check is what keeps
            // disposal from throwing.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wraps all setup in BeginInit/EndInit and SuspendLayout/ResumeLayout so settings apply
        /// and layout runs once at the end. Input tab order runs Days 0, weekdays 1 to 7, Date
        /// check 8 and its editors 10 to 12, Time 13 to 16.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkDate = new CheckEdit();
            this.dateBetween = new DateEdit();
            this.dateEqual = new DateEdit();
            this.dateCreatedLbl = new LabelControl();
            this.labelControl1 = new LabelControl();
            this.dateWhen = new ComboBoxEdit();
            this.instructionLabel = new LabelControl();
            this.labelControl2 = new LabelControl();
            this.labelControl3 = new LabelControl();
            this.chkTime = new CheckEdit();
            this.labelControl4 = new LabelControl();
            this.labelControl5 = new LabelControl();
            this.timeWhen = new ComboBoxEdit();
            this.chkWeekdays = new CheckEdit();
            this.chkMonday = new CheckEdit();
            this.chkTuesday = new CheckEdit();
            this.chkWednesday = new CheckEdit();
            this.chkThursday = new CheckEdit();
            this.chkFriday = new CheckEdit();
            this.chkSaturday = new CheckEdit();
            this.chkSunday = new CheckEdit();
            this.timeEqual = new TimeEdit();
            this.timeBetween = new TimeEdit();
            this.titleLabel = new LabelControl();
            this.chkDate.Properties.BeginInit();
            this.dateBetween.Properties.VistaTimeProperties.BeginInit();
            this.dateBetween.Properties.BeginInit();
            this.dateEqual.Properties.VistaTimeProperties.BeginInit();
            this.dateEqual.Properties.BeginInit();
            this.dateWhen.Properties.BeginInit();
            this.chkTime.Properties.BeginInit();
            this.timeWhen.Properties.BeginInit();
            this.chkWeekdays.Properties.BeginInit();
            this.chkMonday.Properties.BeginInit();
            this.chkTuesday.Properties.BeginInit();
            this.chkWednesday.Properties.BeginInit();
            this.chkThursday.Properties.BeginInit();
            this.chkFriday.Properties.BeginInit();
            this.chkSaturday.Properties.BeginInit();
            this.chkSunday.Properties.BeginInit();
            this.timeEqual.Properties.BeginInit();
            this.timeBetween.Properties.BeginInit();
            base.SuspendLayout();
            this.chkDate.Location = new System.Drawing.Point(12, 161);
            this.chkDate.Margin = new Padding(3, 4, 3, 4);
            this.chkDate.Name = "chkDate";
            this.chkDate.Properties.Appearance.Font = new Font("Segoe UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.chkDate.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.chkDate.Properties.Appearance.Options.UseFont = true;
            this.chkDate.Properties.Appearance.Options.UseForeColor = true;
            this.chkDate.Properties.Caption = "Date";
            this.chkDate.Size = new System.Drawing.Size(0x49, 0x1a);
            this.chkDate.TabIndex = 8;
            this.dateBetween.EditValue = new DateTime(0x7db, 10, 0x19, 13, 0x12, 2, 0xbc);
            this.dateBetween.Enabled = false;
            this.dateBetween.Location = new System.Drawing.Point(0x113, 0xe3);
            this.dateBetween.Margin = new Padding(3, 4, 3, 4);
            this.dateBetween.Name = "dateBetween";
            this.dateBetween.Properties.Appearance.Font = new Font("Segoe UI", 9f);
            this.dateBetween.Properties.Appearance.Options.UseFont = true;
            this.dateBetween.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.dateBetween.Properties.VistaTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.dateBetween.Size = new System.Drawing.Size(0xb9, 0x16);
            this.dateBetween.TabIndex = 12;
            this.dateEqual.EditValue = new DateTime(0x7db, 10, 0x19, 13, 0x11, 0x33, 0x2e5);
            this.dateEqual.Enabled = false;
            this.dateEqual.Location = new System.Drawing.Point(0x41, 0xe3);
            this.dateEqual.Margin = new Padding(3, 4, 3, 4);
            this.dateEqual.Name = "dateEqual";
            this.dateEqual.Properties.Appearance.Font = new Font("Segoe UI", 9f);
            this.dateEqual.Properties.Appearance.Options.UseFont = true;
            this.dateEqual.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.dateEqual.Properties.VistaTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.dateEqual.Size = new System.Drawing.Size(0xb0, 0x16);
            this.dateEqual.TabIndex = 11;
            this.dateCreatedLbl.Appearance.Font = new Font("Segoe UI", 9.75f, FontStyle.Bold);
            this.dateCreatedLbl.Appearance.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.dateCreatedLbl.Location = new System.Drawing.Point(14, 230);
            this.dateCreatedLbl.Margin = new Padding(3, 4, 3, 4);
            this.dateCreatedLbl.Name = "dateCreatedLbl";
            this.dateCreatedLbl.Size = new System.Drawing.Size(0x1d, 0x11);
            this.dateCreatedLbl.TabIndex = 0xb3;
            this.dateCreatedLbl.Text = "Date";
            this.dateCreatedLbl.Click += new EventHandler(this.dateCreatedLbl_Click);
            this.labelControl1.Appearance.Font = new Font("Segoe UI", 9.75f, FontStyle.Bold);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.labelControl1.Location = new System.Drawing.Point(14, 0xc3);
            this.labelControl1.Margin = new Padding(3, 4, 3, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(0x24, 0x11);
            this.labelControl1.TabIndex = 9;
            this.labelControl1.Text = "When";
            this.labelControl1.Click += new EventHandler(this.labelControl1_Click);
            this.dateWhen.Enabled = false;
            this.dateWhen.Location = new System.Drawing.Point(0x41, 0xc3);
            this.dateWhen.Margin = new Padding(3, 4, 3, 4);
            this.dateWhen.Name = "dateWhen";
            this.dateWhen.Properties.Appearance.Font = new Font("Segoe UI", 9f);
            this.dateWhen.Properties.Appearance.Options.UseFont = true;
            this.dateWhen.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.dateWhen.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.dateWhen.Size = new System.Drawing.Size(0xad, 0x16);
            this.dateWhen.TabIndex = 10;
            this.instructionLabel.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.instructionLabel.Appearance.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.instructionLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.instructionLabel.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.instructionLabel.Location = new System.Drawing.Point(14, 0x27);
            this.instructionLabel.Margin = new Padding(3, 4, 3, 4);
            this.instructionLabel.Name = "instructionLabel";
            this.instructionLabel.Size = new System.Drawing.Size(0x1bd, 0x11);
            this.instructionLabel.TabIndex = 0xaf;
            this.instructionLabel.Text = "This allows you to set the conditions on file selected";
            this.instructionLabel.Click += new EventHandler(this.instructionLabel_Click);
            this.labelControl2.Appearance.Font = new Font("Segoe UI", 9.75f, FontStyle.Bold);
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.labelControl2.Location = new System.Drawing.Point(0xf4, 0xe4);
            this.labelControl2.Margin = new Padding(3, 4, 3, 4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(0x19, 0x11);
            this.labelControl2.TabIndex = 0xb8;
            this.labelControl2.Text = "And";
            this.labelControl2.Click += new EventHandler(this.labelControl2_Click);
            this.labelControl3.Appearance.Font = new Font("Segoe UI", 9.75f, FontStyle.Bold);
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.labelControl3.Location = new System.Drawing.Point(0xf4, 0x14d);
            this.labelControl3.Margin = new Padding(3, 4, 3, 4);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(0x19, 0x11);
            this.labelControl3.TabIndex = 0xc2;
            this.labelControl3.Text = "And";
            this.labelControl3.Click += new EventHandler(this.labelControl3_Click);
            this.chkTime.Location = new System.Drawing.Point(12, 0x108);
            this.chkTime.Margin = new Padding(3, 4, 3, 4);
            this.chkTime.Name = "chkTime";
            this.chkTime.Properties.Appearance.Font = new Font("Segoe UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.chkTime.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.chkTime.Properties.Appearance.Options.UseFont = true;
            this.chkTime.Properties.Appearance.Options.UseForeColor = true;
            this.chkTime.Properties.Caption = "Time";
            this.chkTime.Size = new System.Drawing.Size(0x54, 0x1a);
            this.chkTime.TabIndex = 13;
            this.labelControl4.Appearance.Font = new Font("Segoe UI", 9.75f, FontStyle.Bold);
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.labelControl4.Location = new System.Drawing.Point(14, 0x14b);
            this.labelControl4.Margin = new Padding(3, 4, 3, 4);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(0x1f, 0x11);
            this.labelControl4.TabIndex = 190;
            this.labelControl4.Text = "Time";
            this.labelControl4.Click += new EventHandler(this.labelControl4_Click);
            this.labelControl5.Appearance.Font = new Font("Segoe UI", 9.75f, FontStyle.Bold);
            this.labelControl5.Appearance.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.labelControl5.Location = new System.Drawing.Point(14, 0x12b);
            this.labelControl5.Margin = new Padding(3, 4, 3, 4);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(0x24, 0x11);
            this.labelControl5.TabIndex = 0xbc;
            this.labelControl5.Text = "When";
            this.labelControl5.Click += new EventHandler(this.labelControl5_Click);
            this.timeWhen.Enabled = false;
            this.timeWhen.Location = new System.Drawing.Point(0x3e, 0x12a);
            this.timeWhen.Margin = new Padding(3, 4, 3, 4);
            this.timeWhen.Name = "timeWhen";
            this.timeWhen.Properties.Appearance.Font = new Font("Segoe UI", 9f);
            this.timeWhen.Properties.Appearance.Options.UseFont = true;
            this.timeWhen.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.timeWhen.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.timeWhen.Size = new System.Drawing.Size(0xad, 0x16);
            this.timeWhen.TabIndex = 14;
            this.chkWeekdays.Location = new System.Drawing.Point(12, 0x40);
            this.chkWeekdays.Margin = new Padding(3, 4, 3, 4);
            this.chkWeekdays.Name = "chkWeekdays";
            this.chkWeekdays.Properties.Appearance.Font = new Font("Segoe UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.chkWeekdays.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.chkWeekdays.Properties.Appearance.Options.UseFont = true;
            this.chkWeekdays.Properties.Appearance.Options.UseForeColor = true;
            this.chkWeekdays.Properties.Caption = "Days";
            this.chkWeekdays.Size = new System.Drawing.Size(0x6b, 0x1a);
            this.chkWeekdays.TabIndex = 0;
            this.chkMonday.Enabled = false;
            this.chkMonday.Location = new System.Drawing.Point(12, 0x5d);
            this.chkMonday.Margin = new Padding(3, 4, 3, 4);
            this.chkMonday.Name = "chkMonday";
            this.chkMonday.Properties.Appearance.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.chkMonday.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(0x20, 0x1f, 0x35);
            this.chkMonday.Properties.Appearance.Options.UseFont = true;
            this.chkMonday.Properties.Appearance.Options.UseForeColor = true;
            this.chkMonday.Properties.Caption = "Monday";
            this.chkMonday.Size = new System.Drawing.Size(0x54, 0x16);
            this.chkMonday.TabIndex = 1;
            this.chkMonday.CheckedChanged += new EventHandler(this.chkMonday_CheckedChanged);
            this.chkTuesday.Enabled = false;
            this.chkTuesday.Location = new System.Drawing.Point(0x72, 0x5d);
            this.chkTuesday.Margin = new Padding(3, 4, 3, 4);
            this.chkTuesday.Name = "chkTuesday";
            this.chkTuesday.Properties.Appearance.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.chkTuesday.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(0x20, 0x1f, 0x35);
            this.chkTuesday.Properties.Appearance.Options.UseFont = true;
            this.chkTuesday.Properties.Appearance.Options.UseForeColor = true;
            this.chkTuesday.Properties.Caption = "Tuesday";
            this.chkTuesday.Size = new System.Drawing.Size(0x49, 0x16);
            this.chkTuesday.TabIndex = 2;
            this.chkTuesday.CheckedChanged += new EventHandler(this.chkTuesday_CheckedChanged);
            this.chkWednesday.Enabled = false;
            this.chkWednesday.Location = new System.Drawing.Point(0xda, 0x5d);
            this.chkWednesday.Margin = new Padding(3, 4, 3, 4);
            this.chkWednesday.Name = "chkWednesday";
            this.chkWednesday.Properties.Appearance.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.chkWednesday.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(0x20, 0x1f, 0x35);
            this.chkWednesday.Properties.Appearance.Options.UseFont = true;
            this.chkWednesday.Properties.Appearance.Options.UseForeColor = true;
            this.chkWednesday.Properties.Caption = "Wednesday";
            this.chkWednesday.Size = new System.Drawing.Size(0x69, 0x16);
            this.chkWednesday.TabIndex = 3;
            this.chkWednesday.CheckedChanged += new EventHandler(this.chkWednesday_CheckedChanged);
            this.chkThursday.Enabled = false;
            this.chkThursday.Location = new System.Drawing.Point(0x149, 0x5d);
            this.chkThursday.Margin = new Padding(3, 4, 3, 4);
            this.chkThursday.Name = "chkThursday";
            this.chkThursday.Properties.Appearance.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.chkThursday.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(0x20, 0x1f, 0x35);
            this.chkThursday.Properties.Appearance.Options.UseFont = true;
            this.chkThursday.Properties.Appearance.Options.UseForeColor = true;
            this.chkThursday.Properties.Caption = "Thursday";
            this.chkThursday.Size = new System.Drawing.Size(0x56, 0x16);
            this.chkThursday.TabIndex = 4;
            this.chkThursday.CheckedChanged += new EventHandler(this.chkThursday_CheckedChanged);
            this.chkFriday.Enabled = false;
            this.chkFriday.Location = new System.Drawing.Point(12, 0x7b);
            this.chkFriday.Margin = new Padding(3, 4, 3, 4);
            this.chkFriday.Name = "chkFriday";
            this.chkFriday.Properties.Appearance.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.chkFriday.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(0x20, 0x1f, 0x35);
            this.chkFriday.Properties.Appearance.Options.UseFont = true;
            this.chkFriday.Properties.Appearance.Options.UseForeColor = true;
            this.chkFriday.Properties.Caption = "Friday";
            this.chkFriday.Size = new System.Drawing.Size(0x49, 0x16);
            this.chkFriday.TabIndex = 5;
            this.chkFriday.CheckedChanged += new EventHandler(this.chkFriday_CheckedChanged);
            this.chkSaturday.Enabled = false;
            this.chkSaturday.Location = new System.Drawing.Point(0x72, 0x7b);
            this.chkSaturday.Margin = new Padding(3, 4, 3, 4);
            this.chkSaturday.Name = "chkSaturday";
            this.chkSaturday.Properties.Appearance.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.chkSaturday.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(0x20, 0x1f, 0x35);
            this.chkSaturday.Properties.Appearance.Options.UseFont = true;
            this.chkSaturday.Properties.Appearance.Options.UseForeColor = true;
            this.chkSaturday.Properties.Caption = "Saturday";
            this.chkSaturday.Size = new System.Drawing.Size(0x61, 0x16);
            this.chkSaturday.TabIndex = 6;
            this.chkSaturday.CheckedChanged += new EventHandler(this.chkSaturday_CheckedChanged);
            this.chkSunday.Enabled = false;
            this.chkSunday.Location = new System.Drawing.Point(0xda, 0x7b);
            this.chkSunday.Margin = new Padding(3, 4, 3, 4);
            this.chkSunday.Name = "chkSunday";
            this.chkSunday.Properties.Appearance.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.chkSunday.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(0x20, 0x1f, 0x35);
            this.chkSunday.Properties.Appearance.Options.UseFont = true;
            this.chkSunday.Properties.Appearance.Options.UseForeColor = true;
            this.chkSunday.Properties.Caption = "Sunday";
            this.chkSunday.Size = new System.Drawing.Size(0x49, 0x16);
            this.chkSunday.TabIndex = 7;
            this.chkSunday.CheckedChanged += new EventHandler(this.chkSunday_CheckedChanged);
            this.timeEqual.EditValue = new DateTime(0x7db, 2, 14, 0, 0, 0, 0);
            this.timeEqual.Enabled = false;
            this.timeEqual.Location = new System.Drawing.Point(0x3e, 330);
            this.timeEqual.Margin = new Padding(3, 4, 3, 4);
            this.timeEqual.Name = "timeEqual";
            this.timeEqual.Properties.Appearance.Font = new Font("Segoe UI", 9f);
            this.timeEqual.Properties.Appearance.Options.UseFont = true;
            this.timeEqual.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.timeEqual.Size = new System.Drawing.Size(0xb0, 0x16);
            this.timeEqual.TabIndex = 15;
            this.timeBetween.EditValue = new DateTime(0x7db, 2, 14, 0, 0, 0, 0);
            this.timeBetween.Enabled = false;
            this.timeBetween.Location = new System.Drawing.Point(0x116, 330);
            this.timeBetween.Margin = new Padding(3, 4, 3, 4);
            this.timeBetween.Name = "timeBetween";
            this.timeBetween.Properties.Appearance.Font = new Font("Segoe UI", 9f);
            this.timeBetween.Properties.Appearance.Options.UseFont = true;
            this.timeBetween.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.timeBetween.Size = new System.Drawing.Size(0xb9, 0x16);
            this.timeBetween.TabIndex = 0x10;
            this.titleLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.titleLabel.Appearance.Font = new Font("Segoe UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.titleLabel.Appearance.ForeColor = System.Drawing.Color.Black;
            this.titleLabel.Location = new System.Drawing.Point(14, 12);
            this.titleLabel.Margin = new Padding(3, 4, 3, 4);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(70, 0x15);
            this.titleLabel.TabIndex = 0xce;
            this.titleLabel.Text = "TypeText";
            base.Appearance.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.Appearance.Options.UseFont = true;
            base.AutoScaleDimensions = new SizeF(7f, 17f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.titleLabel);
            base.Controls.Add(this.timeBetween);
            base.Controls.Add(this.timeEqual);
            base.Controls.Add(this.chkSunday);
            base.Controls.Add(this.chkSaturday);
            base.Controls.Add(this.chkFriday);
            base.Controls.Add(this.chkThursday);
            base.Controls.Add(this.chkWednesday);
            base.Controls.Add(this.chkTuesday);
            base.Controls.Add(this.chkMonday);
            base.Controls.Add(this.chkWeekdays);
            base.Controls.Add(this.labelControl3);
            base.Controls.Add(this.chkTime);
            base.Controls.Add(this.labelControl4);
            base.Controls.Add(this.labelControl5);
            base.Controls.Add(this.timeWhen);
            base.Controls.Add(this.labelControl2);
            base.Controls.Add(this.chkDate);
            base.Controls.Add(this.dateBetween);
            base.Controls.Add(this.dateEqual);
            base.Controls.Add(this.dateCreatedLbl);
            base.Controls.Add(this.labelControl1);
            base.Controls.Add(this.dateWhen);
            base.Controls.Add(this.instructionLabel);
            base.Margin = new Padding(3, 4, 3, 4);
            base.MaximumSize = new System.Drawing.Size(0x1fa, 400);
            base.MinimumSize = new System.Drawing.Size(0x1fa, 400);
            base.Name = "DateTimeConditionView";
            base.Size = new System.Drawing.Size(0x1fa, 400);
            base.Load += new EventHandler(this.DateTimeConditionView_Load);
            this.chkDate.Properties.EndInit();
            this.dateBetween.Properties.VistaTimeProperties.EndInit();
            this.dateBetween.Properties.EndInit();
            this.dateEqual.Properties.VistaTimeProperties.EndInit();
            this.dateEqual.Properties.EndInit();
            this.dateWhen.Properties.EndInit();
            this.chkTime.Properties.EndInit();
            this.timeWhen.Properties.EndInit();
            this.chkWeekdays.Properties.EndInit();
            this.chkMonday.Properties.EndInit();
            this.chkTuesday.Properties.EndInit();
            this.chkWednesday.Properties.EndInit();
            this.chkThursday.Properties.EndInit();
            this.chkFriday.Properties.EndInit();
            this.chkSaturday.Properties.EndInit();
            this.chkSunday.Properties.EndInit();
            this.timeEqual.Properties.EndInit();
            this.timeBetween.Properties.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
