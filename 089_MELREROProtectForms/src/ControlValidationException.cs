using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

namespace MELRERO.Protect.Forms
{
    /// <summary>
    /// This exception is raised when the console validates a control collection and
    /// encounters invalid data in one or more controls, providing a reference to the offending
    /// control.
    /// </summary>
    [Serializable]
    public sealed class ControlValidationException : Exception
    {
        /// <summary>
        /// The control is not serialized, so Item is null on a deserialized copy.
        /// </summary>
        [NonSerialized]
        private readonly Control _item;

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlValidationException"/> class.
        /// </summary>
        public ControlValidationException(Control item)
        {
            // The item may be null; no check is made here.
            _item = item;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlValidationException"/> class.
        /// </summary>
        /// <param name="message">
        /// The message that describes the error.
        /// </param>
        /// <param name="item">
        /// Control that raised the exception.
        /// </param>
        public ControlValidationException(string message, Control item)
            : base(message)
        {
            _item = item;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlValidationException"/> class with serialized data.
        /// </summary>
        /// <param name="info">
        /// The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data about the exception being thrown.
        /// </param>
        /// <param name="context">
        /// The <see cref="T:System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination.
        /// </param>
        /// <exception cref="T:System.ArgumentNullException">
        /// <paramref name="info"/> is null.
        /// </exception>
        /// <exception cref="T:System.Runtime.Serialization.SerializationException">
        /// The class name is null or <see cref="P:System.Exception.HResult"/> is zero (0).
        /// </exception>
        private ControlValidationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Gets a reference to the control that triggered the validation exception.
        /// </summary>
        public Control Item
        {
            get
            {
                // Returns null after deserialization, since the field is not kept.
                return _item;
            }
        }
    }
}
