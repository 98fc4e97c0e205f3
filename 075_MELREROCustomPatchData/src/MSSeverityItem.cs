/*
 * Wraps a catalog Severity for display and comparison. The display text is chosen once at
 * construction, using a localized resource string for the known ids 0 to 4 and the severity's own
 * Name otherwise. Two items are equal exactly when their Id values match.
 */
using System;
using MELRERO.Core;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.CustomPatch.Data.Properties;

namespace MELRERO.CustomPatch.Data
{
    public sealed class MSSeverityItem : IEquatable<MSSeverityItem>
    {
        public MSSeverityItem(Severity severity)
        {
            Argument.NotNull(severity, "severity");

            _severity = severity;
            _name = TryLocalize(severity);
        }

        public int Id
        {
            get { return _severity.Id; }
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as MSSeverityItem);
        }

        public override int GetHashCode()
        {
            // Hashing by Id keeps GetHashCode consistent with Equals, so items behave correctly as
            // dictionary keys and in hash sets.
            return Id;
        }

        public override string ToString()
        {
            return _name;
        }

        public bool Equals(MSSeverityItem other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return Id.Equals(other.Id);
        }

        private static string TryLocalize(Severity severity)
        {
            // For example, Id 2 displays Resources.Important, while Id 7 falls to the default and
            // shows severity.Name unchanged.
            switch (severity.Id)
            {
                case 0:
                    return Resources.None;
                case 1:
                    return Resources.Critical;
                case 2:
                    return Resources.Important;
                case 3:
                    return Resources.Moderate;
                case 4:
                    return Resources.Low;
                default:
                    return severity.Name;
            }
        }

        private readonly string _name;
        private readonly Severity _severity;
    }
}
