using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using MELRERO.Core;

namespace MELRERO.Engines.Policy
{
    /// <summary>
    /// Stores information about how to invoke an operation.
    /// </summary>
    public abstract class Trigger : IXmlSerializable
    {
        private TimeSpan? _interval;
        private DateTime _startBoundary;

        /// <summary>
        /// Initializes a new instance of the <see cref="Trigger"/> class.
        /// </summary>
        protected internal Trigger()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Trigger"/> class.
        /// </summary>
        /// <param name="start">The starting trigger.</param>
        /// <param name="interval">The interval between triggers.</param>
        protected internal Trigger(DateTime start, TimeSpan? interval)
        {
            _startBoundary = start;
            _interval = interval;
        }

        /// <summary>
        /// Gets the time of the first trigger.
        /// </summary>
        public DateTime StartBoundary => _startBoundary;

        /// <summary>
        /// Gets a duration for how often the operation should occur.
        /// </summary>
        public Duration Interval => _interval == null ? null
                                                      : new Duration(_interval.Value);

        /// <summary>
        /// Gets the XML schema for the serialized object.
        /// </summary>
        /// <returns>The XML schema for the serialized object.</returns>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <inheritdoc/>
        /// <remarks>Throws <see cref="NotSupportedException"/> always.</remarks>
        public virtual void ReadXml(XmlReader reader)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc/>
        public virtual void WriteXml(XmlWriter writer)
        {
            Argument.NotNull(writer, nameof(writer));

            writer.WriteElementString("Enabled", XmlConvert.ToString(true));

            // These lines are included to fill out only the [date] component of the
            // StartBoundary element. The ToString of DateTime returns MM/dd/yyyy, which
            // we considER to be compliant with the specified [date] field. Validation
            // of the scheduled task on Windows Vista / 2008 indicates StartBound couldn't
            // read the date.
            DateTime unspecifiedTimeInUtc = new DateTime(_startBoundary.Ticks, DateTimeKind.Unspecified);

            writer.WriteElementString("StartBoundary",
                                      XmlConvert.ToString(unspecifiedTimeInUtc, XmlDateTimeSerializationMode.RoundtripKind));

            // Without an interval the trigger runs once and no Repetition element is written.
            if (_interval == null)
            {
                return;
            }

            writer.WriteStartElement("Repetition");

            Duration trigerInterval = new Duration(_interval.Value);
            writer.WriteElementString("Interval", trigerInterval.ToString());

            writer.WriteEndElement();
        }
    }
}
