/*
 * Defines two message-only exceptions: one for discovery that failed or is unfinished, one for
 * workflow generation and save failures.
 */
using System;

namespace AM.EcaWorkflowGenerator.Exceptions
{
    [Serializable()]
    public class WorkflowGenerationException : Exception
    {
        public WorkflowGenerationException(string message)
            : base(message)
        { }
    }

    [Serializable()]
    public class SideBySideSchemaDiscoveryException : Exception
    {
        public SideBySideSchemaDiscoveryException(string message)
            : base(message)
        { }
    }
}
