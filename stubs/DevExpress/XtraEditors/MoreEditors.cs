// Stand-in for the DevExpress library (DevExpress.XtraEditors track bars, look-up edits, file dialog base, in-place editing), written from the callers.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>An editor that reports its value changes while it edits a cell in place.</summary>
    public interface IProcessInplaceEditValueChanged
    {
        object EditValue { get; set; }
    }

    /// <summary>A slider; the edit value is the position.</summary>
    public class TrackBarControl : BaseEdit
    {
        private readonly TrackBar _bar = new TrackBar { Dock = DockStyle.Fill, TickStyle = TickStyle.BottomRight };
        private bool _sync;
        public TrackBarControl()
        {
            Controls.Add(_bar);
            Size = new Size(104, 45);
            base.EditValue = 0;
            _bar.ValueChanged += (s, e) => { if (!_sync) SetEditValue(_bar.Value, true); };
            ForwardInput(_bar);
        }
        protected override void CreateRepositoryItem() { fProperties = new RepositoryItemTrackBar(); }
        public new RepositoryItemTrackBar Properties => (RepositoryItemTrackBar)base.Properties;
        public override string EditorTypeName => "TrackBarControl";
        public event EventHandler ValueChanged;
        public int Value { get { try { return Convert.ToInt32(EditValue ?? 0); } catch (Exception) { return 0; } } set { EditValue = value; } }
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); ValueChanged?.Invoke(this, EventArgs.Empty); }
        /// <summary>
        /// UpdateDisplay never applies Properties.Orientation, TickStyle, ShowLabels or
        /// ShowValueToolTip to the inner TrackBar, so in this stub the slider is always horizontal
        /// with ticks below and shows no labels or value tooltip, unlike DevExpress, whose
        /// TrackBarControl honors those settings.
        /// </summary>
        protected override void UpdateDisplay()
        {
            if (_bar == null) return;
            _sync = true;
            try
            {
                _bar.Minimum = Properties.Minimum; _bar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
                _bar.SmallChange = Properties.SmallChange; _bar.LargeChange = Properties.LargeChange; _bar.TickFrequency = Math.Max(1, Properties.TickFrequency);
                _bar.Value = Math.Max(_bar.Minimum, Math.Min(_bar.Maximum, Value));
                _bar.Enabled = !Properties.ReadOnly;
            }
            finally { _sync = false; }
        }
    }

    /// <summary>A range of two values on a slider.</summary>
    public struct TrackBarRange
    {
        public TrackBarRange(int minimum, int maximum) { Minimum = minimum; Maximum = maximum; }
        public int Minimum { get; set; }
        public int Maximum { get; set; }
        public override string ToString() { return Minimum + " - " + Maximum; }
    }

    /// <summary>A slider with two thumbs; the value is a TrackBarRange.</summary>
    public class RangeTrackBarControl : BaseEdit
    {
        private int _drag = -1;
        public RangeTrackBarControl() { Size = new Size(104, 45); base.EditValue = new TrackBarRange(0, 0); }
        protected override void CreateRepositoryItem() { fProperties = new RepositoryItemRangeTrackBar(); }
        public new RepositoryItemRangeTrackBar Properties => (RepositoryItemRangeTrackBar)base.Properties;
        public override string EditorTypeName => "RangeTrackBarControl";
        public event EventHandler ValueChanged;
        public TrackBarRange Value { get { return EditValue is TrackBarRange r ? r : new TrackBarRange(Properties.Minimum, Properties.Minimum); } set { EditValue = value; } }
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); ValueChanged?.Invoke(this, EventArgs.Empty); }
        private int XOf(int v) { var span = Math.Max(1, Properties.Maximum - Properties.Minimum); return 8 + (int)((long)(v - Properties.Minimum) * (Width - 16) / span); }
        private int ValueAt(int x) { var span = Math.Max(1, Properties.Maximum - Properties.Minimum); return Math.Max(Properties.Minimum, Math.Min(Properties.Maximum, Properties.Minimum + (int)Math.Round((double)(x - 8) * span / Math.Max(1, Width - 16)))); }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int y = Height / 2;
            e.Graphics.FillRectangle(SystemBrushes.ControlDark, 8, y - 2, Width - 16, 4);
            var v = Value;
            e.Graphics.FillRectangle(SystemBrushes.Highlight, XOf(v.Minimum), y - 2, XOf(v.Maximum) - XOf(v.Minimum), 4);
            foreach (var t in new[] { v.Minimum, v.Maximum }) e.Graphics.FillRectangle(Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText, XOf(t) - 3, y - 8, 6, 16);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            var v = Value;
            _drag = Math.Abs(e.X - XOf(v.Minimum)) <= Math.Abs(e.X - XOf(v.Maximum)) ? 0 : 1;
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_drag < 0 || Properties.ReadOnly) return;
            var v = Value; var n = ValueAt(e.X);
            if (_drag == 0) v.Minimum = Math.Min(n, v.Maximum); else v.Maximum = Math.Max(n, v.Minimum);
            SetEditValue(v, true); Invalidate();
        }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); _drag = -1; }
    }

    /// <summary>An editor that picks a row of a data source in a searchable drop-down.</summary>
    public class SearchLookUpEdit : PopupBaseEdit
    {
        private ListBox _list;
        public SearchLookUpEdit() { if (Properties.Buttons.Count == 0) Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo)); }
        protected override void CreateRepositoryItem() { fProperties = new RepositoryItemSearchLookUpEdit(); }
        public new RepositoryItemSearchLookUpEdit Properties => (RepositoryItemSearchLookUpEdit)base.Properties;
        public override string EditorTypeName => "SearchLookUpEdit";

        /// <summary>The data row whose ValueMember equals the edit value.</summary>
        public object GetSelectedDataRow() { return Properties.GetRowByKeyValue(EditValue); }
        public object GetSelectedDataRow(object value) { return Properties.GetRowByKeyValue(value); }

        protected override string GetEditText(object value)
        {
            var row = Properties.GetRowByKeyValue(value);
            return row == null ? (value == null ? Properties.NullText ?? string.Empty : base.GetEditText(value)) : Properties.GetMember(row, Properties.DisplayMember);
        }
        /// <summary>
        /// In this stub the popup is only a search box over a ListBox of DisplayMember texts,
        /// filtered by a case-insensitive substring match, and Properties.PopupView, ShowFooter and
        /// ShowAddNewButton are never used, unlike DevExpress, whose SearchLookUpEdit shows the
        /// rows in a grid view with its columns.
        /// </summary>
        protected override Control CreatePopupContent()
        {
            var panel = new Panel { Size = new Size(Math.Max(Width, Properties.PopupFormMinSize.Width > 0 ? Properties.PopupFormMinSize.Width : 250), Math.Max(200, Properties.PopupFormMinSize.Height)) };
            var find = new TextBox { Dock = DockStyle.Top };
            _list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
            panel.Controls.Add(_list); panel.Controls.Add(find);
            void fill()
            {
                _list.BeginUpdate(); _list.Items.Clear();
                foreach (var row in Properties.Rows)
                {
                    var text = Properties.GetMember(row, Properties.DisplayMember);
                    if (string.IsNullOrEmpty(find.Text) || text.IndexOf(find.Text, StringComparison.CurrentCultureIgnoreCase) >= 0) _list.Items.Add(new RowItem(row, text));
                }
                _list.EndUpdate();
            }
            fill();
            find.TextChanged += (s, e) => fill();
            _list.DoubleClick += (s, e) => { if (_list.SelectedItem != null) AcceptPopup(); };
            _list.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter && _list.SelectedItem != null) AcceptPopup(); };
            return panel;
        }
        protected override object GetPopupValue()
        {
            var it = _list?.SelectedItem as RowItem;
            if (it == null) return EditValue;
            return string.IsNullOrEmpty(Properties.ValueMember) ? it.Row : Properties.GetValue(it.Row, Properties.ValueMember);
        }
        private sealed class RowItem
        {
            public RowItem(object row, string text) { Row = row; Text = text; }
            public object Row { get; }
            public string Text { get; }
            public override string ToString() { return Text; }
        }
    }

    /// <summary>Base of the file dialogs.</summary>
    public abstract class FileDialogBase : Component
    {
        protected abstract FileDialog Dialog { get; }
        public string FileName { get { return Dialog.FileName; } set { Dialog.FileName = value; } }
        public string[] FileNames => Dialog.FileNames;
        public string Filter { get { return Dialog.Filter; } set { Dialog.Filter = value; } }
        public int FilterIndex { get { return Dialog.FilterIndex; } set { Dialog.FilterIndex = value; } }
        public string InitialDirectory { get { return Dialog.InitialDirectory; } set { Dialog.InitialDirectory = value; } }
        public string Title { get { return Dialog.Title; } set { Dialog.Title = value; } }
        public bool CheckFileExists { get { return Dialog.CheckFileExists; } set { Dialog.CheckFileExists = value; } }
        public bool CheckPathExists { get { return Dialog.CheckPathExists; } set { Dialog.CheckPathExists = value; } }
        public bool RestoreDirectory { get { return Dialog.RestoreDirectory; } set { Dialog.RestoreDirectory = value; } }
        public bool ShowHelp { get { return Dialog.ShowHelp; } set { Dialog.ShowHelp = value; } }
        public bool SupportMultiDottedExtensions { get { return Dialog.SupportMultiDottedExtensions; } set { Dialog.SupportMultiDottedExtensions = value; } }
        public string DefaultExt { get { return Dialog.DefaultExt; } set { Dialog.DefaultExt = value; } }
        public bool AddExtension { get { return Dialog.AddExtension; } set { Dialog.AddExtension = value; } }
        public FormStartPosition StartPosition { get; set; }
        public DialogResult ShowDialog() { return Dialog.ShowDialog(); }
        public DialogResult ShowDialog(IWin32Window owner) { return Dialog.ShowDialog(owner); }
        protected override void Dispose(bool disposing) { if (disposing) Dialog.Dispose(); base.Dispose(disposing); }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTrackBar : RepositoryItem
    {
        private int _min, _max = 10;
        public override string EditorTypeName => "TrackBarControl";
        protected override BaseEdit CreateEditorInstance() { return new TrackBarControl(); }
        public int Minimum { get { return _min; } set { _min = value; OnPropertiesChanged(); } }
        public int Maximum { get { return _max; } set { _max = value; OnPropertiesChanged(); } }
        public int SmallChange { get; set; } = 1;
        public int LargeChange { get; set; } = 5;
        public int TickFrequency { get; set; } = 1;
        public TickStyle TickStyle { get; set; } = TickStyle.BottomRight;
        public Orientation Orientation { get; set; }
        public bool ShowValueToolTip { get; set; }
        public bool ShowLabels { get; set; }
    }
    public class RepositoryItemRangeTrackBar : RepositoryItemTrackBar
    {
        public override string EditorTypeName => "RangeTrackBarControl";
        protected override BaseEdit CreateEditorInstance() { return new RangeTrackBarControl(); }
    }

    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        private object _dataSource;
        public object DataSource { get { return _dataSource; } set { _dataSource = value; OnPropertiesChanged(); } }
        public string DisplayMember { get; set; } = string.Empty;
        public string ValueMember { get; set; } = string.Empty;
        public bool ShowClearButton { get; set; } = true;

        /// <summary>The rows of the data source.</summary>
        public IEnumerable Rows
        {
            get
            {
                var src = _dataSource;
                if (src is IListSource ls) src = ls.GetList();
                return src as IEnumerable ?? new object[0];
            }
        }
        internal object GetValue(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member)) return row;
            var pd = TypeDescriptor.GetProperties(row).Find(member, true);
            return pd != null ? pd.GetValue(row) : null;
        }
        internal string GetMember(object row, string member) { return Convert.ToString(GetValue(row, member)) ?? string.Empty; }
        public object GetRowByKeyValue(object keyValue)
        {
            if (keyValue == null) return null;
            foreach (var row in Rows)
            {
                var v = string.IsNullOrEmpty(ValueMember) ? row : GetValue(row, ValueMember);
                if (Equals(v, keyValue)) return row;
            }
            return null;
        }
        public string GetDisplayValueByKeyValue(object keyValue)
        {
            var row = GetRowByKeyValue(keyValue);
            return row == null ? null : GetMember(row, DisplayMember);
        }
        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            var d = GetDisplayValueByKeyValue(editValue);
            return d ?? base.GetDisplayText(format, editValue);
        }
    }

    public class RepositoryItemSearchLookUpEdit : RepositoryItemLookUpEditBase
    {
        public override string EditorTypeName => "SearchLookUpEdit";
        protected override BaseEdit CreateEditorInstance() { return new SearchLookUpEdit(); }
        public XtraGrid.Views.Grid.GridView PopupView { get; set; }
        public XtraGrid.Views.Grid.GridView View { get { return PopupView; } set { PopupView = value; } }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public bool ShowFooter { get; set; }
        public bool ShowAddNewButton { get; set; }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>Error text and type of a data item or one of its properties.</summary>
    public class ErrorInfo
    {
        public ErrorInfo() { }
        public ErrorInfo(string errorText, ErrorType errorType) { ErrorText = errorText; ErrorType = errorType; }
        public string ErrorText { get; set; } = string.Empty;
        public ErrorType ErrorType { get; set; } = ErrorType.Default;
    }

    /// <summary>A data object that tells its own errors.</summary>
    public interface IDXDataErrorInfo
    {
        void GetPropertyError(string propertyName, ErrorInfo info);
        void GetError(ErrorInfo info);
    }
}

