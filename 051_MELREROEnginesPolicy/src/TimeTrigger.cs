using System;
using System.Xml;
using System.Xml.Serialization;
using MELRERO.Core;

namespace MELRERO.Engines.Policy
{
    /// <summary>
    /// A class defining the parameters for invoking an operation based on time.
    /// </summary>
    [XmlRoot(ElementName = "TimeTrigger", Namespace = "http://schemas.microsoft.com/windows/2004/02/mit/task")]
    public sealed class TimeTrigger : Trigger
    {
        private TimeSpan? _randomDelay;

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeTrigger"/> class.
        /// </summary>
        /// <param name="start">The starting time for the start boundary. The time of
        /// invocation cannot be earlier than this.</param>
        /// <param name="interval">The interval between subsequent invocations. It
        /// should be over one minute, otherwise the operation may never run.</param>
        /// <param name="randomDelay">The maximum amount of a delay, in addition to the
        /// configured delay to apply before operation invocation.</param>
        public TimeTrigger(DateTime start, TimeSpan? interval = null, TimeSpan? randomDelay = null)
            : base(start, interval)
        {
            _randomDelay = randomDelay;
        }

        private TimeTrigger()
        {
        }

        /// <summary>
        /// Gets a duration for the maximum amount of a delay, in addition to the configured delay to apply before operation invocation.
        /// </summary>
        public Duration RandomDelay => _randomDelay == null ? null : new Duration(_randomDelay.Value);

        /// <inheritdoc/>
        /// <remarks>
        /// <para>Unlike other <see cref="Trigger"/> implementations, this one is missing the Repetition root-element, and uses duration directly
        /// under the root.</para>
        /// </remarks>
        public override void WriteXml(XmlWriter writer)
        {
            Argument.NotNull(writer, nameof(writer));

            writer.WriteElementString("Enabled", XmlConvert.ToString(true));
            // Unlike the base class, the start boundary is written with its own DateTimeKind, so a
            // UTC value gets a "Z" suffix and a local value an offset.
            writer.WriteElementString("StartBoundary", XmlConvert.ToString(StartBoundary, XmlDateTimeSerializationMode.RoundtripKind));

            if (Interval != null)
            {
                writer.WriteStartElement("Repetition");
                writer.WriteElementString("Interval", Interval.ToString());
                writer.WriteEndElement();
            }

            // The random delay is written only when one was given.
            if (RandomDelay != null)
            {
                writer.WriteElementString("RandomDelay", RandomDelay.ToString());
            }
        }
    }
}
