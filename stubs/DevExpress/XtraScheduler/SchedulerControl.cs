// Stand-in for the DevExpress library (DevExpress.XtraScheduler.SchedulerControl, its views, options,
// menus and events), written from the callers. A day grid over System.Windows.Forms.Control: one
// column per resource, one row per time-scale step; drag to select, right-click for the menu,
// drag an appointment's top or bottom edge to resize it, Delete to remove it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraScheduler
{
    /// <summary>
    /// Draws a single-day grid from a SchedulerStorage and repaints whenever the storage reports a
    /// change. Mouse handlers keep one shared selection state: the chosen column, a row range, the
    /// clicked appointment and any resize in progress. OnPaint and hit-testing both read
    /// appointment rectangles from Layout. Releasing a resize raises AppointmentResizing before the
    /// conflict check and the commit. A right-click builds a fresh menu, passes it through
    /// PopupMenuShowing, and then shows it. Create and open go through EditAppointmentFormShowing
    /// before the built-in dialog.
    /// </summary>
    public enum ResourceNavigatorVisibility { Auto, Always, Never }
    public enum AppointmentConflictsMode { Allowed, Forbidden, Custom }
    public enum UsedAppointmentType { None, Recurring, NonRecurring, All, Custom }
    public enum AllowDisplayAppointmentForm { Auto, Always, Never }
    public enum SchedulerGroupType { None, Date, Resource }
    public enum AppointmentStatusDisplayType { Never, Time, Bounds }
    public enum NavigationButtonVisibility { Auto, Always, Never }
    public enum TimeMarkerVisibility { Always, TodayView, Never }
    public enum SchedulerMenuItemId
    {
        Custom, DefaultMenu, AppointmentMenu, RulerMenu, NewAppointment, NewAllDayEvent, NewRecurringAppointment,
        NewRecurringEvent, GotoToday, GotoDate, SwitchViewMenu, OpenAppointment, DeleteAppointment, LabelSubMenu,
        StatusSubMenu, CustomizeTimeRuler, SwitchTimeScale
    }

    /// <summary>Colours a resource column is drawn with.</summary>
    public class SchedulerColorSchema
    {
        public SchedulerColorSchema() : this(SystemColors.Window) { }
        public SchedulerColorSchema(Color baseColor) { Cell = baseColor; CellLight = ControlPaint.Light(baseColor); CellBorder = ControlPaint.Dark(baseColor, 0.1f); }
        public Color Cell { get; set; }
        public Color CellLight { get; set; }
        public Color CellBorder { get; set; }
    }

    public class SchedulerColorSchemaCollection : List<SchedulerColorSchema> { }

    /// <summary>A time ruler shown beside a day view.</summary>
    public class TimeRuler
    {
        public string Caption { get; set; } = string.Empty;
        public bool Visible { get; set; } = true;
        public bool UseClientTimeZone { get; set; } = true;
        public TimeMarkerVisibility TimeMarkerVisibility { get; set; }
    }

    public class TimeRulerCollection : List<TimeRuler> { }

    public class AppointmentDisplayOptions
    {
        public bool ShowRecurrence { get; set; } = true;
        public bool ShowReminder { get; set; } = true;
        public bool ShowShadows { get; set; } = true;
        public AppointmentStatusDisplayType StatusDisplayType { get; set; } = AppointmentStatusDisplayType.Time;
    }

    /// <summary>A view of a scheduler control.</summary>
    public class SchedulerViewBase
    {
        private bool _enabled = true;
        internal SchedulerViewBase(SchedulerControl control) { Control = control; }
        public SchedulerControl Control { get; }
        public bool Enabled { get { return _enabled; } set { _enabled = value; Control.Invalidate(); } }
        public TimeInterval SelectedInterval => Control.SelectedInterval;
        public Resource SelectedResource => Control.SelectedResource;
        public AppointmentDisplayOptions AppointmentDisplayOptions { get; } = new AppointmentDisplayOptions();
        public NavigationButtonVisibility NavigationButtonVisibility { get; set; }
        public bool ShowMoreButtons { get; set; } = true;
    }

    public class DayView : SchedulerViewBase
    {
        private TimeSpan _timeScale = TimeSpan.FromMinutes(30);
        internal DayView(SchedulerControl control) : base(control) { }
        public TimeSpan TimeScale { get { return _timeScale; } set { if (value > TimeSpan.Zero) { _timeScale = value; Control.Invalidate(); } } }
        public bool ShowDayHeaders { get; set; } = true;
        public TimeRulerCollection TimeRulers { get; } = new TimeRulerCollection();
    }

    public class WorkWeekView : DayView { internal WorkWeekView(SchedulerControl control) : base(control) { } }
    public class WeekView : SchedulerViewBase { internal WeekView(SchedulerControl control) : base(control) { } }
    public class MonthView : SchedulerViewBase { internal MonthView(SchedulerControl control) : base(control) { } }
    public class TimelineView : SchedulerViewBase { internal TimelineView(SchedulerControl control) : base(control) { } }

    public class SchedulerViewRepository
    {
        internal SchedulerViewRepository(SchedulerControl control)
        {
            DayView = new DayView(control); WorkWeekView = new WorkWeekView(control); WeekView = new WeekView(control);
            MonthView = new MonthView(control); TimelineView = new TimelineView(control);
        }
        public DayView DayView { get; }
        public WorkWeekView WorkWeekView { get; }
        public WeekView WeekView { get; }
        public MonthView MonthView { get; }
        public TimelineView TimelineView { get; }
    }

    public class ResourceNavigator { public ResourceNavigatorVisibility Visibility { get; set; } }
    public class DateNavigationBar { public bool Visible { get; set; } = true; }

    public class SchedulerOptionsCustomization
    {
        public AppointmentConflictsMode AllowAppointmentConflicts { get; set; }
        public UsedAppointmentType AllowAppointmentCreate { get; set; } = UsedAppointmentType.All;
        public UsedAppointmentType AllowAppointmentResize { get; set; } = UsedAppointmentType.All;
        public UsedAppointmentType AllowAppointmentDelete { get; set; } = UsedAppointmentType.All;
        public UsedAppointmentType AllowInplaceEditor { get; set; } = UsedAppointmentType.All;
        public AllowDisplayAppointmentForm AllowDisplayAppointmentForm { get; set; }
    }

    public class SchedulerOptionsView
    {
        public bool HideSelection { get; set; }
        public bool ShowOnlyResourceAppointments { get; set; }
    }

    public class SchedulerOptionsBehavior { public bool ShowRemindersForm { get; set; } = true; }

    /// <summary>What is drawn for one appointment.</summary>
    public class AppointmentViewInfo
    {
        internal AppointmentViewInfo(Appointment appointment, Rectangle bounds) { Appointment = appointment; Bounds = bounds; }
        public Appointment Appointment { get; }
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class AppointmentViewInfoCustomizingEventArgs : EventArgs
    {
        public AppointmentViewInfoCustomizingEventArgs(AppointmentViewInfo viewInfo) { ViewInfo = viewInfo; }
        public AppointmentViewInfo ViewInfo { get; }
    }
    public delegate void AppointmentViewInfoCustomizingEventHandler(object sender, AppointmentViewInfoCustomizingEventArgs e);

    public class AppointmentEventArgs : EventArgs
    {
        public AppointmentEventArgs(Appointment appointment) { Appointment = appointment; }
        public Appointment Appointment { get; }
    }

    public class AppointmentOperationEventArgs : AppointmentEventArgs
    {
        public AppointmentOperationEventArgs(Appointment appointment) : base(appointment) { }
        public bool Allow { get; set; } = true;
    }
    public delegate void AppointmentOperationEventHandler(object sender, AppointmentOperationEventArgs e);

    public class AppointmentResizeEventArgs : EventArgs
    {
        public AppointmentResizeEventArgs(Appointment source, Appointment edited) { SourceAppointment = source; EditedAppointment = edited; }
        public Appointment SourceAppointment { get; }
        public Appointment EditedAppointment { get; }
        public bool Allow { get; set; } = true;
        public bool Handled { get; set; }
    }
    public delegate void AppointmentResizeEventHandler(object sender, AppointmentResizeEventArgs e);

    public class AppointmentFormEventArgs : AppointmentEventArgs
    {
        public AppointmentFormEventArgs(Appointment appointment) : base(appointment) { }
        public DialogResult DialogResult { get; set; } = DialogResult.None;
        public bool Handled { get; set; }
    }
    public delegate void AppointmentFormEventHandler(object sender, AppointmentFormEventArgs e);

    public class CustomizeAppointmentFlyoutEventArgs : AppointmentEventArgs
    {
        public CustomizeAppointmentFlyoutEventArgs(Appointment appointment) : base(appointment) { }
        public bool ShowReminder { get; set; } = true;
        public bool ShowStatus { get; set; } = true;
        public string Subject { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
    public delegate void CustomizeAppointmentFlyoutEventHandler(object sender, CustomizeAppointmentFlyoutEventArgs e);

    internal interface ISchedulerMenuItem { SchedulerMenuItemId Id { get; } }

    public class SchedulerMenuItem : DXMenuItem, ISchedulerMenuItem
    {
        public SchedulerMenuItem(string caption, SchedulerMenuItemId id) : base(caption) { Id = id; }
        public SchedulerMenuItem(string caption, SchedulerMenuItemId id, EventHandler click) : base(caption, click) { Id = id; }
        public SchedulerMenuItemId Id { get; }
    }

    public class SchedulerMenuCheckItem : DXMenuCheckItem, ISchedulerMenuItem
    {
        public SchedulerMenuCheckItem(string caption, bool check, SchedulerMenuItemId id) : base(caption, check) { Id = id; }
        public SchedulerMenuItemId Id { get; }
    }

    /// <summary>A scheduler pop-up menu or sub menu, found by its id.</summary>
    public class SchedulerPopupMenu : DXPopupMenu, ISchedulerMenuItem
    {
        public SchedulerPopupMenu(SchedulerMenuItemId id) { Id = id; }
        public SchedulerPopupMenu(string caption, SchedulerMenuItemId id) { Caption = caption; Id = id; }
        public SchedulerMenuItemId Id { get; }

        public bool RemoveMenuItem(SchedulerMenuItemId id)
        {
            var item = Items.FirstOrDefault(i => (i as ISchedulerMenuItem)?.Id == id);
            if (item == null) return false;
            Items.Remove(item);
            return true;
        }

        public SchedulerMenuItem GetMenuItemById(SchedulerMenuItemId id)
        {
            return Items.OfType<SchedulerMenuItem>().FirstOrDefault(i => i.Id == id);
        }

        public SchedulerPopupMenu GetPopupMenuById(SchedulerMenuItemId id)
        {
            return Items.OfType<SchedulerPopupMenu>().FirstOrDefault(i => i.Id == id);
        }
    }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(SchedulerPopupMenu menu) { Menu = menu; }
        public SchedulerPopupMenu Menu { get; set; }
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    /// <summary>The scheduler: a one-day grid of time rows and resource columns.</summary>
    public class SchedulerControl : Control, ISupportInitialize
    {
        private const int RulerWidth = 56, HeaderHeight = 22, RowHeight = 22, ResizeGrip = 4;
        private SchedulerStorage _storage;
        private DateTime _start = DateTime.Today;
        private int _scrollRow;
        private int _selColumn = -1, _selRow1 = -1, _selRow2 = -1;
        private bool _selecting;
        private Appointment _selectedAppointment, _resizing, _hover;
        private bool _resizeTop;
        private DateTime _resizeMoment;
        private readonly ToolTip _flyout = new ToolTip();

        public SchedulerControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            LookAndFeel = new UserLookAndFeel(this);
            Views = new SchedulerViewRepository(this);
            LimitInterval = new TimeInterval(DateTime.MinValue, DateTime.MaxValue);
        }

        public UserLookAndFeel LookAndFeel { get; }
        public SchedulerViewRepository Views { get; }
        /// <summary>
        /// This stub always returns the day view, unlike DevExpress, where ActiveView follows the
        /// active view type. WeekView, MonthView and TimelineView exist here, but nothing draws
        /// them.
        /// </summary>
        public SchedulerViewBase ActiveView => Views.DayView;
        public TimeInterval LimitInterval { get; set; }
        public ResourceNavigator ResourceNavigator { get; } = new ResourceNavigator();
        public DateNavigationBar DateNavigationBar { get; } = new DateNavigationBar();
        public SchedulerOptionsCustomization OptionsCustomization { get; } = new SchedulerOptionsCustomization();
        public SchedulerOptionsView OptionsView { get; } = new SchedulerOptionsView();
        public SchedulerOptionsBehavior OptionsBehavior { get; } = new SchedulerOptionsBehavior();
        public SchedulerColorSchemaCollection ResourceColorSchemas { get; } = new SchedulerColorSchemaCollection();
        public BorderStyles BorderStyle { get; set; }
        public SchedulerGroupType GroupType { get; set; }

        public SchedulerStorage DataStorage
        {
            get { return _storage; }
            set
            {
                if (_storage != null) _storage.StorageChanged -= OnStorageChanged;
                _storage = value;
                if (_storage != null) _storage.StorageChanged += OnStorageChanged;
                Invalidate();
            }
        }
        public SchedulerStorage Storage { get { return DataStorage; } set { DataStorage = value; } }

        /// <summary>The first moment shown: the grid scrolls so its row is at the top.</summary>
        public DateTime Start
        {
            get { return _start; }
            set { _start = value; _scrollRow = Math.Max(0, (int)((value - DayStart).Ticks / Scale.Ticks)); ClampScroll(); Invalidate(); }
        }

        public TimeInterval SelectedInterval
        {
            get
            {
                if (_selColumn < 0) return new TimeInterval(DayStart, Scale);
                int a = Math.Min(_selRow1, _selRow2), b = Math.Max(_selRow1, _selRow2);
                return new TimeInterval(RowTime(a), RowTime(b + 1));
            }
        }

        public Resource SelectedResource
        {
            get
            {
                var cols = Columns;
                return _selColumn >= 0 && _selColumn < cols.Count ? cols[_selColumn] : cols.FirstOrDefault();
            }
        }

        public Appointment SelectedAppointment => _selectedAppointment;

        public event AppointmentViewInfoCustomizingEventHandler AppointmentViewInfoCustomizing;
        public event AppointmentOperationEventHandler AllowAppointmentCreate;
        public event AppointmentOperationEventHandler AllowAppointmentDelete;
        public event AppointmentResizeEventHandler AppointmentResizing;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event CustomizeAppointmentFlyoutEventHandler CustomizeAppointmentFlyout;
        public event AppointmentFormEventHandler EditAppointmentFormShowing;

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        private void OnStorageChanged(object sender, EventArgs e)
        {
            if (_selectedAppointment != null && !(_storage?.Appointments.Items.Contains(_selectedAppointment) ?? false)) _selectedAppointment = null;
            Invalidate();
        }

        private TimeSpan Scale => Views.DayView.TimeScale;
        private DateTime DayStart => LimitInterval.Start > DateTime.MinValue ? LimitInterval.Start : _start.Date;
        private DateTime DayEnd => LimitInterval.End < DateTime.MaxValue && LimitInterval.End > DayStart ? LimitInterval.End : DayStart.AddDays(1);
        private int RowCount => Math.Max(1, (int)Math.Ceiling((DayEnd - DayStart).Ticks / (double)Scale.Ticks));
        private DateTime RowTime(int row) { var t = DayStart + TimeSpan.FromTicks(Scale.Ticks * row); return t > DayEnd ? DayEnd : t; }
        private int TopOffset => GroupType == SchedulerGroupType.Resource ? HeaderHeight : 0;
        private int VisibleRows => Math.Max(1, (ClientSize.Height - TopOffset) / RowHeight);

        private List<Resource> Columns
        {
            get
            {
                var list = _storage == null ? new List<Resource>() : _storage.Resources.Items.Where(r => r.Visible).ToList();
                if (GroupType != SchedulerGroupType.Resource || list.Count == 0) return new List<Resource> { null };
                return list;
            }
        }

        private int ColumnWidth => Math.Max(1, (ClientSize.Width - RulerWidth) / Math.Max(1, Columns.Count));

        private void ClampScroll() { _scrollRow = Math.Max(0, Math.Min(_scrollRow, RowCount - VisibleRows)); }

        private int YOf(DateTime moment)
        {
            double rows = (moment - DayStart).Ticks / (double)Scale.Ticks;
            return TopOffset + (int)Math.Round((rows - _scrollRow) * RowHeight);
        }

        private DateTime MomentAt(int y)
        {
            int row = (int)Math.Round((y - TopOffset) / (double)RowHeight) + _scrollRow;
            row = Math.Max(0, Math.Min(RowCount, row));
            return RowTime(row);
        }

        private bool InColumn(Appointment a, Resource column)
        {
            if (column == null) return !OptionsView.ShowOnlyResourceAppointments || GroupType != SchedulerGroupType.Resource || a.ResourceId == null;
            return Equals(a.ResourceId, column.Id);
        }

        private IEnumerable<KeyValuePair<Appointment, Rectangle>> Layout()
        {
            if (_storage == null) yield break;
            var cols = Columns; int w = ColumnWidth;
            var day = new TimeInterval(DayStart, DayEnd);
            for (int c = 0; c < cols.Count; c++)
            {
                foreach (var a in _storage.Appointments.Items)
                {
                    if (!InColumn(a, cols[c])) continue;
                    DateTime s = a.AllDay ? a.Start.Date : a.Start, e = a.AllDay ? a.Start.Date.AddDays(1) : a.End;
                    if (!new TimeInterval(s, e).IntersectsWithExcludingBounds(day)) continue;
                    if (s < day.Start) s = day.Start;
                    if (e > day.End) e = day.End;
                    int y1 = YOf(s), y2 = Math.Max(YOf(e), y1 + 4);
                    yield return new KeyValuePair<Appointment, Rectangle>(a, new Rectangle(RulerWidth + c * w + 6, y1 + 1, w - 10, y2 - y1 - 2));
                }
            }
        }

        private Appointment AppointmentAt(Point p, out Rectangle bounds)
        {
            foreach (var kv in Layout()) if (kv.Value.Contains(p)) { bounds = kv.Value; return kv.Key; }
            bounds = Rectangle.Empty;
            return null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            // Every column is painted with only the first colour schema. DevExpress instead
            // assigns the schemas in the collection to resources one after another.
            var schema = ResourceColorSchemas.FirstOrDefault() ?? new SchedulerColorSchema(SystemColors.Window);
            var cols = Columns; int w = ColumnWidth, rows = RowCount;
            using (var cell = new SolidBrush(schema.Cell))
            using (var line = new Pen(Enabled ? SystemColors.ControlDark : SystemColors.ControlLight))
            using (var text = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
            {
                g.FillRectangle(cell, ClientRectangle);
                g.FillRectangle(SystemBrushes.Control, 0, 0, RulerWidth, ClientSize.Height);
                if (TopOffset > 0)
                {
                    g.FillRectangle(SystemBrushes.Control, 0, 0, ClientSize.Width, TopOffset);
                    for (int c = 0; c < cols.Count; c++)
                    {
                        var r = new Rectangle(RulerWidth + c * w, 0, w, TopOffset);
                        TextRenderer.DrawText(g, cols[c]?.Caption ?? string.Empty, Font, r, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                        g.DrawLine(line, r.Left, 0, r.Left, ClientSize.Height);
                    }
                }
                for (int row = _scrollRow; row <= rows; row++)
                {
                    int y = TopOffset + (row - _scrollRow) * RowHeight;
                    if (y > ClientSize.Height) break;
                    g.DrawLine(line, 0, y, ClientSize.Width, y);
                    if (row < rows) g.DrawString(RowTime(row).ToString("HH:mm"), Font, text, 4, y + 3);
                }
                if (_selColumn >= 0 && Enabled && (Focused || !OptionsView.HideSelection))
                {
                    var si = SelectedInterval;
                    g.FillRectangle(SystemBrushes.Highlight, RulerWidth + _selColumn * w + 1, YOf(si.Start) + 1, w - 1, YOf(si.End) - YOf(si.Start) - 1);
                }
                foreach (var kv in Layout())
                {
                    var a = kv.Key;
                    var vi = new AppointmentViewInfo(a, kv.Value);
                    vi.Appearance.BackColor = _storage.Appointments.Labels.GetById(a.LabelKey)?.Color ?? SystemColors.Info;
                    vi.Appearance.ForeColor = SystemColors.ControlText;
                    AppointmentViewInfoCustomizing?.Invoke(this, new AppointmentViewInfoCustomizingEventArgs(vi));
                    using (var back = new SolidBrush(vi.Appearance.BackColor))
                        g.FillRectangle(back, kv.Value);
                    g.DrawRectangle(a == _selectedAppointment ? Pens.Black : SystemPens.ControlDark, kv.Value);
                    var status = _storage.Appointments.Statuses.GetById(a.StatusKey);
                    if (status != null && Views.DayView.AppointmentDisplayOptions.StatusDisplayType != AppointmentStatusDisplayType.Never)
                        using (var sb = new SolidBrush(status.Color)) g.FillRectangle(sb, kv.Value.Left, kv.Value.Top, 5, kv.Value.Height);
                    TextRenderer.DrawText(g, a.Subject, Font, Rectangle.Inflate(kv.Value, -3, -2), vi.Appearance.ForeColor, TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
                }
            }
            if (BorderStyle != BorderStyles.NoBorder) ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            _scrollRow -= Math.Sign(e.Delta) * 2;
            ClampScroll();
            Invalidate();
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); ClampScroll(); }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            Rectangle bounds;
            var apt = AppointmentAt(e.Location, out bounds);
            _selectedAppointment = apt;
            if (apt != null)
            {
                // This stub only checks for None, so Recurring, NonRecurring and Custom all allow
                // resizing. DevExpress filters by appointment type and raises
                // AllowAppointmentResize for Custom.
                if (e.Button == MouseButtons.Left && OptionsCustomization.AllowAppointmentResize != UsedAppointmentType.None
                    && (e.Y - bounds.Top <= ResizeGrip || bounds.Bottom - e.Y <= ResizeGrip))
                {
                    _resizing = apt; _resizeTop = e.Y - bounds.Top <= ResizeGrip; _resizeMoment = MomentAt(e.Y);
                }
            }
            else if (e.X >= RulerWidth && e.Y >= TopOffset)
            {
                int row = _scrollRow + (e.Y - TopOffset) / RowHeight, col = (e.X - RulerWidth) / ColumnWidth;
                if (row < RowCount && col < Columns.Count)
                {
                    bool inside = SelectedInterval.Contains(RowTime(row)) && col == _selColumn;
                    if (e.Button == MouseButtons.Left || !inside) { _selColumn = col; _selRow1 = _selRow2 = row; }
                    _selecting = e.Button == MouseButtons.Left;
                }
            }
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_resizing != null) { _resizeMoment = MomentAt(e.Y); Cursor = Cursors.SizeNS; return; }
            if (_selecting)
            {
                int row = Math.Max(0, Math.Min(RowCount - 1, _scrollRow + (e.Y - TopOffset) / RowHeight));
                if (row != _selRow2) { _selRow2 = row; Invalidate(); }
                return;
            }
            Rectangle bounds;
            var apt = AppointmentAt(e.Location, out bounds);
            Cursor = apt != null && (e.Y - bounds.Top <= ResizeGrip || bounds.Bottom - e.Y <= ResizeGrip) ? Cursors.SizeNS : Cursors.Default;
            if (apt != _hover)
            {
                _hover = apt;
                if (apt == null) _flyout.Hide(this); else ShowFlyout(apt, new Point(e.X + 12, e.Y + 12));
            }
        }

        private void ShowFlyout(Appointment apt, Point at)
        {
            var args = new CustomizeAppointmentFlyoutEventArgs(apt) { Subject = apt.Subject };
            CustomizeAppointmentFlyout?.Invoke(this, args);
            string text = args.Subject + Environment.NewLine + apt.Start.ToString("t") + " - " + apt.End.ToString("t");
            if (args.ShowReminder && apt.HasReminder) text += Environment.NewLine + "Reminder";
            if (args.ShowStatus) { var st = _storage?.Appointments.Statuses.GetById(apt.StatusKey); if (st != null) text += Environment.NewLine + st.DisplayName; }
            if (args.Appearance.Options.UseBackColor || args.Appearance.BackColor != Color.Empty) _flyout.BackColor = args.Appearance.BackColor;
            if (args.Appearance.ForeColor != Color.Empty) _flyout.ForeColor = args.Appearance.ForeColor;
            _flyout.Show(text, this, at);
        }

        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); _hover = null; _flyout.Hide(this); }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _selecting = false;
            if (_resizing != null)
            {
                var source = _resizing; _resizing = null; Cursor = Cursors.Default;
                var edited = source.Copy();
                if (_resizeTop) { if (_resizeMoment <= edited.End) edited.Start = _resizeMoment; }
                else if (_resizeMoment >= edited.Start) edited.End = _resizeMoment;
                if (edited.Start != source.Start || edited.End != source.End)
                {
                    var args = new AppointmentResizeEventArgs(source, edited);
                    AppointmentResizing?.Invoke(this, args);
                    if (!args.Handled) args.Allow = args.Allow && !Conflicts(edited, source);
                    if (args.Allow) { source.Assign(edited); _storage?.Appointments.RaiseChanged(); }
                }
                Invalidate();
                return;
            }
            if (e.Button == MouseButtons.Right) ShowMenu(e.Location);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Delete && _selectedAppointment != null) { DeleteAppointment(_selectedAppointment); e.Handled = true; }
        }

        private bool Conflicts(Appointment candidate, Appointment except)
        {
            // Only Forbidden is enforced. Custom counts as no conflict here, whereas DevExpress
            // raises AllowAppointmentConflicts to let the handler decide.
            if (OptionsCustomization.AllowAppointmentConflicts != AppointmentConflictsMode.Forbidden || _storage == null) return false;
            var ci = new TimeInterval(candidate.Start, candidate.End);
            return _storage.Appointments.Items.Any(a => a != except && Equals(a.ResourceId, candidate.ResourceId)
                && new TimeInterval(a.Start, a.End).IntersectsWithExcludingBounds(ci));
        }

        private void ShowMenu(Point pos)
        {
            SchedulerPopupMenu menu;
            if (_selectedAppointment != null)
            {
                menu = new SchedulerPopupMenu(SchedulerMenuItemId.AppointmentMenu);
                var apt = _selectedAppointment;
                menu.Items.Add(new SchedulerMenuItem("&Open", SchedulerMenuItemId.OpenAppointment, (s, e) => ShowAppointmentForm(apt, false)));
                var labels = new SchedulerPopupMenu("&Label As", SchedulerMenuItemId.LabelSubMenu);
                foreach (var l in _storage.Appointments.Labels)
                {
                    var key = l.Id;
                    labels.Items.Add(new SchedulerMenuCheckItem(l.DisplayName, Equals(apt.LabelKey, key), SchedulerMenuItemId.Custom));
                    labels.Items[labels.Items.Count - 1].Click += (s, e) => { apt.LabelKey = key; _storage.Appointments.RaiseChanged(); };
                }
                menu.Items.Add(labels);
                var statuses = new SchedulerPopupMenu("&Show Time As", SchedulerMenuItemId.StatusSubMenu);
                foreach (var st in _storage.Appointments.Statuses)
                {
                    var key = st.Id;
                    statuses.Items.Add(new SchedulerMenuCheckItem(st.DisplayName, Equals(apt.StatusKey, key), SchedulerMenuItemId.Custom));
                    statuses.Items[statuses.Items.Count - 1].Click += (s, e) => { apt.StatusKey = key; _storage.Appointments.RaiseChanged(); };
                }
                menu.Items.Add(statuses);
                menu.Items.Add(new SchedulerMenuItem("&Delete", SchedulerMenuItemId.DeleteAppointment, (s, e) => DeleteAppointment(apt)) { BeginGroup = true });
            }
            else
            {
                bool ruler = pos.X < RulerWidth;
                menu = new SchedulerPopupMenu(ruler ? SchedulerMenuItemId.RulerMenu : SchedulerMenuItemId.DefaultMenu);
                menu.Items.Add(new SchedulerMenuItem("New Appointment", SchedulerMenuItemId.NewAppointment, (s, e) => CreateAppointment(false)));
                menu.Items.Add(new SchedulerMenuItem("New All Day Event", SchedulerMenuItemId.NewAllDayEvent, (s, e) => CreateAppointment(true)));
                // The recurring items create ordinary appointments with no recurrence in this
                // stub, unlike DevExpress, which starts a recurring appointment or event.
                menu.Items.Add(new SchedulerMenuItem("New Recurring Appointment", SchedulerMenuItemId.NewRecurringAppointment, (s, e) => CreateAppointment(false)));
                menu.Items.Add(new SchedulerMenuItem("New Recurring Event", SchedulerMenuItemId.NewRecurringEvent, (s, e) => CreateAppointment(true)));
                if (!ruler)
                {
                    menu.Items.Add(new SchedulerMenuItem("Go to Today", SchedulerMenuItemId.GotoToday, (s, e) => Start = DateTime.Today) { BeginGroup = true });
                    // Here "Go to Date..." only jumps back to the start of the shown day, whereas
                    // DevExpress opens a date-picker dialog.
                    menu.Items.Add(new SchedulerMenuItem("Go to Date...", SchedulerMenuItemId.GotoDate, (s, e) => Start = DayStart));
                }
                // This submenu stays empty in the stub. DevExpress fills it with one item per
                // available view.
                menu.Items.Add(new SchedulerPopupMenu("Change View To", SchedulerMenuItemId.SwitchViewMenu) { BeginGroup = true });
                if (ruler)
                {
                    // This item has no click handler, so choosing it does nothing. In DevExpress
                    // it opens the time ruler customization dialog.
                    menu.Items.Add(new SchedulerMenuItem("Customize Time Ruler...", SchedulerMenuItemId.CustomizeTimeRuler));
                    foreach (var minutes in new[] { 60, 30, 15, 10, 5 })
                    {
                        var span = TimeSpan.FromMinutes(minutes);
                        var item = new SchedulerMenuCheckItem(minutes + " Minutes", Scale == span, SchedulerMenuItemId.SwitchTimeScale);
                        item.Click += (s, e) => Views.DayView.TimeScale = span;
                        menu.Items.Add(item);
                    }
                }
            }
            PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs(menu));
            if (menu.Items.Count > 0) menu.ShowPopup(this, pos);
        }

        private void CreateAppointment(bool allDay)
        {
            if (_storage == null || OptionsCustomization.AllowAppointmentCreate == UsedAppointmentType.None) return;
            var interval = SelectedInterval;
            var apt = _storage.CreateAppointment(AppointmentType.Normal, interval.Start, interval.End);
            apt.AllDay = allDay;
            apt.ResourceId = SelectedResource?.Id;
            if (OptionsCustomization.AllowAppointmentCreate == UsedAppointmentType.Custom)
            {
                var args = new AppointmentOperationEventArgs(apt);
                AllowAppointmentCreate?.Invoke(this, args);
                if (!args.Allow) return;
            }
            if (Conflicts(apt, null)) return;
            ShowAppointmentForm(apt, true);
        }

        private void ShowAppointmentForm(Appointment apt, bool isNew)
        {
            var args = new AppointmentFormEventArgs(apt);
            EditAppointmentFormShowing?.Invoke(this, args);
            if (args.Handled) { Invalidate(); return; }
            if (OptionsCustomization.AllowDisplayAppointmentForm != AllowDisplayAppointmentForm.Never)
            {
                string subject = apt.Subject;
                // In place of the DevExpress appointment editing form, this stub shows a dialog
                // that edits only the subject.
                using (var f = new Form { Text = "Appointment", FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(300, 80), MinimizeBox = false, MaximizeBox = false })
                {
                    var box = new TextBox { Text = subject, Bounds = new Rectangle(10, 10, 280, 22) };
                    var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(130, 45, 75, 25) };
                    var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(215, 45, 75, 25) };
                    f.Controls.AddRange(new Control[] { box, ok, cancel });
                    f.AcceptButton = ok; f.CancelButton = cancel;
                    if (f.ShowDialog(this) != DialogResult.OK) return;
                    apt.Subject = box.Text;
                }
            }
            if (isNew) _storage.Appointments.Add(apt); else _storage.Appointments.RaiseChanged();
        }

        private void DeleteAppointment(Appointment apt)
        {
            if (_storage == null || OptionsCustomization.AllowAppointmentDelete == UsedAppointmentType.None) return;
            if (OptionsCustomization.AllowAppointmentDelete == UsedAppointmentType.Custom)
            {
                var args = new AppointmentOperationEventArgs(apt);
                AllowAppointmentDelete?.Invoke(this, args);
                if (!args.Allow) return;
            }
            _storage.Appointments.Remove(apt);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) { DataStorage = null; _flyout.Dispose(); }
            base.Dispose(disposing);
        }
    }
}
