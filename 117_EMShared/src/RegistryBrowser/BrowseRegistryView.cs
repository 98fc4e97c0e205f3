/*
 * A registry-browsing dialog laid out in code with no behaviour of its own. It only creates and
 * places the controls and exposes them through read-only properties, so other code fills the key
 * tree and the value list and handles the buttons. The key tree starts with one root node whose
 * text is empty, and the value list has Name, Type and Data columns. OK starts disabled and
 * nothing here enables it.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;

namespace RegistryBrowser
{
    /// <summary>
    /// The registry browser window: the key tree of one computer on the left (its root node
    /// stands for the computer), the values of the chosen key on the right, the buttons to browse
    /// this computer or connect to another, and OK/Cancel.
    /// </summary>
    public class BrowseRegistryView : XtraForm
    {
        private readonly TreeList regTree;
        private readonly TreeList regValues;
        private readonly SimpleButton myComputer;
        private readonly SimpleButton connectButton;
        private readonly SimpleButton ok;
        private readonly SimpleButton cancel;

        public BrowseRegistryView()
        {
            SuspendLayout();
            Name = "BrowseRegistryView";
            Text = "Browse Registry";
            ClientSize = new Size(820, 520);
            // Shown as a dialog: centred on its parent, without minimise or maximise boxes and
            // kept off the taskbar.
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            regTree = new TreeList { Name = "regTree", Location = new Point(8, 40), Size = new Size(300, 430) };
            // The key tree keeps its 300-pixel width and grows only in height, while the value
            // list also stretches to the right. 316 + 496 = 812 leaves the same 8-pixel margin as
            // on the left of the 820-pixel client area.
            regTree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            regTree.Columns.AddVisible("Key").Caption = "Key";
            // The one root node stands for the computer browsed; the hives are added under it.
            regTree.AppendNode(new object[] { string.Empty }, null);

            regValues = new TreeList { Name = "regValues", Location = new Point(316, 40), Size = new Size(496, 430) };
            regValues.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            regValues.Columns.AddVisible("Name").Caption = "Name";
            regValues.Columns.AddVisible("Type").Caption = "Type";
            regValues.Columns.AddVisible("Data").Caption = "Data";

            myComputer = new SimpleButton { Name = "myComputer", Text = "My Computer", Location = new Point(8, 8), Size = new Size(110, 24) };
            connectButton = new SimpleButton { Name = "connectButton", Text = "Connect...", Location = new Point(126, 8), Size = new Size(110, 24) };

            // OK and Cancel are anchored to the bottom right. Their bottom edge is at 482 + 26 =
            // 508, 12 pixels above the bottom, and Cancel ends at 812 like the value list.
            ok = new SimpleButton { Name = "ok", Text = "OK", Location = new Point(650, 482), Size = new Size(75, 26), Enabled = false };
            ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancel = new SimpleButton { Name = "cancel", Text = "Cancel", Location = new Point(737, 482), Size = new Size(75, 26) };
            cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            Controls.Add(myComputer);
            Controls.Add(connectButton);
            Controls.Add(regTree);
            Controls.Add(regValues);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            ResumeLayout(false);
        }

        /// <summary>
        /// These properties return the controls themselves, so callers can attach handlers and
        /// change their contents and state directly.
        /// </summary>
        public TreeList RegTree => regTree;

        public TreeList RegValues => regValues;

        public SimpleButton MyComputer => myComputer;

        public SimpleButton ConnectButton => connectButton;

        public SimpleButton OK => ok;

        public SimpleButton Cancel => cancel;
    }
}
