// Stand-in for the DevExpress library (DevExpress.XtraBars.Docking2010): a document manager whose widget
// view lays its documents out in a table of rows and columns inside the container control, asking the
// QueryControl handler for each document's content. Written from the callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Views;

namespace DevExpress.XtraBars.Docking2010
{
    /// <summary>Shows the documents of its view in the container control.</summary>
    public class DocumentManager : Component, ISupportInitialize
    {
        private BaseView _view;
        private ContainerControl _container;
        private int _initCount;

        public DocumentManager() { }

        public DocumentManager(IContainer container) { container?.Add(this); }

        public ContainerControl ContainerControl
        {
            get { return _container; }
            set { _container = value; Update(); }
        }

        public Control MdiParent { get; set; }

        public BaseView View
        {
            get { return _view; }
            set
            {
                _view = value;
                if (value != null)
                {
                    value.Manager = this;
                    if (!ViewCollection.Contains(value))
                    {
                        ViewCollection.Add(value);
                    }
                }

                Update();
            }
        }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public void BeginInit() => _initCount++;

        public void EndInit()
        {
            if (_initCount > 0)
            {
                _initCount--;
            }

            Update();
        }

        internal void Update()
        {
            if (_initCount == 0 && _container != null && _view != null)
            {
                _view.Show(_container);
            }
        }
    }
}

namespace DevExpress.XtraBars.Docking2010.Base
{
    /// <summary>A list a view keeps of its parts.</summary>
    public class BaseMutableList<T> : List<T>
    {
    }
}

namespace DevExpress.XtraBars.Docking2010.Views
{
    public enum DockingViewStyle { Default, Classic, Light }

    public class QueryControlEventArgs : EventArgs
    {
        public QueryControlEventArgs(BaseDocument document) { Document = document; }
        public BaseDocument Document { get; }
        public Control Control { get; set; }
    }

    public delegate void QueryControlEventHandler(object sender, QueryControlEventArgs e);

    public class DocumentEventArgs : EventArgs
    {
        public DocumentEventArgs(BaseDocument document) { Document = document; }
        public BaseDocument Document { get; }
    }

    public delegate void DocumentEventHandler(object sender, DocumentEventArgs e);

    /// <summary>A document: a caption and the control the view asks for.</summary>
    public class BaseDocument : Component, ISupportInitialize
    {
        public BaseDocument() { }

        public BaseDocument(IContainer container) { container?.Add(this); }

        public string Caption { get; set; }

        public string ControlName { get; set; }

        public string ControlTypeName { get; set; }

        public object Tag { get; set; }

        public Control Control { get; internal set; }

        public bool IsVisible { get; internal set; }

