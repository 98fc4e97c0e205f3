/*
 * Holds one custom bulletin: a GUID id, a name, a title, a summary and a posting date. Serialize
 * writes these as a Bulletin element with a CDATA Summary child, and Deserialize reads that same
 * layout back. Each setter raises CustomBulletinChanged only when the value really changes, and
 * CustomBulletinCollection listens for that event.
 */
using System;
using System.Globalization;
using System.Xml;
using MELRERO.Core;
using MELRERO.Core.Xml;

namespace MELRERO.CustomPatch.Data
{
    public sealed class CustomBulletin : NamedItem
    {
        private Guid _bulletinId = Guid.NewGuid();
        private string _name = "CB01-001";
        private string _summary = string.Empty;
        private string _title = string.Empty;
        private DateTime _datePosted;

        public event EventHandler CustomBulletinChanged;

        public Guid BulletinId
        {
            get { return _bulletinId; }
        }

        public DateTime DatePosted
        {
            get { return _datePosted; }
            set
            {
                // A repeated assignment of the same value raises nothing. String properties
                // compare ordinally, so a change of case counts as a change.
                if (_datePosted != value)
                {
                    _datePosted = value;
                    OnCustomBulletinChanged();
                }
            }
        }

        public string Summary
        {
            get { return _summary; }
            set
            {
                if (!string.Equals(_summary, value, StringComparison.Ordinal))
                {
                    _summary = value;
                    OnCustomBulletinChanged();
                }
            }
        }

        public string Title
        {
            get { return _title; }
            set
            {
                if (!string.Equals(_title, value, StringComparison.Ordinal))
                {
                    _title = value;
                    OnCustomBulletinChanged();
                }
            }
        }

        public void Deserialize(XmlReader reader)
        {
            MELRERO.Core.Argument.NotNull(reader, "reader");

            // _name is assigned to the field, so no name or bulletin events fire. Title goes
            // through its setter and can raise CustomBulletinChanged.
            _name = reader.GetAttributeAsString("Name");

            Title = reader.GetAttributeAsString("Title");

            _bulletinId = XmlConvert.ToGuid(reader.GetAttributeAsString("ID"));

            // If the attribute is not in XML date format, it is parsed again with invariant
            // culture rules.
            try
            {
                _datePosted = reader.GetAttributeAsDateTime("DatePosted");
            }
            catch (FormatException)
            {
                _datePosted = DateTime.Parse(reader["DatePosted"], DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None);
            }

            // The reader is expected to start on the Bulletin element. The first Read moves to the
            // Summary element that Serialize writes as the first child, and the second moves to
            // its CDATA text.
            reader.Read();
            reader.Read();
            _summary = reader.Value;
        }

        public void Serialize(XmlWriter writer)
        {
            MELRERO.Core.Argument.NotNull(writer, "writer");

            writer.WriteStartElement("Bulletin", "http://www.calvavex.com/SchemaHFNetChk6CustomPatch");
            writer.WriteAttributeString("ID", XmlConvert.ToString(_bulletinId));
            writer.WriteAttributeString("Name", Name);
            writer.WriteAttributeString("Title", Title);

            // Every save stamps the current UTC time, written in round-trip form ending in "Z".
            // The field is set directly, so CustomBulletinChanged is not raised.
            _datePosted = DateTime.UtcNow;

            writer.WriteAttributeString("DatePosted", XmlConvert.ToString(_datePosted, XmlDateTimeSerializationMode.RoundtripKind));

            writer.WriteStartElement("Summary");

            writer.WriteCData(Summary);

            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        public override string FormatNameString(int seed)
        {
            // A seed of 7 gives "CB01-007"; 1234 gives "CB01-1234" because the format pads but
            // does not cut.
            return string.Format(CultureInfo.InvariantCulture, "CB01-{0:000}", seed);
        }

        public override string Name
        {
            get { return _name; }
            set
            {
                if (!string.Equals(_name, value, StringComparison.Ordinal))
                {
                    _name = value;

                    OnNameChanged();
                    OnCustomBulletinChanged();
                }
            }
        }

        private void OnCustomBulletinChanged()
        {
            CustomBulletinChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
