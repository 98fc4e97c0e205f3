/*
 * Asks the policy synchronization service over WCF either to queue a full policy sync now or to
 * schedule one after a delay. Each call opens a fresh PolicySynchronizationClient for the
 * configured endpoint name and URI and disposes it afterwards. Faults are neither caught nor
 * wrapped here, so WCF exceptions reach the caller unchanged.
 */
namespace MELRERO.Console.Client.Policy;

using System;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Services.Interfaces.Console;
using MELRERO.Services.Interfaces.Console.Policy;

public static class PolicySynchronization
{
    const string EndpointConfigurationName = "PolicySynchronizationService";

    public static async Task QueueFullPolicySynchronizeAsync(CancellationToken cancellationToken)
    {
        using var client = new PolicySynchronizationClient(EndpointConfigurationName, new EndpointAddress(STEnvironment.PolicySynchronizationUri));
        await client.QueueFullPolicySynchronizeAsync(cancellationToken).ConfigureAwait(false);
    }

    public static async Task ScheduleFullPolicySyncAsync(TimeSpan delay, CancellationToken cancellationToken)
    {
        // The delay is checked first, so a negative TimeSpan fails before any client is created.
        MELRERO.Core.Argument.Nonnegative(delay, nameof(delay));
        using var client = new PolicySynchronizationClient(EndpointConfigurationName, new EndpointAddress(STEnvironment.PolicySynchronizationUri));
        var request = new MELRERO.Services.Interfaces.Console.Policy.ScheduleFullPolicySynchronizeRequest { Delay = delay };
        await client.ScheduleFullPolicySynchronizeAsync(request, cancellationToken).ConfigureAwait(false);
    }
}

/// <summary>
/// Both operations pass the channel task and the token to ExecuteWithCancellationAsync. The queue
/// call sends no arguments, while the schedule call sends the delay in its request.
/// </summary>
sealed class PolicySynchronizationClient : ClientBase<MELRERO.Services.Interfaces.Console.Policy.IPolicySynchronization>
{
    internal PolicySynchronizationClient(string endpointConfigurationName, EndpointAddress remoteAddress)
        : base(endpointConfigurationName, remoteAddress)
    { }

    internal Task QueueFullPolicySynchronizeAsync(CancellationToken cancellationToken)
    {
        return this.ExecuteWithCancellationAsync(
            Channel.QueueFullPolicySynchronizeAsync(),
            cancellationToken
        );
    }

    internal Task ScheduleFullPolicySynchronizeAsync(ScheduleFullPolicySynchronizeRequest request, CancellationToken cancellationToken)
    {
        return this.ExecuteWithCancellationAsync(
            Channel.ScheduleFullPolicySynchronizeAsync(request),
            cancellationToken
        );
    }
}
