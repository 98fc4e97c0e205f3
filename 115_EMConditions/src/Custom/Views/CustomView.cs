/*
 * Builds the script condition page. A DevExpress bar manager owns a tool bar with import, export,
 * clear, an insert submenu, a seconds spinner and two check items, while a script type list and a
 * line-numbered editor fill the space below, with a context menu attached to the editor. The view
 * keeps no condition data: a caller subscribes to the forwarding events, fills the type list and
 * the context menu, and pushes values in through set-only properties. Reads go straight to the
 * controls, so the script text, its lengths and the type are always what the page currently shows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using EMConsole.Helpers;
using ICSharpCode.TextEditor;

namespace EMConditions.Custom.Views
{
    /// <summary>
    /// Page of the custom (script) condition: a tool bar to import, export and clear the script,
    /// its language, how long it may run, whether it runs once per session and whether it runs
    /// as the system user; under it the script editor with its cut/copy/paste menu.
    /// </summary>
    public class CustomView : XtraUserControl
    {
        /// <summary>
        /// Handed to the bar manager's constructor and disposed in Dispose, which ties the
        /// manager's lifetime to this view.
        /// </summary>
        private readonly IContainer components = new Container();
        private readonly BarManager barManager;
        private readonly BarButtonItem importButton;
        private readonly BarButtonItem exportButton;
        private readonly BarButtonItem clearButton;
        private readonly BarSubItem insertMenuSubItem;
        private readonly BarEditItem runForItem;
        private readonly BarCheckItem runOnceItem;
        private readonly BarCheckItem runAsSystemUserItem;
        private readonly PopupMenu popupMenu;
        private readonly ComboBoxEdit typeCombo;
        private readonly TextEditorControl scriptEditor;

        public CustomView()
        {
            SuspendLayout();
            Name = "CustomView";
            Size = new Size(636, 440);

            // Setting Form to this lets the manager dock its bars on this control.
            barManager = new BarManager(components) { Form = this };
            var toolBar = new Bar(barManager, "Script");

            importButton = new BarButtonItem(barManager, "Import...") { Name = "importButton" };
            exportButton = new BarButtonItem(barManager, "Export...") { Name = "exportButton" };
            clearButton = new BarButtonItem(barManager, "Clear") { Name = "clearButton" };
            insertMenuSubItem = new BarSubItem(barManager, "Insert") { Name = "insertMenuSubItem" };
            // The spinner starts at 0 seconds until RunForValue pushes the stored time.
            runForItem = new BarEditItem(barManager, new RepositoryItemSpinEdit()) { Name = "runForItem", Caption = "Run for (seconds)", EditValue = 0 };
            runOnceItem = new BarCheckItem(barManager) { Name = "runOnceItem", Caption = "Run once per session" };
            runAsSystemUserItem = new BarCheckItem(barManager) { Name = "runAsSystemUserItem", Caption = "Run as system user" };
            toolBar.AddItems(new BarItem[] { importButton, exportButton, clearButton, insertMenuSubItem, runForItem, runOnceItem, runAsSystemUserItem });

            // Fixed coordinates: the type row sits at 34 under the tool bar and the editor starts
            // at 64, so moving one means moving the other.
            var typeLabel = new LabelControl { Name = "typeLabel", Text = "Script type", Location = new Point(8, 37), Size = new Size(80, 17) };
            typeCombo = new ComboBoxEdit { Name = "typeCombo", Location = new Point(96, 34), Size = new Size(200, 22) };
            typeCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;

            scriptEditor = new TextEditorControl { Name = "scriptEditor", Location = new Point(8, 64), Size = new Size(620, 368) };
            // Anchored on all four sides, the editor grows and shrinks with the page while the
            // type row keeps its size.
            scriptEditor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            scriptEditor.ShowLineNumbers = true;
            scriptEditor.EnableFolding = true;

            popupMenu = new PopupMenu(barManager) { Name = "popupMenu" };
            // Opens the context menu on right clicks in the editor; its items are added later by
            // PopupItems.
            barManager.SetPopupContextMenu(scriptEditor, popupMenu);

            Controls.Add(typeLabel);
            Controls.Add(typeCombo);
            Controls.Add(scriptEditor);
            ResumeLayout(false);
        }

        /// <summary>
        /// Each event accessor passes the subscription straight to the inner control. Handlers
        /// therefore receive that control or item as the sender, not this view, and removing a
        /// handler must pass the same delegate.
        /// </summary>
        public event ItemClickEventHandler ImportButtonClickEvent
        {
            add { importButton.ItemClick += value; }
            remove { importButton.ItemClick -= value; }
        }

        public event ItemClickEventHandler ExportButtonClickEvent
        {
            add { exportButton.ItemClick += value; }
            remove { exportButton.ItemClick -= value; }
        }

        public event ItemClickEventHandler ClearButtonClickEvent
        {
            add { clearButton.ItemClick += value; }
            remove { clearButton.ItemClick -= value; }
        }

        public event EventHandler TypeSelectedValueChangedEvent
        {
            add { typeCombo.EditValueChanged += value; }
            remove { typeCombo.EditValueChanged -= value; }
        }

        public event EventHandler RunForEditValueChangedEvent
        {
            add { runForItem.EditValueChanged += value; }
            remove { runForItem.EditValueChanged -= value; }
        }

        public event ItemClickEventHandler RunOnceCheckedChangedEvent
        {
            add { runOnceItem.CheckedChanged += value; }
            remove { runOnceItem.CheckedChanged -= value; }
        }

        public event ItemClickEventHandler RunAsSystemUserCheckedChangedEvent
        {
            add { runAsSystemUserItem.CheckedChanged += value; }
            remove { runAsSystemUserItem.CheckedChanged -= value; }
        }

        /// <summary>
        /// A subscriber can set Cancel in the event arguments to keep the menu from opening.
        /// </summary>
        public event CancelEventHandler BeforePopupEvent
        {
            add { popupMenu.BeforePopup += value; }
            remove { popupMenu.BeforePopup -= value; }
        }

        public event EventHandler ScriptTextChangedEvent
        {
            add { scriptEditor.TextChanged += value; }
            remove { scriptEditor.TextChanged -= value; }
        }

        public string ImportButtonHint
        {
            set { importButton.Hint = value; }
        }

        public string ExportButtonHint
        {
            set { exportButton.Hint = value; }
        }

        public string ClearButtonHint
        {
            set { clearButton.Hint = value; }
        }

        public BarCheckItem RunAsSystemUser => runAsSystemUserItem;

        public BarSubItem InsertMenuSubItem => insertMenuSubItem;

        public ScriptType TypeValue
        {
            get
            {
                // Any edit value that isn't a TypeDisplayHelper, including no selection, reads as
                // PowerShell.
                var type = typeCombo.EditValue as TypeDisplayHelper;
                return type == null ? ScriptType.PowerShell : type.TypeValue;
            }
            // Stores a new helper that wraps the value; the getter unwraps it again.
            set { typeCombo.EditValue = new TypeDisplayHelper(value); }
        }

        public int RunForValue
        {
            set { runForItem.EditValue = value; }
        }

        public bool RunOncePerSessionCheckState
        {
            set { runOnceItem.Checked = value; }
        }

        public bool RunAsSystemUserCheckState
        {
            set { runAsSystemUserItem.Checked = value; }
        }

        public string ScriptEditText
        {
            get { return scriptEditor.Text; }
            // A null value becomes an empty script, so the getter and the length properties never
            // see null.
            set { scriptEditor.Text = value ?? string.Empty; }
        }

        public int ScriptEditorTextLength => scriptEditor.Text.Length;

        /// <summary>
        /// Counts the text currently selected in the editor's active text area.
        /// </summary>
        public int ScriptEditorSelectedTextLength => scriptEditor.ActiveTextAreaControl.SelectionManager.SelectedText.Length;

        public void AddTypeItems(object[] items)
        {
            typeCombo.Properties.Items.AddRange(items);
        }

        /// <summary>
        /// Fills the editor's context menu, one item per entry, tagged with its id.
        /// </summary>
        public void PopupItems(PopupMenuItem[] items)
        {
            // Clearing the links first makes each call replace the menu instead of appending to
            // it.
            popupMenu.ItemLinks.Clear();
            foreach (PopupMenuItem item in items)
            {
                // The id in Tag lets a click handler tell which entry fired.
                var button = new BarButtonItem(barManager, item.Caption) { Tag = item.Id };
                button.ItemClick += item.ClickHandler;
                // The entry's BegingGroup flag starts a new group at this link.
                popupMenu.AddItem(button).BeginGroup = item.BegingGroup;
            }
        }

        /// <summary>
        /// Highlights the script in the language of the given host ("PowerShell", "VBScript",
        /// "JScript").
        /// </summary>
        public void ScripEditorSetLanguage(string host)
        {
            // A null host is passed as an empty name; Refresh redraws the text with the new
            // colouring.
            scriptEditor.SetHighlighting(host ?? string.Empty);
            scriptEditor.Refresh();
        }

        public void SetScriptEditFocus()
        {
            scriptEditor.Focus();
        }

        public void ScriptEditorLoadFile(string fileName)
        {
            scriptEditor.LoadFile(fileName);
        }

        public void ScriptEditorSaveFile(string fileName)
        {
            scriptEditor.SaveFile(fileName);
        }

        public void ScriptEditorCut()
        {
            // Cut, copy, paste and select all all go through the clipboard handler of the active
            // text area.
            scriptEditor.ActiveTextAreaControl.TextArea.ClipboardHandler.Cut(this, EventArgs.Empty);
        }

        public void ScriptEditorCopy()
        {
            scriptEditor.ActiveTextAreaControl.TextArea.ClipboardHandler.Copy(this, EventArgs.Empty);
        }

        public void ScriptEditorPaste()
        {
            scriptEditor.ActiveTextAreaControl.TextArea.ClipboardHandler.Paste(this, EventArgs.Empty);
        }

        public void ScriptEditorSelectAll()
        {
            scriptEditor.ActiveTextAreaControl.TextArea.ClipboardHandler.SelectAll(this, EventArgs.Empty);
        }

        /// <summary>
        /// Empties the whole script.
        /// </summary>
        public void ScriptEditorClear()
        {
            // Replaces all the text in one step, then redraws.
            scriptEditor.Text = string.Empty;
            scriptEditor.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            // The container is only released on an explicit dispose; the finalizer path leaves it
            // to the base class.
            if (disposing)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
