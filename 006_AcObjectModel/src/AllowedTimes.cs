/*
 * Models a weekly schedule as seven lists of hour ranges, one per weekday, where each TimeRange is
 * a pair of integer hours. Both types write their values under snake_case keys through the
 * serializer and read the same keys back in DoDeserialize, which replaces each day's list with a
 * freshly built one. Equality is by value: a TimeRange compares its two hours, and AllowedTimes
 * compares each day's list element by element in order. Hash codes are built from the same data,
 * so they stay consistent with Equals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ParseLibrary;
using ParseLibrary.Utilities;
using Common.Auditing;
namespace AcObjectModel {
    public class TimeRange : ISerializableHierarchy {
        public TimeRange() {
        }
        /// <summary>
        /// Only StartHour is set and EndHour keeps its default of 0, so new TimeRange(9) yields the
        /// range 9 to 0.
        /// </summary>
        public TimeRange(int startHour) {
            StartHour = startHour;
        }
        /// <summary>
        /// No range or ordering check is made: hours of any int value, or an end before the start,
        /// are stored exactly as given.
        /// </summary>
        public TimeRange(int startHour, int endHour) {
            StartHour = startHour;
            EndHour = endHour;
        }
        public void Serialize(IHierarchySerializer serializer) {
            DoSerialize(serializer);
        }
        public void Deserialize(IHierarchyDeserializer deserializer) {
            DoDeserialize(deserializer);
        }
        protected virtual string DoGetEditorTypeName() {
            return @"time_range";
        }
        public string EditorTypeName {
            get {
                return DoGetEditorTypeName();
            }
        }
        /// <summary>
        /// Plain integer hours with no validation; both default to 0 when the parameterless
        /// constructor is used.
        /// </summary>
        public int StartHour {
            get;
            set;
        }
        public int EndHour {
            get;
            set;
        }
        protected virtual void DoSerialize(IHierarchySerializer serializer) {
            serializer.Write("start_hour", StartHour);
            serializer.Write("end_hour", EndHour);
        }
        protected virtual void DoDeserialize(IHierarchyDeserializer deserializer) {
            StartHour = deserializer.ReadInt("start_hour");
            EndHour = deserializer.ReadInt("end_hour");
        }
        /// <summary>
        /// Ranges match when the runtime types are the same and both hours are equal. For example,
        /// new TimeRange(9, 17) equals another new TimeRange(9, 17) but not new TimeRange(9, 18).
        /// </summary>
        public override bool Equals(object obj) {
            TimeRange compareWith = obj as TimeRange;
            if (ReferenceEquals(compareWith, null)) {
                return false;
            }
            if (!GetType().Equals(compareWith.GetType())) {
                // They're not the same object type so they can't be equal.
                return false;
            }
            if (!StartHour.Equals(compareWith.StartHour)) {
                return false;
            }
            if (!EndHour.Equals(compareWith.EndHour)) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Combines both hours through an anonymous type, keeping the hash consistent with Equals:
        /// equal StartHour and EndHour always give equal hashes.
        /// </summary>
        public override int GetHashCode() {
            return new {
                StartHour,
                EndHour
            }.GetHashCode();
        }
        /// <summary>
        /// Returns the serialized text of this range rather than a hand-written format, so any
        /// field added to DoSerialize also appears here.
        /// </summary>
        public override String ToString() {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
    /// <summary>
    /// Each weekday owns an independent list of TimeRange entries, and a day whose list is empty
    /// has no ranges.
    /// </summary>
    public class AllowedTimes : ISerializableHierarchy {
        /// <summary>
        /// Each day's list starts empty rather than null, so ranges can be added to a fresh
        /// AllowedTimes straight away. The public setters still allow null, which Equals handles.
        /// </summary>
        public List<TimeRange> MondayTimeRanges {
            get;
            set;
        } = new List<TimeRange>();
        public List<TimeRange> TuesdayTimeRanges {
            get;
            set;
        } = new List<TimeRange>();
        public List<TimeRange> WednesdayTimeRanges {
            get;
            set;
        } = new List<TimeRange>();
        public List<TimeRange> ThursdayTimeRanges {
            get;
            set;
        } = new List<TimeRange>();
        public List<TimeRange> FridayTimeRanges {
            get;
            set;
        } = new List<TimeRange>();
        public List<TimeRange> SaturdayTimeRanges {
            get;
            set;
        } = new List<TimeRange>();
        public List<TimeRange> SundayTimeRanges {
            get;
            set;
        } = new List<TimeRange>();
        public AllowedTimes() {
        }
        public void Serialize(IHierarchySerializer serializer) {
            DoSerialize(serializer);
        }
        public void Deserialize(IHierarchyDeserializer deserializer) {
            DoDeserialize(deserializer);
        }
        protected virtual string DoGetEditorTypeName() {
            return @"allowed_times";
        }
        public string EditorTypeName {
            get {
                return DoGetEditorTypeName();
            }
        }
        /// <summary>
        /// Writes the seven lists in Monday-to-Sunday order, each under its own key; DoDeserialize
        /// must read the same seven keys.
        /// </summary>
        protected virtual void DoSerialize(IHierarchySerializer serializer) {
            serializer.Write("monday_time_ranges", MondayTimeRanges);
            serializer.Write("tuesday_time_ranges", TuesdayTimeRanges);
            serializer.Write("wednesday_time_ranges", WednesdayTimeRanges);
            serializer.Write("thursday_time_ranges", ThursdayTimeRanges);
            serializer.Write("friday_time_ranges", FridayTimeRanges);
            serializer.Write("saturday_time_ranges", SaturdayTimeRanges);
            serializer.Write("sunday_time_ranges", SundayTimeRanges);
        }
        protected virtual void DoDeserialize(IHierarchyDeserializer deserializer) {
            // Each day is read as an array of objects, cast element by element to TimeRange and
            // copied into a new List. An element of any other type makes Cast throw
            // InvalidCastException when ToList enumerates it. The $"AcObjectModel" string has no
            // placeholders and is just the namespace name.
            MondayTimeRanges = deserializer.ReadArray("monday_time_ranges", $"AcObjectModel").Cast<TimeRange>().ToList();
            TuesdayTimeRanges = deserializer.ReadArray("tuesday_time_ranges", $"AcObjectModel").Cast<TimeRange>().ToList();
            WednesdayTimeRanges = deserializer.ReadArray("wednesday_time_ranges", $"AcObjectModel").Cast<TimeRange>().ToList();
            ThursdayTimeRanges = deserializer.ReadArray("thursday_time_ranges", $"AcObjectModel").Cast<TimeRange>().ToList();
            FridayTimeRanges = deserializer.ReadArray("friday_time_ranges", $"AcObjectModel").Cast<TimeRange>().ToList();
            SaturdayTimeRanges = deserializer.ReadArray("saturday_time_ranges", $"AcObjectModel").Cast<TimeRange>().ToList();
            SundayTimeRanges = deserializer.ReadArray("sunday_time_ranges", $"AcObjectModel").Cast<TimeRange>().ToList();
        }
        /// <summary>
        /// For each day, a null list matches only a null list; otherwise SequenceEqual walks both
        /// lists in order using TimeRange.Equals. So [9-12, 13-17] and [13-17, 9-12] on the same
        /// day are not equal. The null check runs first because SequenceEqual throws when its
        /// second argument is null.
        /// </summary>
        public override bool Equals(object obj) {
            AllowedTimes compareWith = obj as AllowedTimes;
            if (ReferenceEquals(compareWith, null)) {
                return false;
            }
            if (!GetType().Equals(compareWith.GetType())) {
                // They're not the same object type so they can't be equal.
                return false;
            }
            // Test for equality even if one or both properties are null.
            if ((MondayTimeRanges == null) != (compareWith.MondayTimeRanges == null)) {
                return false;
            }
            if ((MondayTimeRanges != null) && !MondayTimeRanges.SequenceEqual(compareWith.MondayTimeRanges)) {
                return false;
            }
            if ((TuesdayTimeRanges == null) != (compareWith.TuesdayTimeRanges == null)) {
                return false;
            }
            if ((TuesdayTimeRanges != null) && !TuesdayTimeRanges.SequenceEqual(compareWith.TuesdayTimeRanges)) {
                return false;
            }
            if ((WednesdayTimeRanges == null) != (compareWith.WednesdayTimeRanges == null)) {
                return false;
            }
            if ((WednesdayTimeRanges != null) && !WednesdayTimeRanges.SequenceEqual(compareWith.WednesdayTimeRanges)) {
                return false;
            }
            if ((ThursdayTimeRanges == null) != (compareWith.ThursdayTimeRanges == null)) {
                return false;
            }
            if ((ThursdayTimeRanges != null) && !ThursdayTimeRanges.SequenceEqual(compareWith.ThursdayTimeRanges)) {
                return false;
            }
            if ((FridayTimeRanges == null) != (compareWith.FridayTimeRanges == null)) {
                return false;
            }
            if ((FridayTimeRanges != null) && !FridayTimeRanges.SequenceEqual(compareWith.FridayTimeRanges)) {
                return false;
            }
            if ((SaturdayTimeRanges == null) != (compareWith.SaturdayTimeRanges == null)) {
                return false;
            }
            if ((SaturdayTimeRanges != null) && !SaturdayTimeRanges.SequenceEqual(compareWith.SaturdayTimeRanges)) {
                return false;
            }
            if ((SundayTimeRanges == null) != (compareWith.SundayTimeRanges == null)) {
                return false;
            }
            if ((SundayTimeRanges != null) && !SundayTimeRanges.SequenceEqual(compareWith.SundayTimeRanges)) {
                return false;
            }
            return true;
        }
        public override int GetHashCode() {
            // These lists are hashed by contents in order, matching the SequenceEqual test in
            // Equals.
            return new {
                MondayTimeRanges = MondayTimeRanges.SequenceHash(),
                TuesdayTimeRanges = TuesdayTimeRanges.SequenceHash(),
                WednesdayTimeRanges = WednesdayTimeRanges.SequenceHash(),
                ThursdayTimeRanges = ThursdayTimeRanges.SequenceHash(),
                FridayTimeRanges = FridayTimeRanges.SequenceHash(),
                SaturdayTimeRanges = SaturdayTimeRanges.SequenceHash(),
                SundayTimeRanges = SundayTimeRanges.SequenceHash()
            }.GetHashCode();
        }
        public override String ToString() {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
