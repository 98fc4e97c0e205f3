using System;
using System.Collections.Generic;

namespace ParseLibrary.Utilities
{
    /// <summary>
    /// A key not found exception that includes the actual key in the message
    /// </summary>
    public class WellKnownKeyNotFoundException : KeyNotFoundException
    {
        public WellKnownKeyNotFoundException(object key, string message, Exception innerException)
            : base(message, innerException)
        {
            this.Key = key;
        }
        public object Key { get; private set; }
    }

    public static class DictionaryExtensions
    {
        /// <summary>
        /// Wraps the Dictionary [] operator to provide the key in exception message.
        /// </summary>
        public static TValue GetValue<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            try
            {
                return dictionary[key];
            }
            catch (KeyNotFoundException ex)
            {
                // The inner exception of the original is passed on, not the original itself, so
                // the original stack trace is lost.
                throw new WellKnownKeyNotFoundException(key, "key='" + key + "'. " + ex.Message, ex.InnerException);
            }
        }
    }
}
