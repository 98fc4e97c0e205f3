namespace MELRERO.Core {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Reflection;

    /// <summary>
    /// Named values (state of a work item, settings read from storage, extended properties).
    /// Values may be stored as their own type or as text: <see cref="SelectValue{T}(String)"/>
    /// converts text (and other convertible values) to the type asked for, with the invariant
    /// culture.
    /// </summary>
    [Serializable]
    public sealed class PropertyBag : IEnumerable<KeyValuePair<String, Object>> {

        private readonly Dictionary<String, Object> _values = new Dictionary<String, Object>(StringComparer.Ordinal);

        /// <summary>The number of values.</summary>
        public Int32 Count {
            get { return _values.Count; }
        }

        /// <summary>The names of the values.</summary>
        public IEnumerable<String> Keys {
            get { return _values.Keys; }
        }

        /// <summary>
        /// Gets the value (<see cref="KeyNotFoundException"/> when absent) or sets it (adding or
        /// replacing).
        /// </summary>
        public Object this[String name] {
            get { return _values[name]; }
            set { AddOrUpdate(name, value); }
        }

        /// <summary>Adds the value, replacing any value of the same name.</summary>
        public void AddOrUpdate(String name, Object value) {
            Argument.NotNull(name, nameof(name));

            _values[name] = value;
        }

        /// <summary>Adds the value; <see cref="ArgumentException"/> when the name is taken.</summary>
        public void Add(String name, Object value) {
            Argument.NotNull(name, nameof(name));

            _values.Add(name, value);
        }

        /// <summary>Removes the value; false when there was none.</summary>
        public Boolean Remove(String name) {
            return name != null && _values.Remove(name);
        }

        /// <summary>True when a value of that name is present.</summary>
        public Boolean ContainsKey(String name) {
            return name != null && _values.ContainsKey(name);
        }

        /// <summary>Gets the raw value; false when absent.</summary>
        public Boolean TryGetValue(String name, out Object value) {
            value = null;

            return name != null && _values.TryGetValue(name, out value);
        }

        /// <summary>
        /// The value as <typeparamref name="T"/>; <see cref="KeyNotFoundException"/> when absent.
        /// A null value gives default(T).
        /// </summary>
        public T SelectValue<T>(String name) {
            Argument.NotNull(name, nameof(name));

            Object value;

            if (!_values.TryGetValue(name, out value)) {
                throw new KeyNotFoundException(String.Format(CultureInfo.InvariantCulture, "The property bag holds no value named '{0}'.", name));
            }

            return (T)ConvertValue(value, typeof(T));
        }

        /// <summary>
        /// The value as <typeparamref name="T"/>, or <paramref name="defaultValue"/> when absent or
        /// null.
        /// </summary>
        public T SelectValue<T>(String name, T defaultValue) {
            Argument.NotNull(name, nameof(name));

            Object value;

            if (!_values.TryGetValue(name, out value) || value == null) {
                return defaultValue;
            }

            return (T)ConvertValue(value, typeof(T));
        }

        /// <inheritdoc/>
        public IEnumerator<KeyValuePair<String, Object>> GetEnumerator() {
            return _values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

        /// <summary>
        /// Converts a stored value: as is when already of the type; text by the type's rules
        /// (enum names or numbers, Guid, base64 for byte[], DateTime round-trip, TimeSpan, the
        /// convertible primitives, else a static Parse(String) or the type converter); other
        /// values through <see cref="IConvertible"/>.
        /// </summary>
        private static Object ConvertValue(Object value, Type type) {
            if (value == null) {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }

            if (type.IsInstanceOfType(value)) {
                return value;
            }

            Type target = Nullable.GetUnderlyingType(type) ?? type;

            if (target.IsInstanceOfType(value)) {
                return value;
            }

            var text = value as String;

            if (text != null) {
                return ConvertText(text, target);
            }

            if (target.IsEnum) {
                return Enum.ToObject(target, value);
            }

            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target)) {
                return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
            }

            throw new InvalidCastException(String.Format(CultureInfo.InvariantCulture, "A value of type '{0}' cannot be read as '{1}'.", value.GetType(), type));
        }

        private static Object ConvertText(String text, Type target) {
            if (target == typeof(Object)) {
                return text;
            }

            if (target.IsEnum) {
                return Enum.Parse(target, text, true);
            }

            if (target == typeof(Guid)) {
                return Guid.Parse(text);
            }

            if (target == typeof(Byte[])) {
                return Convert.FromBase64String(text);
            }

            if (target == typeof(DateTime)) {
                return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            }

            if (target == typeof(TimeSpan)) {
                return TimeSpan.Parse(text, CultureInfo.InvariantCulture);
            }

            if (typeof(IConvertible).IsAssignableFrom(target)) {
                return Convert.ChangeType(text, target, CultureInfo.InvariantCulture);
            }

            MethodInfo parse = target.GetMethod("Parse", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(String) }, null);

            if (parse != null && target.IsAssignableFrom(parse.ReturnType)) {
                return parse.Invoke(null, new Object[] { text });
            }

            return TypeDescriptor.GetConverter(target).ConvertFromInvariantString(text);
        }
    }
}
