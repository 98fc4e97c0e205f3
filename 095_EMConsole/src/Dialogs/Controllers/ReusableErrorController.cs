/*
 * Shows a modal dialog that lists error strings, one per row of a one-column tree list, and paints
 * each row itself. ShowDialog creates the dialog and hooks the cell-draw handler. It then sets the
 * title and caption, loads the rows through DisplayErrorList, and blocks on the modal call. The
 * dialog is disposed when the using block ends. The m_Dialog field carries the dialog from
 * ShowDialog into DisplayErrorList.
 */
namespace EMConsole.Dialogs.Controllers
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraTreeList;
    using EMConsole.Dialogs.Views;
    using UIFramework;

    public class ReusableErrorController
    {
        private ReusableErrorDialog m_Dialog;

        public DialogResult ShowDialog(IWin32Window owner, string dialogTitle, string caption, List<string> errorNodes)
        {
            DialogResult retVal = DialogResult.Cancel;

            using (m_Dialog = new ReusableErrorDialog())
            {
                m_Dialog.ErrorTreeList.CustomDrawNodeCell += OnCustomDrawNodeCell;
                m_Dialog.DialogTitle = dialogTitle;
                m_Dialog.ReusableErrorText = caption;
                DisplayErrorList(errorNodes);

                retVal = m_Dialog.ShowDialog(owner);
            }

            m_Dialog.ErrorTreeList.CustomDrawNodeCell -= OnCustomDrawNodeCell;

            return retVal;
        }

        private void DisplayErrorList(List<string> errorNodes)
        {
            // Each string gets its own BeginUnboundLoad/EndUnboundLoad pair and is added as a
            // top-level node with one cell value. A null list throws NullReferenceException.
            errorNodes.ForEach(errorNode =>
            {
                m_Dialog.ErrorTreeList.BeginUnboundLoad();
                m_Dialog.ErrorTreeList.AppendNode(new object[] { errorNode }, null);
                m_Dialog.ErrorTreeList.EndUnboundLoad();
            });
        }

        private void OnCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            ListItemPainter painter = new ListItemPainter();
            TreeList tree = (TreeList)sender;

            // A row counts as selected only when it is the focused node. The dialog turns off the
            // focus rectangle, so this background is the only selection cue.
            bool isSelected = e.Node.Equals(tree.FocusedNode);

            if (isSelected)
            {
                painter.PaintBackground(new ItemPaintInfo(DrawItemState.Selected, e.Graphics, e.Bounds));
            }

            SizeF textSize = e.Graphics.MeasureString(e.CellText, e.Appearance.GetFont());
            // This centres the text vertically with integer division. For bounds Y=20, Height=24
            // and text height 15, the offset is 20 + (24 - 15) / 2 = 24.
            int verticalOffSet = e.Bounds.Y + ((e.Bounds.Height - (int)textSize.Height) / 2);

            if (isSelected)
            {
                using (SolidBrush brush = new SolidBrush(Color.Black))
                {
                    // X is fixed at 10 from the control's left edge, not from e.Bounds.X.
                    e.Graphics.DrawString(e.CellText, e.Appearance.GetFont(), brush, new Point(10, verticalOffSet));
                }
            }
            else
            {
                e.Graphics.DrawString(e.CellText, e.Appearance.GetFont(), e.Appearance.GetForeBrush(e.Cache), new Point(10, verticalOffSet));
            }

            // Marking the event handled stops the tree list from drawing its default text over the
            // custom drawing.
            e.Handled = true;
        }
    }
}
