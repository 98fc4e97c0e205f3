using System.Collections.Generic;
using System.Xml;
using MELRERO.Core.Xml;

namespace MELRERO.Engines.Policy {
    /// <summary>
    /// Implementation represents <see cref="ScheduleItem"/> specific to StealthPatch Agent and StealthCollect Agent.
    /// </summary>
    internal sealed class PolicyFragmentScheduleItem : ScheduleItem {
        /// <summary>
        /// Initializes an instance of <see cref="PolicyFragmentScheduleItem" />.
        /// </summary>
        /// <param name="description">Value for <see cref="ScheduleItem.Description" /></param>
        /// <param name="operation">Value for <see cref="ScheduleItem.Operation" /></param>
        /// <param name="triggers">The triggers that comprise the schedule.</param>
        /// <param name="onDemand">Value for <see cref="ScheduleItem.OnDemand" />.</param>
        private PolicyFragmentScheduleItem(string description, Operation operation,
            IEnumerable<Trigger> triggers, bool onDemand) : base(description, operation, triggers, onDemand) { }

        /// <summary>
        /// Reads an implicitSchedule or scheduledTask element: attributes first, then the operation
        /// element, then the triggerItems list. The reader must be positioned on the schedule
        /// element when called, since attributes are read before moving into children.
        /// </summary>
        internal static ScheduleItem FromXmlReader(XmlReader reader) {
            reader.ThrowIfElementNotNamed("implicitSchedule", "scheduledTask");
            string description = reader.GetAttribute("description");
            bool onDemand = reader.GetAttributeAsBoolean("onDemand");

            // The child order is fixed; operation must come before triggerItems or ReadElement
            // fails on the name.
            reader.ReadElement("operation");
            PolicyFragmentOperation operation = PolicyFragmentOperation.FromXmlReader(reader);

            reader.ReadElement("triggerItems");
            IReadOnlyList<Trigger> triggers = reader.ReadList<Trigger>("trigger", () => PolicyFragmentTrigger.FromXmlReader(reader));

            return new PolicyFragmentScheduleItem(description, operation, triggers, onDemand);
        }

        /// <summary>
        /// Writes only the attributes and children; the caller has already opened the schedule
        /// element and closes it afterwards.
        /// </summary>
        internal static void WriteXml(XmlWriter writer, ScheduleItem scheduleItem, SerializationInfo serializationInfo) {
            writer.WriteAttributeString("description", scheduleItem.Description);
            writer.WriteAttributeString("onDemand", XmlConvert.ToString(scheduleItem.OnDemand));

            writer.WriteStartElement("operation");
            PolicyFragmentOperation.WriteXml(writer, scheduleItem.Operation, serializationInfo);
            writer.WriteEndElement();

            // WriteList wraps the triggers in a triggerItems element, which is the name the reader
            // expects.
            writer.WriteList("trigger", scheduleItem.Schedule, x => PolicyFragmentTrigger.WriteXml(writer, x));
        }
    }
}
