using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.ApplicationControl.DbAccess;

namespace MELRERO.Data.Protect.ApplicationControl
{
    /// <summary>
    /// Represents a predefined view that can be loaded in the Event Viewer in the Management Console.
    /// </summary>
    public sealed class EventViewerView
    {
        /// <summary>
        /// All properties read and write through this accessor, so a view loaded from the store is
        /// changed in place and saved by passing it back.
        /// </summary>
        private readonly EventViewerViewAccessor _accessor;

        /// <summary>
        /// Instantiates an instance of <see cref="EventViewerView"/> containing unbacked data.
        /// </summary>
        /// <param name="name">The name of the entity to create.</param>
        public EventViewerView(string name)
        {
            // A name is required for new views because views can be looked up by name.
            Argument.NotNullOrEmpty(name, "name");
            // Id -1 marks a view not yet stored; the other fields keep their defaults until set.
            _accessor = new EventViewerViewAccessor { Id = -1, Name = name };
        }

        /// <summary>
        /// Wraps a loaded accessor without copying it.
        /// </summary>
        internal EventViewerView(EventViewerViewAccessor accessor)
        {
            _accessor = accessor;
        }

        internal EventViewerViewAccessor Accessor { get { return _accessor; } }

        /// <summary>
        /// Gets or sets the kind of event this event viewer will display.
        /// </summary>
        public EventCategoryType Category
        {
            // Stored as a byte, so category values must stay within 0 to 255 to survive a save and
            // reload.
            get { return (EventCategoryType)_accessor.Category; }
            // The cast keeps only the low byte, so an enum value above 255 would be saved as a
            // different value.
            set { _accessor.Category = (byte)value; }
        }

        /// <summary>
        /// When <see cref="FixedTimePeriod"/> is set to <see cref="FixedTimePeriodType.Custom"/>, this value will determine the beginning date for the query.
        /// </summary>
        public DateTime? CustomTimeBegin
        {
            get { return _accessor.CustomTimeBegin; }
            set { _accessor.CustomTimeBegin = value; }
        }

        /// <summary>
        /// When <see cref="FixedTimePeriod"/> is set to <see cref="FixedTimePeriodType.Custom"/>, this value will determine the ending date for the query.
        /// </summary>
        public DateTime? CustomTimeEnd
        {
            get { return _accessor.CustomTimeEnd; }
            set { _accessor.CustomTimeEnd = value; }
        }

        /// <summary>
        /// A comma-delimited list of values representing the event identifiers that this view will display.
        /// </summary>
        public string EventTypeIds
        {
            get { return _accessor.EventTypeIds; }
            set { _accessor.EventTypeIds = value; }
        }

        /// <summary>
        /// Gets or sets the fixed time period that this view will display.
        /// </summary>
        public FixedTimePeriodType FixedTimePeriod
        {
            // Stored as a byte like Category, with the same 0 to 255 limit.
            get { return (FixedTimePeriodType)_accessor.FixedTimePeriod; }
            set { _accessor.FixedTimePeriod = (byte)value; }
        }

        /// <summary>
        /// Gets the primary key identifier.
        /// </summary>
        public int Id { get { return _accessor.Id; } }

        /// <summary>
        /// A string, or pattern, by which to constrain the machine names that the view will display in its query.
        /// </summary>
        public string MachineName
        {
            get { return _accessor.MachineName; }
            set { _accessor.MachineName = value; }
        }

        /// <summary>
        /// Gets or sets the name of event viewer view. The maximum length is 255 characters.
        /// </summary>
        public string Name
        {
            get { return _accessor.Name; }
            // No length check is made here; the 255-character limit of MaxNameLength is not
            // enforced by this setter, and a null name is accepted even though the constructor
            // rejects one.
            set { _accessor.Name = value; }
        }

        /// <summary>
        /// If true, the view will not display a detailed list of events, only the displayed aggregated data.
        /// </summary>
        public bool SummaryOnly
        {
            get { return _accessor.SummaryOnly; }
            set { _accessor.SummaryOnly = value; }
        }

        /// <summary>
        /// A string, or pattern, by which to constrain the user names that the view will display in its query.
        /// </summary>
        public string UserName
        {
            get { return _accessor.UserName; }
            set { _accessor.UserName = value; }
        }

        /// <summary>
        /// Retrieves the binary data that is stored as the formatting layout of the event viewer.
        /// </summary>
        public byte[] GetGridLayoutDataBlob()
        {
            // Returns the stored array itself, so a change to it changes the view's layout without
            // calling the setter.
            return _accessor.GridLayoutDataBlob;
        }

        /// <summary>
        /// Hydrates the formatting layout of the event viewer.
        /// </summary>
        public void SetGridLayoutDataBlob(byte[] blob)
        {
            // Keeps the array as given; later changes by the caller to that array show up in the
            // view.
            _accessor.GridLayoutDataBlob = blob;
        }

        /// <summary>
        /// The maximum length, in characters, of the <see cref="MachineName"/> property.
        /// </summary>
        public const int MaxMachineNameLength = 255;

        /// <summary>
        /// The maximum length, in characters, of the <see cref="Name"/> property.
        /// </summary>
        public const int MaxNameLength = 255;

        /// <summary>
        /// The maximum length, in characters, of the <see cref="UserName"/> property.
        /// </summary>
        public const int MaxUserNameLength = 255;

        /// <summary>
        /// Turns a missing row into null, so single lookups report absence by returning null.
        /// </summary>
        internal static EventViewerView Bind(EventViewerViewAccessor accessor)
        {
            if (accessor == null)
                return null;

            return new EventViewerView(accessor);
        }

        internal static EventViewerView[] Bind(IEnumerable<EventViewerViewAccessor> accessors)
        {
            // No null check on items; a sequence is expected to hold only loaded rows.
            return accessors.Select(accessor => new EventViewerView(accessor)).ToArray();
        }
    }
}
