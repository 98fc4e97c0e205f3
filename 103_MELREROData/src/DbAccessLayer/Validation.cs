using System;
using System.Globalization;

namespace MELRERO.Data.DbAccessLayer
{
    /// <summary>
    /// Checks values before they are given to a command: a value may not be longer than its column
    /// (<paramref name="size"/>: characters for text, bytes for binary; a negative size stands for a
    /// MAX column), and only a nullable column takes null.
    /// </summary>
    public static class Validation
    {
        /// <exception cref="ArgumentNullException"><paramref name="value"/> is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="value"/> is longer than <paramref name="size"/>.</exception>
        public static void ValidateParameter(string value, string paramName, int size)
        {
            ValidateParameter<string>(value, paramName, size);
        }

        public static void ValidateParameter(byte[] value, string paramName, int size)
        {
            ValidateParameter<byte[]>(value, paramName, size);
        }

        public static void ValidateParameter<T>(T value, string paramName, int size)
        {
            if (value == null)
            {
                throw new ArgumentNullException(paramName);
            }

            ValidateSize(value, paramName, size);
        }

        /// <exception cref="ArgumentOutOfRangeException"><paramref name="value"/> is longer than <paramref name="size"/>.</exception>
        public static void ValidateNullableParameter(string value, string paramName, int size)
        {
            ValidateNullableParameter<string>(value, paramName, size);
        }

        public static void ValidateNullableParameter(byte[] value, string paramName, int size)
        {
            ValidateNullableParameter<byte[]>(value, paramName, size);
        }

        public static void ValidateNullableParameter<T>(T value, string paramName, int size)
        {
            if (value != null)
            {
                ValidateSize(value, paramName, size);
            }
        }

        private static void ValidateSize(object value, string paramName, int size)
        {
            int length;
            var text = value as string;
            var bytes = value as byte[];
            if (text != null)
            {
                length = text.Length;
            }
            else if (bytes != null)
            {
                length = bytes.Length;
            }
            else
            {
                // Fixed-size values (numbers, dates, ids) always fit their column.
                return;
            }

            if (size >= 0 && length > size)
            {
                throw new ArgumentOutOfRangeException(
                    paramName,
                    length,
                    string.Format(CultureInfo.CurrentCulture, "The value of '{0}' is {1} long; at most {2} is allowed.", paramName, length, size));
            }
        }
    }
}
