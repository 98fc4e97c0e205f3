using System;
using System.Xml;

namespace MELRERO.Engines.Policy
{
    /// <summary>
    /// A length of time as the task scheduler and policy XML write it: an xs:duration such as
    /// <c>PT1H30M</c>.
    /// </summary>
    public sealed class Duration
    {
        private readonly TimeSpan _value;

        public Duration(TimeSpan value)
        {
            _value = value;
        }

        public TimeSpan ToTimeSpan()
        {
            return _value;
        }

        /// <summary>Reads an xs:duration; false when the text is none.</summary>
        public static bool TryParse(string text, out Duration duration)
        {
            duration = null;
            if (string.IsNullOrWhiteSpace(text))
            {
                return false;
            }

            try
            {
                duration = new Duration(XmlConvert.ToTimeSpan(text.Trim()));
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
        }

        public override string ToString()
        {
            return XmlConvert.ToString(_value);
        }
    }
}
