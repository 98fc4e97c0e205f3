/*
 * Lets a caller await a WCF client call while honouring a CancellationToken. Both overloads
 * register the client's Abort on the token for the length of the await. If the aborted call fails
 * with a CommunicationException while the token is cancelled, they turn that failure into an
 * OperationCanceledException. The generic overload also passes the call's result through.
 */
namespace MELRERO.Services.Interfaces.Console
{
    using System;
    using System.ServiceModel;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Core;

    public static class ClientBaseExtensions
    {
        public static async Task ExecuteWithCancellationAsync<TChannel>(this ClientBase<TChannel> clientBase, Task task, CancellationToken cancellationToken) where TChannel : class
        {
            Argument.NotNull(clientBase, "clientBase");
            Argument.NotNull(task, "task");
            try
            {
                // The registration is disposed when the await ends, so a later cancellation cannot
                // abort a client that is reused for other calls. If the token is already
                // cancelled, Register runs Abort at once.
                using (cancellationToken.Register(clientBase.Abort))
                {
                    await task.ConfigureAwait(false);
                }
            }
            catch (CommunicationException)
            {
                // A failure is treated as cancellation only when the token was cancelled. Any
                // other communication error is rethrown unchanged, with its stack trace.
                if (cancellationToken.IsCancellationRequested)
                {
                    throw new OperationCanceledException(cancellationToken);
                }
                throw;
            }
        }

        public static async Task<TResult> ExecuteWithCancellationAsync<TChannel, TResult>(this ClientBase<TChannel> clientBase, Task<TResult> task, CancellationToken cancellationToken) where TChannel : class
        {
            Argument.NotNull(clientBase, "clientBase");
            Argument.NotNull(task, "task");
            try
            {
                TResult ret;
                using (cancellationToken.Register(clientBase.Abort))
                {
                    ret = await task.ConfigureAwait(false);
                }
                return ret;
            }
            catch (CommunicationException)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    throw new OperationCanceledException(cancellationToken);
                }
                throw;
            }
        }
    }
}
