/*
 * Resolves event subscriptions for a deployment or a scan, either across a set of event ids or for
 * one event limited to given recipient ids, and may yield null. It also expands recipient ids into
 * MailAddress values.
 */
using System.Collections.Generic;
using System.Net.Mail;
using System.Threading;
using System.Threading.Tasks;

#nullable enable

namespace MELRERO.Data.Services.Events
{
	public interface IEventSubscriptionRepository : IRepository
	{
		Task<IReadOnlyList<MailAddress>> ExpandRecipientsAsync(IEnumerable<int> recipientIds, CancellationToken cancellationToken);

		Task<LegacyEventSubscriptionModel?> FindForDeploymentAsync(int deploymentId, IEnumerable<int> eventIds, CancellationToken cancellationToken);

		Task<LegacyEventSubscriptionModel?> FindForDeploymentAsync(int deploymentId, int eventId, IEnumerable<int> recipientIds, CancellationToken cancellationToken);

		Task<LegacyEventSubscriptionModel?> FindForScanAsync(int scanId, IEnumerable<int> eventIds, CancellationToken cancellationToken);

		Task<LegacyEventSubscriptionModel?> FindForScanAsync(int scanId, int eventId, IEnumerable<int> recipientIds, CancellationToken cancellationToken);
	}
}
