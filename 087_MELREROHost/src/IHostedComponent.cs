namespace MELRERO.Host
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Result of a start attempt. WaitingForResources asks the manager to retry later; the
    /// components name the same states Running/RunStart and Queued/Retry/RequeueStart.
    /// </summary>
    public enum ComponentState
    {
        Failed,
        Started,
        WaitingForResources,
        Running = Started,
        RunStart = Started,
        Queued = WaitingForResources,
        Retry = WaitingForResources,
        RequeueStart = WaitingForResources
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