namespace DevExpress.Skins.XtraForm
{
    /// <summary>Paints the border and caption of a skinned form.</summary>
    public class FormPainter
    {
        public FormPainter(System.Windows.Forms.Control owner, ISkinProvider provider) { Owner = owner; Provider = provider; }
        public System.Windows.Forms.Control Owner { get; }
        public ISkinProvider Provider { get; }
        protected virtual bool ShouldAddHelpButton(Form form) { return form != null && form.HelpButton; }
        public bool HasHelpButton(Form form) { return ShouldAddHelpButton(form); }
    }
}

namespace DevExpress.Utils
{
    public enum PopupToolWindowAnimation { Fade, Slide }
    public class FlyoutPanelOptions
    {
        public Win.PopupToolWindowAnchor AnchorType { get; set; } = Win.PopupToolWindowAnchor.Top;
        public Point Location { get; set; }
        /// <summary>
        /// Nothing in this stub reads CloseOnOuterClick or CloseOnHidingOwner, so an open panel
        /// stays visible until HidePopup is called, unlike DevExpress, where these options close
        /// the flyout on a click outside it or when its owner hides.
        /// </summary>
        public bool CloseOnOuterClick { get; set; } = true;
        public bool CloseOnHidingOwner { get; set; } = true;
        public PopupToolWindowAnimation AnimationType { get; set; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public int BeakThickness { get; set; }
        public int HorzIndent { get; set; }
        public int VertIndent { get; set; }
    }
    public class FlyoutPanelEventArgs : EventArgs
    {
        public FlyoutPanelEventArgs() { }
        public object Tag { get; set; }
    }
    public delegate void FlyoutPanelEventHandler(object sender, FlyoutPanelEventArgs e);

