/*
 * Carries an exception inside a Message; the constructor rejects null through Argument.NotNull, so
 * the Exception property is set once and never replaced.
 */
using System;
using MELRERO.Core;
using MELRERO.Core.Messaging;

namespace MELRERO.BusinessObjects
{
    public sealed class DelegatedExceptionMessage : Message
    {
        readonly Exception _exception;

        public DelegatedExceptionMessage(Exception exception)
        {
            Argument.NotNull(exception, "exception");
            _exception = exception;
        }

        public Exception Exception
        {
            get { return _exception; }
        }
    }
}
