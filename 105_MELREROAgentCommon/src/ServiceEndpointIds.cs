using System;

namespace MELRERO.Agent.Common
{
    /// <summary>
    /// The ids under which the cloud's console registration answer lists its service endpoints
    /// (each service and the token service, STS, that issues tokens for it).
    /// </summary>
    public static class ServiceEndpointIds
    {
        public static readonly Guid AgentResults = new Guid("6a1b7f3e-2c44-4d0b-9a51-0c1e5d8f2a01");
        public static readonly Guid AgentResultsSts = new Guid("6a1b7f3e-2c44-4d0b-9a51-0c1e5d8f2a02");
        public static readonly Guid AgentSupport = new Guid("6a1b7f3e-2c44-4d0b-9a51-0c1e5d8f2a03");
        public static readonly Guid AgentSupportSts = new Guid("6a1b7f3e-2c44-4d0b-9a51-0c1e5d8f2a04");
        public static readonly Guid ConsoleCloudSynchronization = new Guid("6a1b7f3e-2c44-4d0b-9a51-0c1e5d8f2a05");
        public static readonly Guid ConsoleCloudSynchronizationSts = new Guid("6a1b7f3e-2c44-4d0b-9a51-0c1e5d8f2a06");
    }
}
