using System;
using System.ServiceModel;
using MELRERO.Core;

namespace MELRERO.Engines.Workflow.Power
{
    /// <summary>
    /// A set of extension methods for the <see cref="ICommunicationObject"/> interface.
    /// </summary>
    /// <seealso cref="http://msdn.microsoft.com/en-us/library/ms788256.aspx#Y696"/>
    internal static class WcfExtensions
    {
        /// <summary>
        /// Determines if the closure i successful or not to determine if the underlying state can be disposed.
        /// This method also attempts to Dispose the underlying communication client.
        /// </summary>
        /// <param name="client">Client that is being closed down.</param>
        internal static void CloseAndDispose(this ICommunicationObject client)
        {
            // Called with null-conditional by the status client, so a null client here is a caller
            // error.
            Argument.NotNull(client, nameof(client));
            try
            {
                // Close can throw when the channel is faulted, which is why Abort is the fallback.
                client.Close();
            }
            catch (CommunicationException)
            {
                client.Abort();
            }
            catch (TimeoutException)
            {
                client.Abort();
            }
            catch (Exception)
            {
                // Unexpected exceptions still abort the channel before being rethrown, so it is
                // never left open.
                client.Abort();
                throw;
            }
            finally
            {
                (client as IDisposable)?.Dispose();
            }
        }
    }
}
