// Stand-in for the DevExpress library (DevExpress.XtraScheduler storage: appointments, resources,
// statuses and time intervals), written from the callers. Holds the data the scheduler control shows.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace DevExpress.XtraScheduler
{
    /// <summary>
    /// Keeps a scheduler's appointments and resources in plain lists and reports changes through
    /// one StorageChanged event. SchedulerStorage creates appointments and resources and forwards
    /// the Changed events of its AppointmentStorage and ResourceCollection. It holds these events
    /// back while BeginInit calls outnumber EndInit calls, and EndInit raises the event once the
    /// count is back to zero. AppointmentStorage gives each added appointment without an Id the
    /// next integer from 1, and starts with five fixed statuses and five labels keyed 0 to 4. Only
    /// Add, Remove and Clear on these storages raise the event; editing an appointment's fields
    /// raises nothing by itself.
    /// </summary>
    public enum AppointmentType { Normal, Pattern, Occurrence, ChangedOccurrence, DeletedOccurrence }
    public enum AppointmentStatusType { Free, Tentative, Busy, OutOfOffice, WorkingElsewhere, Custom }

    /// <summary>A span of time between two moments.</summary>
    public class TimeInterval
    {
        public TimeInterval() { }
        public TimeInterval(DateTime start, DateTime end) { Start = start; End = end < start ? start : end; }
        public TimeInterval(DateTime start, TimeSpan duration) : this(start, start + duration) { }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public TimeSpan Duration => End - Start;
        public bool IntersectsWithExcludingBounds(TimeInterval other)
        {
            return other != null && Start < other.End && other.Start < End;
        }
        public bool Contains(DateTime moment) { return moment >= Start && moment < End; }
        public override string ToString() { return Start + " - " + End; }
    }

    /// <summary>One period of the schedule.</summary>
    public class Appointment
    {
        private DateTime _start, _end;
        internal Appointment(AppointmentType type) { Type = type; }
        public AppointmentType Type { get; }
        public object Id { get; internal set; }
        public DateTime Start { get { return _start; } set { var d = _end - _start; _start = value; if (_end < _start) _end = _start + (d < TimeSpan.Zero ? TimeSpan.Zero : d); } }
        public DateTime End { get { return _end; } set { _end = value < _start ? _start : value; } }
        public TimeSpan Duration { get { return _end - _start; } set { _end = _start + value; } }
        public bool AllDay { get; set; }
        public object ResourceId { get; set; }
        public bool HasReminder { get; set; }
        public object LabelKey { get; set; } = 0;
        public object StatusKey { get; set; } = 0;
        public string Subject { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string Location { get; set; } = string.Empty;

        /// <summary>A new appointment holding the same values.</summary>
        public Appointment Copy()
        {
            return (Appointment)MemberwiseClone();
        }

        internal void Assign(Appointment source)
        {
            _start = source._start; _end = source._end; AllDay = source.AllDay; ResourceId = source.ResourceId;
            HasReminder = source.HasReminder; LabelKey = source.LabelKey; StatusKey = source.StatusKey;
            Subject = source.Subject; Description = source.Description; Location = source.Location;
        }
    }

    /// <summary>A list of appointments.</summary>
    public class AppointmentCollection : List<Appointment>
    {
    }

    /// <summary>A column of the schedule (a person, room, day...).</summary>
    public class Resource
    {
        internal Resource(object id, string caption) { Id = id; Caption = caption; }
        public object Id { get; }
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class ResourceCollection : List<Resource>
    {
        internal event EventHandler Changed;
        public new void Add(Resource item) { base.Add(item); Changed?.Invoke(this, EventArgs.Empty); }
        public new bool Remove(Resource item) { var r = base.Remove(item); Changed?.Invoke(this, EventArgs.Empty); return r; }
        public new void Clear() { base.Clear(); Changed?.Invoke(this, EventArgs.Empty); }
        public Resource GetResourceById(object id) { return this.FirstOrDefault(r => Equals(r.Id, id)); }
    }

    public class ResourceStorage
    {
        public ResourceCollection Items { get; } = new ResourceCollection();
        public int Count => Items.Count;
    }

    /// <summary>A status an appointment can have (Free, Busy...).</summary>
    public class AppointmentStatus
    {
        internal AppointmentStatus(object id, AppointmentStatusType type, string displayName, Color color) { Id = id; Type = type; DisplayName = displayName; Color = color; }
        public object Id { get; }
        public AppointmentStatusType Type { get; }
        public string DisplayName { get; set; }
        public Color Color { get; set; }
    }

    public class AppointmentStatusCollection : List<AppointmentStatus>
    {
        public AppointmentStatus GetByType(AppointmentStatusType type) { return this.FirstOrDefault(s => s.Type == type); }
        public AppointmentStatus GetById(object id) { return this.FirstOrDefault(s => Equals(s.Id, id)); }
    }

    /// <summary>A label an appointment can carry: its name and colour.</summary>
    public class AppointmentLabel
    {
        internal AppointmentLabel(object id, string displayName, Color color) { Id = id; DisplayName = displayName; Color = color; }
        public object Id { get; }
        public string DisplayName { get; set; }
        public Color Color { get; set; }
    }

    public class AppointmentLabelCollection : List<AppointmentLabel>
    {
        public AppointmentLabel GetById(object id) { return this.FirstOrDefault(l => Equals(l.Id, id)); }
    }

    /// <summary>The appointments of a storage, with their statuses and labels.</summary>
    public class AppointmentStorage
    {
        private int _nextId = 1;
        internal event EventHandler Changed;

        internal AppointmentStorage()
        {
            Statuses.Add(new AppointmentStatus(0, AppointmentStatusType.Free, "Free", Color.White));
            Statuses.Add(new AppointmentStatus(1, AppointmentStatusType.Tentative, "Tentative", Color.LightBlue));
            Statuses.Add(new AppointmentStatus(2, AppointmentStatusType.Busy, "Busy", Color.RoyalBlue));
            Statuses.Add(new AppointmentStatus(3, AppointmentStatusType.OutOfOffice, "Out Of Office", Color.Purple));
            Statuses.Add(new AppointmentStatus(4, AppointmentStatusType.WorkingElsewhere, "Working Elsewhere", Color.Gray));
            Labels.Add(new AppointmentLabel(0, "None", Color.White));
            Labels.Add(new AppointmentLabel(1, "Important", Color.FromArgb(255, 194, 190)));
            Labels.Add(new AppointmentLabel(2, "Business", Color.FromArgb(168, 213, 255)));
            Labels.Add(new AppointmentLabel(3, "Personal", Color.FromArgb(193, 244, 156)));
            Labels.Add(new AppointmentLabel(4, "Vacation", Color.FromArgb(243, 228, 199)));
        }

        public AppointmentCollection Items { get; } = new AppointmentCollection();
        public AppointmentStatusCollection Statuses { get; } = new AppointmentStatusCollection();
        public AppointmentLabelCollection Labels { get; } = new AppointmentLabelCollection();
        public int Count => Items.Count;

        public int Add(Appointment appointment)
        {
            if (appointment == null) return -1;
            if (Items.Contains(appointment)) return Items.IndexOf(appointment);
            if (appointment.Id == null) appointment.Id = _nextId++;
            Items.Add(appointment);
            Changed?.Invoke(this, EventArgs.Empty);
            return Items.Count - 1;
        }

        public void Remove(Appointment appointment)
        {
            if (Items.Remove(appointment)) Changed?.Invoke(this, EventArgs.Empty);
        }

        public void Clear()
        {
            Items.Clear();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        internal void RaiseChanged() { Changed?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>Holds the appointments and resources a scheduler control shows.</summary>
    public class SchedulerStorage : Component, ISupportInitialize
    {
        private int _initCount;
        public SchedulerStorage()
        {
            Appointments.Changed += (s, e) => RaiseChanged();
            Resources.Items.Changed += (s, e) => RaiseChanged();
        }
        public SchedulerStorage(IContainer container) : this() { container?.Add(this); }

        public AppointmentStorage Appointments { get; } = new AppointmentStorage();
        public ResourceStorage Resources { get; } = new ResourceStorage();

        /// <summary>Raised when appointments or resources are added, removed or changed.</summary>
        public event EventHandler StorageChanged;

        public Appointment CreateAppointment(AppointmentType type) { return new Appointment(type); }
        public Appointment CreateAppointment(AppointmentType type, DateTime start, DateTime end)
        {
            var a = new Appointment(type); a.Start = start; a.End = end; return a;
        }
        public Resource CreateResource(object resourceId) { return new Resource(resourceId, Convert.ToString(resourceId)); }
        public Resource CreateResource(object resourceId, string caption) { return new Resource(resourceId, caption); }

        public void BeginInit() { _initCount++; }
        public void EndInit() { if (_initCount > 0) _initCount--; RaiseChanged(); }

        private void RaiseChanged() { if (_initCount == 0) StorageChanged?.Invoke(this, EventArgs.Empty); }
    }
}
