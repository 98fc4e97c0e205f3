namespace MELRERO.Host
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Result of a start attempt. WaitingForResources asks the manager to retry later.
    /// </summary>
    public enum ComponentState
    {
        Failed,
        Started,
        WaitingForResources
    }

    public interface IHostedComponent : IDisposable
    {
        Task<ComponentState> StartAsync(IHost host, CancellationToken cancellationToken);

        /// <summary>
        /// The timeout is what remains of the host's shutdown limit and may be zero.
        /// </summary>
        Task ShutdownAsync(TimeSpan timeout);
    }
}
