/*
 * Holds the outcome of a console registration: the company id and six service endpoint URIs, fixed
 * at construction and exposed through read-only properties.
 */
using System;

namespace MELRERO.Cloud.Client
{
	public sealed class ConsoleRegistration
	{
		private readonly Uri _agentResultsStsUri;

		private readonly Uri _agentResultsUri;

		private readonly Uri _agentSupportStsUri;

		private readonly Uri _agentSupportUri;

		/// <summary>
		/// Taken from the registration result's CompanyId.
		/// </summary>
		private readonly Guid _companyId;

		private readonly Uri _consoleCloudSynchronizationStsUri;

		private readonly Uri _consoleCloudSynchronizationUri;

		public Uri AgentResultsStsUri
		{
			get
			{
				return _agentResultsStsUri;
			}
		}

		public Uri AgentResultsUri
		{
			get
			{
				return _agentResultsUri;
			}
		}

		public Uri AgentSupportStsUri
		{
			get
			{
				return _agentSupportStsUri;
			}
		}

		public Uri AgentSupportUri
		{
			get
			{
				return _agentSupportUri;
			}
		}

		public Guid CompanyId
		{
			get
			{
				return _companyId;
			}
		}

		public Uri ConsoleCloudSynchronizationStsUri
		{
			get
			{
				return _consoleCloudSynchronizationStsUri;
			}
		}

		public Uri ConsoleCloudSynchronizationUri
		{
			get
			{
				return _consoleCloudSynchronizationUri;
			}
		}

		/// <summary>
		/// Internal, so only this assembly builds it. CloudEnrollment.RegisterConsoleAsync passes
		/// each URI as found in the service's endpoint list, and none is checked for null here.
		/// </summary>
		internal ConsoleRegistration(Guid companyId, Uri agentResultsStsUri, Uri agentResultsUri, Uri agentSupportStsUri, Uri agentSupportUri, Uri consoleCloudSynchronizationStsUri, Uri consoleCloudSynchronizationUri)
		{
			_companyId = companyId;
			_agentResultsStsUri = agentResultsStsUri;
			_agentResultsUri = agentResultsUri;
			_agentSupportStsUri = agentSupportStsUri;
			_agentSupportUri = agentSupportUri;
			_consoleCloudSynchronizationStsUri = consoleCloudSynchronizationStsUri;
			_consoleCloudSynchronizationUri = consoleCloudSynchronizationUri;
		}
	}
}
