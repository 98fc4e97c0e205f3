namespace MELRERO.Core {
    using System;
    using System.Collections;
    using System.Globalization;

    /// <summary>
    /// Argument guards: each throws the matching argument exception naming the parameter when the
    /// value breaks the rule, and does nothing otherwise.
    /// </summary>
    public static class Argument {

        /// <summary>Throws <see cref="ArgumentNullException"/> when the value is null.</summary>
        public static void NotNull<T>(T value) {
            NotNull(value, nameof(value));
        }

        /// <summary>Throws <see cref="ArgumentNullException"/> when the value is null.</summary>
        public static void NotNull<T>(this T value, String paramName) {
            if (value == null) {
                throw new ArgumentNullException(paramName);
            }
        }

        /// <summary>Throws <see cref="ArgumentNullException"/> with the message when the value is null.</summary>
        public static void NotNull<T>(T value, String paramName, String message) {
            if (value == null) {
                throw new ArgumentNullException(paramName, message);
            }
        }

        /// <summary>
        /// Throws <see cref="ArgumentNullException"/> when the string is null and
        /// <see cref="ArgumentException"/> when it is empty.
        /// </summary>
        public static void NotNullOrEmpty(String value, String paramName) {
            NotNullOrEmpty(value, paramName, null);
        }

        public static void NotNullOrEmpty(String value, String paramName, String message) {
            if (value == null) {
                throw message == null ? new ArgumentNullException(paramName) : new ArgumentNullException(paramName, message);
            }

            if (value.Length == 0) {
                throw new ArgumentException(message ?? String.Format(CultureInfo.InvariantCulture, "'{0}' must not be empty.", paramName), paramName);
            }
        }

        /// <summary>
        /// Throws <see cref="ArgumentNullException"/> when the sequence is null and
        /// <see cref="ArgumentException"/> when it has no item.
        /// </summary>
        public static void NotNullOrEmpty<T>(this T value, String paramName) where T : IEnumerable {
            NotNullOrEmpty(value, paramName, null);
        }

        public static void NotNullOrEmpty<T>(T value, String paramName, String message) where T : IEnumerable {
            if (value == null) {
                throw message == null ? new ArgumentNullException(paramName) : new ArgumentNullException(paramName, message);
            }

            Boolean empty;
            var collection = value as ICollection;

            if (collection != null) {
                empty = collection.Count == 0;
            }
            else {
                var enumerator = value.GetEnumerator();

                try {
                    empty = !enumerator.MoveNext();
                }
                finally {
                    (enumerator as IDisposable)?.Dispose();
                }
            }

            if (empty) {
                throw new ArgumentException(message ?? String.Format(CultureInfo.InvariantCulture, "'{0}' must not be empty.", paramName), paramName);
            }
        }

        /// <summary>Throws <see cref="ArgumentException"/> when the guid is <see cref="Guid.Empty"/>.</summary>
        public static void NotEmpty(Guid value, String paramName) {
            NotEmpty(value, paramName, null);
        }

        public static void NotEmpty(Guid value, String paramName, String message) {
            if (value == Guid.Empty) {
                throw new ArgumentException(message ?? String.Format(CultureInfo.InvariantCulture, "'{0}' must not be an empty guid.", paramName), paramName);
            }
        }

        /// <summary>Throws <see cref="ArgumentException"/> when the string is empty (null passes).</summary>
        public static void NotEmpty(String value, String paramName) {
            if (value != null && value.Length == 0) {
                throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "'{0}' must not be empty.", paramName), paramName);
            }
        }

        /// <summary>Throws <see cref="ArgumentOutOfRangeException"/> unless the value is greater than zero.</summary>
        public static void Positive(Int32 value, String paramName) {
            Positive((Int64)value, paramName);
        }

        public static void Positive(Int64 value, String paramName) {
            if (value <= 0) {
                throw OutOfRange(paramName, value, "positive");
            }
        }

        public static void Positive(Double value, String paramName) {
            if (!(value > 0)) {
                throw OutOfRange(paramName, value, "positive");
            }
        }

        public static void Positive(Decimal value, String paramName) {
            if (value <= 0) {
                throw OutOfRange(paramName, value, "positive");
            }
        }

        public static void Positive(TimeSpan value, String paramName) {
            if (value <= TimeSpan.Zero) {
                throw OutOfRange(paramName, value, "positive");
            }
        }

        /// <summary>Null passes; otherwise as <see cref="Positive(Int64, String)"/>.</summary>
        public static void PositiveIfNotNull(Int32? value, String paramName) {
            if (value.HasValue) {
                Positive(value.Value, paramName);
            }
        }

        public static void PositiveIfNotNull(Int64? value, String paramName) {
            if (value.HasValue) {
                Positive(value.Value, paramName);
            }
        }

        /// <summary>Throws <see cref="ArgumentOutOfRangeException"/> when the value is less than zero.</summary>
        public static void Nonnegative(Int32 value, String paramName) {
            Nonnegative((Int64)value, paramName);
        }

        public static void Nonnegative(Int64 value, String paramName) {
            if (value < 0) {
                throw OutOfRange(paramName, value, "non-negative");
            }
        }

        public static void Nonnegative(Double value, String paramName) {
            if (!(value >= 0)) {
                throw OutOfRange(paramName, value, "non-negative");
            }
        }

        public static void Nonnegative(Decimal value, String paramName) {
            if (value < 0) {
                throw OutOfRange(paramName, value, "non-negative");
            }
        }

        public static void Nonnegative(TimeSpan value, String paramName) {
            if (value < TimeSpan.Zero) {
                throw OutOfRange(paramName, value, "non-negative");
            }
        }

        /// <summary>Null passes; otherwise as <see cref="Nonnegative(Int64, String)"/>.</summary>
        public static void NonnegativeIfNotNull(Int32? value, String paramName) {
            if (value.HasValue) {
                Nonnegative(value.Value, paramName);
            }
        }

        public static void NonnegativeIfNotNull(Int64? value, String paramName) {
            if (value.HasValue) {
                Nonnegative(value.Value, paramName);
            }
        }

        private static ArgumentOutOfRangeException OutOfRange(String paramName, Object value, String rule) {
            return new ArgumentOutOfRangeException(paramName, value, String.Format(CultureInfo.InvariantCulture, "'{0}' must be {1}.", paramName, rule));
        }
    }
}
