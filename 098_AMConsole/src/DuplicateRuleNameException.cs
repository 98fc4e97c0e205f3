/*
 * Exception type with the usual constructor set, including the protected serialization constructor
 * that lets a Serializable instance be rebuilt from SerializationInfo and a StreamingContext.
 */
using System;
using System.Runtime.Serialization;

namespace AMConsole
{
    [Serializable]
    public class DuplicateRuleNameException 
        : Exception
    {
        public DuplicateRuleNameException()
        {

        }

        public DuplicateRuleNameException(string message)
            : base(message)
        {

        }

        public DuplicateRuleNameException(string message, Exception inner)
            : base(message, inner)
        {

        }

        protected DuplicateRuleNameException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
