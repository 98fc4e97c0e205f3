/*
 * Turns a capability into a single XML capability element and back. WritePolicyFragment emits the
 * name attribute and then six lists in a fixed order; each data item's bytes are captured in
 * memory and stored as base64 text. ReadPolicyFragment walks the same lists in the same order with
 * a forward-only reader and rebuilds a capability from them. Data items read back are
 * FragmentDataItem objects that replay their decoded bytes, so writing a read capability again
 * reproduces each item's content.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using MELRERO.Core;
using MELRERO.Core.Xml;

namespace MELRERO.Engines.Policy {
    /// <summary>
    /// Writes a capability as a policy fragment (XML) and reads one back: its name, implicit
    /// operations, implicit schedules, scheduled tasks, tasks, data items and custom result routes.
    /// Engine metadata is not part of a fragment: a capability read back has none.
    /// </summary>
    internal sealed class PolicyFragmentCapability : Capability {
        /// <summary>
        /// Private, so a fragment capability is only built by ReadPolicyFragment; it hands the base
        /// an empty engine list.
        /// </summary>
        private PolicyFragmentCapability(string capabilityName, IEnumerable<PolicyDataItemWriter> dataItems, IEnumerable<Operation> implicitOperations,
            IEnumerable<ScheduleItem> implicitSchedules, IEnumerable<ScheduleItem> scheduledTasks, IEnumerable<Operation> tasks, IEnumerable<ResultRoute> resultRoutes)
            : base(capabilityName, dataItems, Array.Empty<EngineInfo>(), implicitOperations, implicitSchedules, scheduledTasks, tasks, resultRoutes) {
        }

        internal static Capability ReadPolicyFragment(Stream fragment) {
            Argument.NotNull(fragment, nameof(fragment));

            // Skipping whitespace and comments lets each list read meet elements directly;
            // CloseInput false leaves the caller's stream open after the reader is disposed.
            var settings = new XmlReaderSettings { IgnoreWhitespace = true, IgnoreComments = true, CloseInput = false };
            using (XmlReader reader = XmlReader.Create(fragment, settings)) {
                // MoveToContent steps past the XML declaration onto the root element, which must
                // be named capability.
                reader.MoveToContent();
                reader.ThrowIfElementNotNamed("capability");
                string name = reader.ReadAttribute("name");

                // The lists are read in exactly the order WritePolicyFragment writes them, since
                // the reader only moves forward.
                IReadOnlyList<Operation> implicitOperations = reader.ReadList<Operation>("implicitOperation", () => PolicyFragmentOperation.FromXmlReader(reader));
                IReadOnlyList<ScheduleItem> implicitSchedules = reader.ReadList("implicitSchedule", () => PolicyFragmentScheduleItem.FromXmlReader(reader));
                IReadOnlyList<ScheduleItem> scheduledTasks = reader.ReadList("scheduledTask", () => PolicyFragmentScheduleItem.FromXmlReader(reader));
                IReadOnlyList<Operation> tasks = reader.ReadList<Operation>("task", () => PolicyFragmentOperation.FromXmlReader(reader));
                // The path attribute is read while the reader still sits on the dataItem element,
                // before ReadString takes its base64 text and the text is decoded back to the
                // item's bytes.
                IReadOnlyList<PolicyDataItemWriter> dataItems = reader.ReadList<PolicyDataItemWriter>("dataItem",
                    () => new FragmentDataItem(reader.ReadAttribute("path"), Convert.FromBase64String(reader.ReadString())));
                // Routes that come back as null are dropped, so the capability holds only built
                // routes.
                IReadOnlyList<ResultRoute> resultRoutes = reader.ReadList("resultRoute", () => ResultRouteExtensions.FromXmlReader(reader))
                    .Where(route => route != null).ToList();

                return new PolicyFragmentCapability(name, dataItems, implicitOperations, implicitSchedules, scheduledTasks, tasks, resultRoutes);
            }
        }

        internal static void WritePolicyFragment(Stream output, Capability capability) {
            Argument.NotNull(output, nameof(output));
            Argument.NotNull(capability, nameof(capability));

            // One SerializationInfo built from the capability is shared by every operation,
            // schedule and data item writer below.
            var serializationInfo = new SerializationInfo(capability);
            // UTF8Encoding(false) writes no byte order mark, and CloseOutput false keeps the
            // caller's stream open after the writer is disposed.
            var settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), CloseOutput = false };
            using (XmlWriter writer = XmlWriter.Create(output, settings)) {
                writer.WriteStartElement("capability");
                writer.WriteAttributeString("name", capability.CapabilityName);
                writer.WriteList("implicitOperation", capability.ImplicitOperations, x => PolicyFragmentOperation.WriteXml(writer, x, serializationInfo));
                writer.WriteList("implicitSchedule", capability.ImplicitScheduledOperations, x => PolicyFragmentScheduleItem.WriteXml(writer, x, serializationInfo));
                writer.WriteList("scheduledTask", capability.ScheduledTasks, x => PolicyFragmentScheduleItem.WriteXml(writer, x, serializationInfo));
                writer.WriteList("task", capability.Tasks, x => PolicyFragmentOperation.WriteXml(writer, x, serializationInfo));
                // The path attribute has to be written before any text content of the element. The
                // item's bytes go to a memory stream first because they are stored as one base64
                // string; for example, bytes 1, 2, 3 become AQID.
                writer.WriteList("dataItem", capability.DataItems, x => {
                    writer.WriteAttributeString("path", x.ItemPath);
                    using (var stream = new MemoryStream()) {
                        x.WriteTo(stream, serializationInfo);
                        writer.WriteString(Convert.ToBase64String(stream.ToArray()));
                    }
                });
                writer.WriteList("resultRoute", capability.CustomResultRoutes, x => x.WriteXml(writer));
                writer.WriteEndElement();
            }
        }

        /// <summary>A data item read back from a fragment: it writes the bytes it was read with.</summary>
        private sealed class FragmentDataItem : PolicyDataItemWriter {
            private readonly byte[] _content;

            internal FragmentDataItem(string itemPath, byte[] content)
                : base(itemPath) {
                _content = content;
            }

            /// <summary>
            /// serializationInfo is not used here, because the bytes were already produced when the
            /// fragment was first written.
            /// </summary>
            public override void WriteTo(Stream output, SerializationInfo serializationInfo) {
                Argument.NotNull(output, nameof(output));
                output.Write(_content, 0, _content.Length);
            }
        }
    }
}
