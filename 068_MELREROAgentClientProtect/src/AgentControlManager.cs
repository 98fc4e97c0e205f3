/*
 * Queues, cancels and queries tasks and status on a remote agent while authenticating as the
 * console. The constructor fixes one HTTPS token service address, built from this machine's fully
 * qualified DNS name, the console services port and the token service path. Every public method
 * then creates fresh console credentials and a new AgentTasks or AgentStatus client for that
 * single call and returns its task. No connection or credential is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Security;
using MELRERO.CA;
using MELRERO.Core;
using MELRERO.Engines;

namespace MELRERO.Agent.Client.Protect
{
	public sealed class AgentControlManager
	{
		private readonly Uri _stsAddress;

		/// <summary>
		/// The address is computed once and reused by every call on this instance.
		/// </summary>
		public AgentControlManager()
		{
			_stsAddress = new UriBuilder(Uri.UriSchemeHttps, EnvironmentExtensions.GetComputerName(ComputerNameFormat.DnsFullyQualified), STEnvironment.ConsoleServicesPort, STEnvironment.SecureTokenServicePath).Uri;
		}

		public Task CancelTaskAsync(AgentEndpoint endpoint, Guid taskId, CancellationToken cancellationToken)
		{
			ConsoleCredential credential = CreateConsoleCredentials();
			return new AgentTasks(_stsAddress, credential.UserName, credential.Password).CancelTaskAsync(endpoint, taskId, cancellationToken);
		}

		public Task<AgentStateTmp> FindAgentStatusAsync(AgentEndpoint endpoint, CancellationToken cancellationToken)
		{
			ConsoleCredential credential = CreateConsoleCredentials();
			return new AgentStatus(_stsAddress, credential.UserName, credential.Password).FindAgentStatusAsync(endpoint, cancellationToken);
		}

		public Task<PackageState> FindPackageStatusAsync(AgentEndpoint endpoint, string packageId, CancellationToken cancellationToken)
		{
			ConsoleCredential credential = CreateConsoleCredentials();
			return new AgentStatus(_stsAddress, credential.UserName, credential.Password).FindPackageStatusAsync(endpoint, packageId, cancellationToken);
		}

		public Task<AgentTaskState> FindTaskStatusAsync(AgentEndpoint endpoint, Guid taskId, CancellationToken cancellationToken)
		{
			ConsoleCredential credential = CreateConsoleCredentials();
			return new AgentTasks(_stsAddress, credential.UserName, credential.Password).FindTaskStatusAsync(endpoint, taskId, cancellationToken);
		}

		public Task<IReadOnlyList<AgentTaskIdentifier>> FindTaskStatusesAsync(AgentEndpoint endpoint, CancellationToken cancellationToken)
		{
			ConsoleCredential credential = CreateConsoleCredentials();
			return new AgentTasks(_stsAddress, credential.UserName, credential.Password).FindTaskStatusesAsync(endpoint, cancellationToken);
		}

		public Task<IReadOnlyList<AgentTaskIdentifier>> FindTaskStatusesAsync(AgentEndpoint endpoint, Guid engineId, Guid operationId, CancellationToken cancellationToken)
		{
			ConsoleCredential credential = CreateConsoleCredentials();
			return new AgentTasks(_stsAddress, credential.UserName, credential.Password).FindTaskStatusesAsync(endpoint, engineId, operationId, cancellationToken);
		}

		public Task<AgentTaskIdentifier> QueueTaskAsync(AgentEndpoint endpoint, AgentTask agentTask, CancellationToken cancellationToken)
		{
			ConsoleCredential credential = CreateConsoleCredentials();
			return new AgentTasks(_stsAddress, credential.UserName, credential.Password).QueueTaskAsync(endpoint, agentTask, cancellationToken);
		}

		/// <summary>
		/// Builds a console identity for one call: a site named localhost/Console that carries the
		/// console id and a createTime claim. That claim holds the current UTC time in the
		/// invariant round-trip ("O") format, so each credential records when it was made. The
		/// console certificate is looked up on every call and disposed when this method returns;
		/// only the credential created from it leaves the method.
		/// </summary>
		private static ConsoleCredential CreateConsoleCredentials()
		{
			IDictionary<string, string> claims = new Dictionary<string, string> { { "createTime", DateTime.UtcNow.ToString("O", DateTimeFormatInfo.InvariantInfo) } };
			Site agentSite = new Site("localhost", "Console", STEnvironment.ConsoleId.ToString(), claims);
			using X509Certificate2 consoleCert = ConsoleCertificateManager.FindConsoleCertificate();
			return ConsoleCredential.Create(agentSite.Uri.ToString(), consoleCert);
		}
	}
}
