/*
 * Groups an event selection and an event filtering block with two anonymization flags, and maps
 * all four to serializer keys. Serialize and Deserialize delegate to protected virtual hooks that
 * write and read the same keys in the same order. Deserialize replaces both nested objects with
 * the ones the reader returns. Equals compares the flags and then defers to the nested objects'
 * own Equals.
 */
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    public class EventSettings: ISerializableHierarchy
    {
        /// <summary>
        /// Both nested blocks start as fresh instances, so a new EventSettings has non-null
        /// children until Deserialize or a setter replaces them.
        /// </summary>
        public EventSelection EventSelection                                       { get; set; } = new EventSelection();
        public EventFiltering EventFiltering                                        { get; set; } = new EventFiltering();

        public EventSettings()
        {
        }

        public void Serialize(IHierarchySerializer serializer)
        {
            DoSerialize(serializer);
        }

        public void Deserialize(IHierarchyDeserializer deserializer)
        {
            DoDeserialize(deserializer);
        }

        protected virtual string DoGetEditorTypeName()
        {
            return "event_settings";
        }

        public string EditorTypeName
        {
            get
            {
                return DoGetEditorTypeName();
            }
        }

        /// <summary>
        /// Both flags default to false and are written ahead of the nested objects.
        /// </summary>
        public bool AnonymizeMachineName { get; set; }
        public bool AnonymizeUserName    { get; set; }

        protected virtual void DoSerialize(IHierarchySerializer      serializer)
        {
            serializer.Write("anonymize_machine_name",  AnonymizeMachineName);
            serializer.Write("anonymize_user_name",     AnonymizeUserName);
            serializer.Write("event_selection",         EventSelection);
            serializer.Write("event_filtering",         EventFiltering);
        }

        protected virtual void DoDeserialize(IHierarchyDeserializer     deserializer)
        {
            AnonymizeMachineName = deserializer.ReadBool("anonymize_machine_name");
            AnonymizeUserName    = deserializer.ReadBool("anonymize_user_name");
            // The explicit casts throw InvalidCastException if the reader returns an object of
            // another type for these keys.
            EventSelection       = (EventSelection)deserializer.ReadObject("event_selection", "AcObjectModel");
            EventFiltering       = (EventFiltering)deserializer.ReadObject("event_filtering", "AcObjectModel");
        }

        public override bool Equals(object                              obj)
        {
            var other = obj as EventSettings;
            if (other == null)
            {
                return false;
            }

            // Rejects subclasses: an EventSettings compared with a derived instance holding the
            // same values is unequal, which keeps Equals symmetric in both directions.
            if (GetType() != other.GetType())
            {
                return false;
            }

            if (!AnonymizeMachineName.Equals(other.AnonymizeMachineName))
            {
                return false;
            }

            if (!AnonymizeUserName.Equals(other.AnonymizeUserName))
            {
                return false;
            }

            // Null on one side only means unequal; null on both sides passes, and only then is the
            // nested Equals skipped.
            if ((EventSelection == null) != (other.EventSelection == null))
            {
                return false;
            }
            if ((EventSelection != null) && !EventSelection.Equals(other.EventSelection))
            {
                return false;
            }

            if ((EventFiltering == null) != (other.EventFiltering == null))
            {
                return false;
            }
            if ((EventFiltering != null) && !EventFiltering.Equals(other.EventFiltering))
            {
                return false;
            }

            return true;
        }

        public override int    GetHashCode()
        {
            return new {AnonymizeMachineName, AnonymizeUserName, EventSelection, EventFiltering}.GetHashCode();
        }

        public override string ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
