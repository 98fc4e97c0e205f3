/*
 * Holds an immutable description of a key column: its name, whether it is an identity, whether it
 * is nullable, and an integer default.
 */
namespace MELRERO.Protect.Reports
{
    internal sealed class KeyCriteria
    {
        private readonly bool _isIdentity;
        private readonly bool _isNullable;
        private readonly string _name;

        /// <summary>
        /// Stays -1 when the three-argument constructor is used; the four-argument one chains to it
        /// and then overwrites this value.
        /// </summary>
        private readonly int _defaultValue = -1;

        internal KeyCriteria(string name, bool isIdentity, bool isNullable)
        {
            _name = name;
            _isIdentity = isIdentity;
            _isNullable = isNullable;
        }

        internal KeyCriteria(string name, bool isIdentity, bool isNullable, int defaultValue)
            : this(name, isIdentity, isNullable)
        {
            _defaultValue = defaultValue;
        }

        internal int DefaultValue
        {
            get { return _defaultValue; }
        }

        internal bool IsIdentity
        {
            get { return _isIdentity; }
        }

        internal bool IsNullable
        {
            get { return _isNullable; }
        }

        internal string Name
        {
            get { return _name; }
        }
    }
}
