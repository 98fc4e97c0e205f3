/*
 * Message subclass pairing a ServiceOperation with optional text. Both fields are readonly and set
 * only by the constructors, and the text stays null when the one-argument constructor is used.
 */
namespace MELRERO.Services.Interfaces.Console.Messaging
{
    using System;
    using MELRERO.Core.Messaging;

    public sealed class ConsoleServiceMessage : Message
    {
        private readonly string _message;
        private readonly ServiceOperation _operation;

        public ConsoleServiceMessage(ServiceOperation operation)
        {
            _operation = operation;
        }

        /// <summary>
        /// Chains to the first constructor, so the operation is stored before the text.
        /// </summary>
        public ConsoleServiceMessage(ServiceOperation operation, string message)
            : this(operation)
        {
            _message = message;
        }

        public string Message
        {
            get
            {
                return _message;
            }
        }

        public ServiceOperation Operation
        {
            get
            {
                return _operation;
            }
        }
    }
}