        public Image Image { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class DocumentCollection : List<BaseDocument>
    {
        public void AddRange(BaseDocument[] documents) => base.AddRange(documents);
    }

    public class DocumentProperties
    {
        /// <summary>
        /// These flags are never read in this stub; each document is framed in a plain GroupBox
        /// with no close, float or maximize buttons.
        /// </summary>
        public bool AllowClose { get; set; } = true;
        public bool AllowFloat { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
        public bool AllowMaximize { get; set; } = true;
        public bool ShowMaximizeButton { get; set; } = true;
    }

    public class LoadingIndicatorProperties
    {
        public string Caption { get; set; }
        public string Description { get; set; }
        public bool ShowDescription { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
    }

    /// <summary>Base of the document views.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        protected BaseView() { }

        protected BaseView(IContainer container) { container?.Add(this); }

        public DocumentManager Manager { get; internal set; }

        public DocumentCollection Documents { get; } = new DocumentCollection();

        public DocumentProperties DocumentProperties { get; } = new DocumentProperties();

        public LoadingIndicatorProperties LoadingIndicatorProperties { get; } = new LoadingIndicatorProperties();

        public DefaultBoolean UseLoadingIndicator { get; set; } = DefaultBoolean.Default;

        public DockingViewStyle Style { get; set; }

        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();

        public event QueryControlEventHandler QueryControl;

        /// <summary>
        /// DocumentAdded and DocumentClosed are declared but never raised in this stub, unlike
        /// DevExpress, which raises them as documents are added to and closed in the view.
        /// </summary>
        public event DocumentEventHandler DocumentAdded;

        public event DocumentEventHandler DocumentClosed;

        public void BeginInit() { }

        public void EndInit() => Manager?.Update();

        public void BeginUpdate() { }

        public void EndUpdate() => Manager?.Update();

        /// <summary>Asks the QueryControl handler for the document's control, once.</summary>
        protected Control GetControl(BaseDocument document)
        {
            if (document.Control == null || document.Control.IsDisposed)
            {
                var args = new QueryControlEventArgs(document);
                QueryControl?.Invoke(this, args);
                document.Control = args.Control;
            }

            return document.Control;
        }

        internal abstract void Show(ContainerControl container);

        /// <summary>
        /// The base view's layout save and load do nothing here, whereas DevExpress views write and
        /// read their layout as XML.
        /// </summary>
        public virtual void SaveLayoutToFile(string path) { }

        public virtual void LoadLayoutFromFile(string path) { }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.Widget
{
    public enum LayoutMode { StackLayout, TableLayout, FlowLayout, FreeLayout }

    /// <summary>Width of a column of the widget table (in star units when Star).</summary>
    public class ColumnDefinition : ISupportInitialize
    {
        public DevExpress.XtraBars.Docking2010.Views.Widget.Length Length { get; set; } = new Length(1);
        /// <summary>
        /// MinWidth and MaxWidth, like MinHeight and MaxHeight on rows, are not applied by this
        /// stub's table.
        /// </summary>
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RowDefinition : ISupportInitialize
    {
        public DevExpress.XtraBars.Docking2010.Views.Widget.Length Length { get; set; } = new Length(1);
        public int MinHeight { get; set; }
        public int MaxHeight { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public enum LengthUnitType { Pixel, Star }

    public class Length
    {
        public Length() : this(1) { }
        public Length(double value) { Value = value; UnitType = LengthUnitType.Star; }
        public Length(double value, LengthUnitType unitType) { Value = value; UnitType = unitType; }
        public double Value { get; set; }
        public LengthUnitType UnitType { get; set; }
    }

    public class RootContainer
    {
        public Orientation Orientation { get; set; }
    }

    /// <summary>A widget document, placed by row and column.</summary>
    public class Document : BaseDocument
    {
        public Document() { }

        public Document(IContainer container) : base(container) { }

        public int RowIndex { get; set; }

        public int ColumnIndex { get; set; }

        public int RowSpan { get; set; } = 1;

        public int ColumnSpan { get; set; } = 1;

        public int Height { get; set; }

        public int Width { get; set; }

        public bool MaximizedControl { get; set; }
    }

    /// <summary>Lays its documents out in a table in the container; each cell shows a document's caption and control.</summary>
    public class WidgetView : BaseView
    {
        private TableLayoutPanel _table;

        public WidgetView() { }

        public WidgetView(IContainer container) : base(container) { }

        public List<ColumnDefinition> Columns { get; } = new DefinitionList<ColumnDefinition>();

        public List<RowDefinition> Rows { get; } = new DefinitionList<RowDefinition>();

        public int DocumentSpacing { get; set; } = 8;

        public LayoutMode LayoutMode { get; set; }

        public RootContainer RootContainer { get; } = new RootContainer();

        /// <summary>
        /// The animation flags are stored but never read; this stub does not animate resizing,
        /// startup or state changes.
        /// </summary>
        public DefaultBoolean AllowResizeAnimation { get; set; } = DefaultBoolean.Default;

        public DefaultBoolean AllowStartupAnimation { get; set; } = DefaultBoolean.Default;

        public DefaultBoolean AllowDocumentStateChangeAnimation { get; set; } = DefaultBoolean.Default;

        internal override void Show(ContainerControl container)
        {
            if (_table == null || _table.IsDisposed)
            {
                _table = new TableLayoutPanel { Dock = DockStyle.Fill };
                container.Controls.Add(_table);
                _table.BringToFront();
            }

            _table.SuspendLayout();
            _table.Controls.Clear();
            _table.ColumnStyles.Clear();
            _table.RowStyles.Clear();
            List<Document> documents = Documents.OfType<Document>().ToList();
            // Only TableLayout uses Columns and Rows; every other mode puts each document in its
            // own row of a single column and ignores RootContainer.Orientation, unlike DevExpress
            // stack and flow layouts.
            int columns = LayoutMode == LayoutMode.TableLayout ? Math.Max(1, Columns.Count) : 1;
            int rows = LayoutMode == LayoutMode.TableLayout ? Math.Max(1, Rows.Count) : Math.Max(1, documents.Count);
            _table.ColumnCount = columns;
            _table.RowCount = rows;
            for (int c = 0; c < columns; c++)
            {
                _table.ColumnStyles.Add(ToStyle(c < Columns.Count ? Columns[c].Length : new Length(1), true));
            }

            for (int r = 0; r < rows; r++)
            {
                _table.RowStyles.Add((RowStyle)ToStyle(r < Rows.Count ? Rows[r].Length : new Length(1), false));
            }

            for (int i = 0; i < documents.Count; i++)
            {
                Document document = documents[i];
                var frame = new GroupBox
                {
                    Text = document.Caption ?? string.Empty,
                    Dock = DockStyle.Fill,
                    Margin = new System.Windows.Forms.Padding(DocumentSpacing / 2),
                };
                Control content = GetControl(document);
                if (content != null)
                {
                    content.Dock = DockStyle.Fill;
                    frame.Controls.Add(content);
                }

                int column = LayoutMode == LayoutMode.TableLayout ? Math.Min(document.ColumnIndex, columns - 1) : 0;
                int row = LayoutMode == LayoutMode.TableLayout ? Math.Min(document.RowIndex, rows - 1) : i;
                _table.Controls.Add(frame, column, row);
                _table.SetColumnSpan(frame, Math.Max(1, document.ColumnSpan));
                _table.SetRowSpan(frame, Math.Max(1, document.RowSpan));
                document.IsVisible = true;
            }

            _table.ResumeLayout();
        }

        private static TableLayoutStyle ToStyle(Length length, bool column)
        {
            SizeType type = length.UnitType == LengthUnitType.Pixel ? SizeType.Absolute : SizeType.Percent;
            float value = (float)(length.UnitType == LengthUnitType.Pixel ? length.Value : length.Value * 100);
            return column ? (TableLayoutStyle)new ColumnStyle(type, value) : new RowStyle(type, value);
        }

        /// <summary>Writes where each document sits (row, column, span) keyed by its tag.</summary>
        public override void SaveLayoutToFile(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            // The file holds only each document's key, row, column and spans, not DevExpress's own
            // layout format; the key is the Tag's text, else the Caption.
            var root = new XElement("WidgetView",
                Documents.OfType<Document>().Select(d => new XElement("Document",
                    new XAttribute("Key", Convert.ToString(d.Tag) ?? d.Caption ?? string.Empty),
                    new XAttribute("Row", d.RowIndex), new XAttribute("Column", d.ColumnIndex),
                    new XAttribute("RowSpan", d.RowSpan), new XAttribute("ColumnSpan", d.ColumnSpan))));
            root.Save(path);
        }

        /// <summary>Reads back a layout written by SaveLayoutToFile; a missing file keeps the designed layout.</summary>
        public override void LoadLayoutFromFile(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return;
            }

            XElement root = XElement.Load(path);
            foreach (XElement element in root.Elements("Document"))
            {
                string key = (string)element.Attribute("Key");
                Document document = Documents.OfType<Document>().FirstOrDefault(d => (Convert.ToString(d.Tag) ?? d.Caption ?? string.Empty) == key);
                if (document != null)
                {
                    document.RowIndex = (int?)element.Attribute("Row") ?? document.RowIndex;
                    document.ColumnIndex = (int?)element.Attribute("Column") ?? document.ColumnIndex;
                    document.RowSpan = (int?)element.Attribute("RowSpan") ?? document.RowSpan;
                    document.ColumnSpan = (int?)element.Attribute("ColumnSpan") ?? document.ColumnSpan;
                }
            }

            Manager?.Update();
        }
    }

    public class DefinitionList<T> : List<T>
    {
        public void AddRange(T[] items) => base.AddRange(items);
    }
}
