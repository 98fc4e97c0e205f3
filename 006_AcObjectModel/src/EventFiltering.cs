/*
 * Holds an on/off flag and an ordered list of EventFilteringFile entries, and writes and reads
 * them under the keys "enabled" and "file". Serialize and Deserialize are fixed entry points that
 * call protected virtual hooks, so a subclass that changes the stored layout must override both
 * hooks together. Equals requires the same runtime type, the same flag and the same files in the
 * same order.
 */
using System.Collections.Generic;
using System.Linq;

using ParseLibrary.Utilities;

namespace AcObjectModel
{
    public class EventFiltering: ISerializableHierarchy
    {
        /// <summary>
        /// Starts as true, so a new instance counts as enabled until Deserialize or a caller sets
        /// it otherwise.
        /// </summary>
        public bool                         Enabled                 { get; set; } = true;
        public List<EventFilteringFile>     Files                   { get; set; } = new List<EventFilteringFile>();

        public EventFiltering()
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
            return "event_filtering";
        }

        public string EditorTypeName
        {
            get
            {
                return DoGetEditorTypeName();
            }
        }

        protected virtual void DoSerialize(IHierarchySerializer serializer)
        {
            serializer.Write("enabled", Enabled);
            serializer.Write("file",    Files);
        }

        protected virtual void DoDeserialize(IHierarchyDeserializer     deserializer)
        {
            Enabled = deserializer.ReadBool("enabled");
            // Builds a new list from the read array and replaces Files with it; Cast throws
            // InvalidCastException if any element is not an EventFilteringFile.
            Files   = deserializer.ReadArray("file", "AcObjectModel").Cast<EventFilteringFile>().ToList();
        }

        public override bool Equals(object                              obj)
        {
            var other = obj as EventFiltering;
            if (other == null)
            {
                return false;
            }

            if (GetType() != other.GetType())
            {
                return false;
            }

            if (!Enabled.Equals(other.Enabled))
            {
                return false;
            }

            if ((Files == null) != (other.Files == null))
            {
                return false;
            }
            // The check above ensures other.Files is also non-null here. SequenceEqual compares
            // element by element in order, so two lists holding the same files in a different
            // order are unequal.
            if ((Files != null) && !Files.SequenceEqual(other.Files))
            {
                return false;
            }

            return true;
        }

        public override int    GetHashCode()
        {
            return new {Enabled, Files}.GetHashCode();
        }

        public override string ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