    /// <summary>A panel that pops up over its owner control.</summary>
    public class FlyoutPanel : XtraEditors.XtraUserControl
    {
        public FlyoutPanel() { Visible = false; }
        public Control OwnerControl { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FlyoutPanelOptions Options { get; } = new FlyoutPanelOptions();
        public FlyoutPanelOptions OptionsBeakPanel => Options;
        public bool IsPopupOpen => Visible;
        public event FlyoutPanelEventHandler Shown;
        public event FlyoutPanelEventHandler Hidden;

        /// <summary>Shows the panel over the owner, at the anchor the options name.</summary>
        public void ShowPopup() { ShowPopup(false); }
        /// <summary>
        /// The immediate argument and Options.AnimationType are ignored here, so the panel always
        /// appears at once with no animation, unlike DevExpress, which animates the flyout unless
        /// asked to show it immediately.
        /// </summary>
        public void ShowPopup(bool immediate)
        {
            var owner = OwnerControl;
            var host = owner?.FindForm() ?? owner?.Parent;
            if (host == null) { Visible = true; OnShown(new FlyoutPanelEventArgs()); return; }
            if (Parent != host) host.Controls.Add(this);
            var origin = host.PointToClient(owner.PointToScreen(Point.Empty));
            Point loc;
            switch (Options.AnchorType)
            {
                case Win.PopupToolWindowAnchor.Manual: loc = new Point(origin.X + Options.Location.X, origin.Y + Options.Location.Y); break;
                case Win.PopupToolWindowAnchor.Center: loc = new Point(origin.X + (owner.Width - Width) / 2, origin.Y + (owner.Height - Height) / 2); break;
                case Win.PopupToolWindowAnchor.Bottom: case Win.PopupToolWindowAnchor.BottomBottom: loc = new Point(origin.X + (owner.Width - Width) / 2, origin.Y + owner.Height - Height); break;
                case Win.PopupToolWindowAnchor.TopRight: loc = new Point(origin.X + owner.Width - Width, origin.Y); break;
                case Win.PopupToolWindowAnchor.Left: loc = new Point(origin.X, origin.Y + (owner.Height - Height) / 2); break;
                case Win.PopupToolWindowAnchor.Right: loc = new Point(origin.X + owner.Width - Width, origin.Y + (owner.Height - Height) / 2); break;
                default: loc = new Point(origin.X + (owner.Width - Width) / 2, origin.Y); break;
            }
            Location = new Point(loc.X + Options.HorzIndent, loc.Y + Options.VertIndent);
            Visible = true;
            BringToFront();
            OnShown(new FlyoutPanelEventArgs());
        }
        public void HidePopup() { HidePopup(false); }
        /// <summary>
        /// As with ShowPopup, immediate is ignored and the panel is simply made invisible without
        /// animation, unlike DevExpress, which animates the hiding unless immediate is set.
        /// </summary>
        public void HidePopup(bool immediate)
        {
            if (!Visible) return;
            Visible = false;
            OnHidden(new FlyoutPanelEventArgs());
        }
        protected virtual void OnShown(FlyoutPanelEventArgs e) { Shown?.Invoke(this, e); }
        protected virtual void OnHidden(FlyoutPanelEventArgs e) { Hidden?.Invoke(this, e); }
    }
}
