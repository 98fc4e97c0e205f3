// Stand-in for ICSharpCode.TextEditor.TextEditorControl (the SharpDevelop text editor control),
// which no package registry serves: a plain multi-line text box with the editor's members the
// callers use. Highlighting, line numbers, rulers and folding are remembered, not drawn.
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;

namespace ICSharpCode.TextEditor
{
    /// <summary>Stand-in: the editor's clipboard commands on its text.</summary>
    public class TextAreaClipboardHandler
    {
        private readonly System.Windows.Forms.TextBox _box;

        internal TextAreaClipboardHandler(System.Windows.Forms.TextBox box)
        {
            _box = box;
        }

        public void SelectAll(object sender, EventArgs e)
        {
            _box.SelectAll();
        }

        /// <summary>Deletes the selection.</summary>
        public void Delete(object sender, EventArgs e)
        {
            // With no selection this stub does nothing, unlike the editor's Delete action, which
            // removes the character after the caret.
            if (_box.SelectionLength > 0 && !_box.ReadOnly)
            {
                _box.SelectedText = string.Empty;
            }
        }

        public void Copy(object sender, EventArgs e)
        {
            _box.Copy();
        }

        public void Cut(object sender, EventArgs e)
        {
            _box.Cut();
        }

        public void Paste(object sender, EventArgs e)
        {
            _box.Paste();
        }
    }

    public class TextArea
    {
        private readonly System.Windows.Forms.TextBox _box;

        internal TextArea(System.Windows.Forms.TextBox box)
        {
            _box = box;
            ClipboardHandler = new TextAreaClipboardHandler(box);
        }

        public TextAreaClipboardHandler ClipboardHandler { get; private set; }

        public bool Enabled
        {
            get { return _box.Enabled; }
            set { _box.Enabled = value; }
        }
    }

    public class TextAreaControl
    {
        internal TextAreaControl(System.Windows.Forms.TextBox box)
        {
            TextArea = new TextArea(box);
            SelectionManager = new SelectionManager(box);
        }

        public TextArea TextArea { get; private set; }

        public SelectionManager SelectionManager { get; private set; }
    }

    /// <summary>Stand-in: the selection of the text area, read from the text box.</summary>
    public class SelectionManager
    {
        private readonly System.Windows.Forms.TextBox _box;

        internal SelectionManager(System.Windows.Forms.TextBox box)
        {
            _box = box;
        }

        public string SelectedText
        {
            get { return _box.SelectedText; }
        }
    }

    /// <summary>Stand-in: a text editor control over a multi-line TextBox.</summary>
    public class TextEditorControl : UserControl
    {
        private readonly System.Windows.Forms.TextBox _box;
        private readonly DefaultDocument _document = new DefaultDocument();

        public TextEditorControl()
        {
            _box = new System.Windows.Forms.TextBox
            {
                Multiline = true,
                AcceptsReturn = true,
                AcceptsTab = true,
                WordWrap = false,
                ScrollBars = ScrollBars.Both,
                BorderStyle = System.Windows.Forms.BorderStyle.None,
                Dock = DockStyle.Fill,
                Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace.Name, 10f),
            };
            _box.TextChanged += (sender, e) => OnTextChanged(e);
            Controls.Add(_box);
            ActiveTextAreaControl = new TextAreaControl(_box);
            Encoding = Encoding.UTF8;
            ShowLineNumbers = true;
            EnableFolding = true;
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return _box.Text; }
            set { _box.Text = value; }
        }

        public IDocument Document
        {
            get
            {
                // Every read copies the text box's current text into the one shared document and
                // returns it. Setting TextContent on the result therefore changes nothing on
                // screen, and the next read overwrites it. In the editor the document is live and
                // its edits show in the control.
                _document.TextContent = _box.Text;
                return _document;
            }
        }

        public TextAreaControl ActiveTextAreaControl { get; private set; }

        public bool IsReadOnly
        {
            get { return _box.ReadOnly; }
            set { _box.ReadOnly = value; }
        }

        public bool ShowLineNumbers { get; set; }

        public bool ShowVRuler { get; set; }

        public bool EnableFolding { get; set; }

        /// <summary>The encoding files are saved in.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Encoding Encoding { get; set; }

        /// <summary>The syntax mode last asked for.</summary>
        public string HighlightingName { get; private set; }

        public void SetHighlighting(string name)
        {
            HighlightingName = name;
        }

        /// <summary>Loads the text of a file; its byte order mark, if any, tells the encoding.</summary>
        public void LoadFile(string fileName)
        {
            // Unlike the editor's LoadFile, which also picks a highlighting from the file
            // extension, this stub leaves HighlightingName as it was.
            using (var reader = new StreamReader(fileName, Encoding ?? Encoding.UTF8, true))
            {
                Text = reader.ReadToEnd();
                Encoding = reader.CurrentEncoding;
            }
        }

        public void SaveFile(string fileName)
        {
            File.WriteAllText(fileName, Text, Encoding ?? Encoding.UTF8);
        }
    }
}
