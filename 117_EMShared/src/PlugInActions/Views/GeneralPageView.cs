/*
 * A DevExpress user control laid out in code: a single-line description edit above a multi-line
 * notes edit, each under its label. It keeps no data of its own; the two edits are exposed through
 * read-only properties for other code to read and fill.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PlugInActions.Views
{
    /// <summary>
    /// The general page of the action dialog: the action's description and its notes.
    /// </summary>
    public class GeneralPageView : XtraUserControl
    {
        private readonly LabelControl descriptionLabel;
        private readonly TextEdit descriptionEdit;
        private readonly LabelControl notesLabel;
        private readonly MemoEdit notesEdit;

        public GeneralPageView()
        {
            // Layout is suspended while the controls are added and resumed with false, so no
            // layout pass is forced at that point.
            SuspendLayout();
            Name = "GeneralPageView";
            Size = new Size(636, 400);

            descriptionLabel = new LabelControl { Name = "descriptionLabel", Text = "Description", Location = new Point(13, 13), Size = new Size(100, 17) };
            descriptionEdit = new TextEdit { Name = "descriptionEdit", Location = new Point(13, 33), Size = new Size(610, 22) };
            descriptionEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            notesLabel = new LabelControl { Name = "notesLabel", Text = "Notes", Location = new Point(13, 68), Size = new Size(100, 17) };
            notesEdit = new MemoEdit { Name = "notesEdit", Location = new Point(13, 88), Size = new Size(610, 300) };
            // The edits start 13 pixels in and are 610 wide, leaving 13 pixels on the right of the
            // 636-pixel control; the memo ends at 388 of 400. Anchoring keeps these margins on
            // resize: both edits stretch with the width, and only the memo takes extra height.
            notesEdit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            Controls.Add(descriptionLabel);
            Controls.Add(descriptionEdit);
            Controls.Add(notesLabel);
            Controls.Add(notesEdit);
            ResumeLayout(false);
        }

        public TextEdit DescriptionEdit => descriptionEdit;

        public MemoEdit NotesEdit => notesEdit;
    }
}
