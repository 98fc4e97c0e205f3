/*
 * Builds the file and folder condition page as one column of rows: the path with its button, a
 * condition list, then a date block and a size block each headed by a check box, and a cache check
 * box at the bottom. Every list only accepts picks from its items. A caller fills and reads the
 * exposed editors, while UseDateForCondition and UseFileSizeCondition expose the two check boxes
 * as plain booleans. ResetUI returns the date and size blocks to defaults before values are bound,
 * while the path text and the condition list keep what they hold.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using EMConditions.CommonViews;

namespace EMConditions.FileFolder.Views
{
    /// <summary>
    /// Page of the file and folder conditions: the path (browsed for with the button), whether it
    /// must exist, and optional tests of one of its dates and of its size.
    /// </summary>
    public class FileConditionsView : XtraUserControl
    {
        private readonly LabelControl titleLabel;
        private readonly LabelControl instructionLabel;
        /// <summary>
        /// Kept so FilePathLabel can change the caption of the path row.
        /// </summary>
        private readonly LabelControl pathLabel;
        private readonly ButtonEdit pathSelected;
        private readonly ComboBoxEdit conditions;
        private readonly CheckEdit dateCondition;
        private readonly ComboBoxEdit datePropery;
        private readonly ComboBoxEdit dateOperator;
        private readonly DateEdit dateValue;
        private readonly DateEdit betweenDateValue;
        private readonly CheckEdit fileSizeCondition;
        private readonly ComboBoxEdit sizeOperator;
        private readonly SpinEdit startSize;
        private readonly ComboBoxEdit sizeUnit;
        private readonly SpinEdit betweenSize;
        private readonly ComboBoxEdit betweenSizeUnit;
        private readonly CheckEdit isCached;

        public FileConditionsView()
        {
            SuspendLayout();
            Name = "FileConditionsView";
            Size = new Size(636, 440);

            titleLabel = ViewLayout.Title(this, "titleLabel");
            instructionLabel = ViewLayout.Description(this, "instructionLabel", 30);

            // Running top offset. Each += moves the next row one row height down, so adding a row
            // above shifts the date and size blocks together.
            int top = 80;
            pathSelected = new ButtonEdit { Name = "pathSelected" };
            pathLabel = ViewLayout.Row(this, "Path", pathSelected, top);
            conditions = Combo("conditions");
            ViewLayout.Row(this, "Condition", conditions, top += ViewLayout.RowHeight);

            dateCondition = new CheckEdit { Name = "dateCondition", Text = "Date" };
            dateCondition.Properties.Caption = "Date";
            ViewLayout.Line(this, dateCondition, top += ViewLayout.RowHeight);
            datePropery = Combo("datePropery");
            ViewLayout.Row(this, "Date", datePropery, top += ViewLayout.RowHeight);
            dateOperator = Combo("dateOperator");
            ViewLayout.Row(this, "Operator", dateOperator, top += ViewLayout.RowHeight);
            dateValue = new DateEdit { Name = "dateValue" };
            ViewLayout.Row(this, "Value", dateValue, top += ViewLayout.RowHeight);
            betweenDateValue = new DateEdit { Name = "betweenDateValue" };
            // The "and" rows hold the second bound of a range. This view never hides them; the
            // caller decides whether they are used.
            ViewLayout.Row(this, "and", betweenDateValue, top += ViewLayout.RowHeight);

            fileSizeCondition = new CheckEdit { Name = "fileSizeCondition", Text = "Size" };
            fileSizeCondition.Properties.Caption = "Size";
            ViewLayout.Line(this, fileSizeCondition, top += ViewLayout.RowHeight);
            sizeOperator = Combo("sizeOperator");
            ViewLayout.Row(this, "Operator", sizeOperator, top += ViewLayout.RowHeight);
            startSize = new SpinEdit { Name = "startSize" };
            ViewLayout.Row(this, "Size", startSize, top += ViewLayout.RowHeight);
            sizeUnit = Combo("sizeUnit");
            ViewLayout.Row(this, "Unit", sizeUnit, top += ViewLayout.RowHeight);
            betweenSize = new SpinEdit { Name = "betweenSize" };
            ViewLayout.Row(this, "and", betweenSize, top += ViewLayout.RowHeight);
            betweenSizeUnit = Combo("betweenSizeUnit");
            ViewLayout.Row(this, "Unit", betweenSizeUnit, top += ViewLayout.RowHeight);

            isCached = new CheckEdit { Name = "isCached" };
            // Uses top + RowHeight without updating top, since this is the last row.
            ViewLayout.Line(this, isCached, top + ViewLayout.RowHeight);

            ResumeLayout(false);
        }

        public string TitleLabel
        {
            set { titleLabel.Text = value; }
        }

        public string InstructionText
        {
            set { instructionLabel.Text = value; }
        }

        /// <summary>
        /// Set-only: the caller changes the path row caption, which is the label returned when that
        /// row was laid out.
        /// </summary>
        public string FilePathLabel
        {
            set { pathLabel.Text = value; }
        }

        public ButtonEdit PathSelected => pathSelected;

        public ComboBoxEdit Conditions => conditions;

        public CheckEdit DateCondition => dateCondition;

        public ComboBoxEdit DatePropery => datePropery;

        public ComboBoxEdit DateOperator => dateOperator;

        public DateEdit DateValue => dateValue;

        public DateEdit BetweenDateValue => betweenDateValue;

        public CheckEdit FileSizeCondition => fileSizeCondition;

        public ComboBoxEdit SizeOperator => sizeOperator;

        public SpinEdit StartSize => startSize;

        public ComboBoxEdit SizeUnit => sizeUnit;

        public SpinEdit BetweenSize => betweenSize;

        public ComboBoxEdit BetweenSizeUnit => betweenSizeUnit;

        public CheckEdit IsCached => isCached;

        /// <summary>
        /// Whether the date test is part of the condition: the date check box.
        /// </summary>
        public bool UseDateForCondition
        {
            // Reads and writes the check box directly, so a click and this property always agree.
            get { return dateCondition.Checked; }
            set { dateCondition.Checked = value; }
        }

        /// <summary>
        /// Whether the size test is part of the condition: the size check box.
        /// </summary>
        public bool UseFileSizeCondition
        {
            get { return fileSizeCondition.Checked; }
            set { fileSizeCondition.Checked = value; }
        }

        /// <summary>
        /// Puts the date and size tests back to their first choices, today and zero, and clears
        /// any error marks.
        /// </summary>
        public void ResetUI()
        {
            foreach (var combo in new[] { datePropery, dateOperator, sizeOperator, sizeUnit, betweenSizeUnit })
            {
                // Index 0 when the list has items, otherwise -1 for no selection. The condition
                // list is not among these and keeps its choice.
                combo.SelectedIndex = combo.Properties.Items.Count > 0 ? 0 : -1;
            }

            // Both dates become today at 00:00.
            dateValue.DateTime = DateTime.Today;
            betweenDateValue.DateTime = DateTime.Today;
            // Both spinners go back to 0, and the units have already returned to their first item
            // above.
            startSize.Value = 0;
            betweenSize.Value = 0;
            // Only the path's error mark is cleared; its text stays.
            pathSelected.ErrorText = string.Empty;
        }

        private static ComboBoxEdit Combo(string name)
        {
            var combo = new ComboBoxEdit { Name = name };
            // Every list on this page blocks typing, so values only come from the items.
            combo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            return combo;
        }
    }
}
