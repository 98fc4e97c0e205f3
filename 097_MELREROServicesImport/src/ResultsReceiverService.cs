/*
 * WCF endpoint that accepts a stream of results. It checks that a call context exists and that
 * rollup receiving is enabled for this console. It then hands the stream to the result sink and
 * signals that a new result is ready. A single instance serves all calls concurrently, and its
 * only state is the readonly signal.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.Threading.Tasks;
using MELRERO.Console.Client;
using MELRERO.Console.Client.Results;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Services.Configuration;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Services.Interfaces.Console.Results;

namespace MELRERO.Services.Import
{
	[ServiceBehavior(Namespace = "http://schemas.calvavex.com/Services/Results",
		InstanceContextMode = InstanceContextMode.Single,
		ConcurrencyMode = ConcurrencyMode.Multiple)]
	public sealed class ResultsReceiverService : IReceiver
	{
		private readonly ISignalResultAvailable _signalResultAvailable;

		public ResultsReceiverService() : this(new SignalDispatcher())
		{
		}
		private ResultsReceiverService(ISignalResultAvailable signalResultAvailable)
		{
			_signalResultAvailable = signalResultAvailable;
		}

		public async Task<ReceiveResultsResponse> ReceiveResultsAsync(Stream results)
		{
			try
			{
				Argument.NotNull(results, nameof(results));

				await ValidateConnectionAsync(OperationContext.Current).ConfigureAwait(true);
				await ResultSink.AddLocalAsync(results, System.Threading.CancellationToken.None).ConfigureAwait(true);

				// The signal fires only after the sink has accepted the stream, so a failed add
				// raises no signal.
				_signalResultAvailable.NewResultAvailable();

				return new ReceiveResultsResponse(true);
			}
			catch (Exception ex)
			{
				// Any failure, including the validation faults, is logged here and rethrown
				// unchanged to the caller.
				Trace.Out().Error(ex);

				throw;
			}
		}

		private static async Task<bool> IsRollupReceiveAllowedAsync()
		{
			EnvironmentSettings environmentSettings = await RepositoryFactory.Current.CreateInstance<IServiceConfigurationRepository>()
				.FindEnvironmentSettingsAsync(STEnvironment.ConsoleId, System.Threading.CancellationToken.None).ConfigureAwait(false);

			// Missing environment settings count as receiving being disabled.
			return environmentSettings != null && environmentSettings.DataRollupSettings.ReceiveEnabled;
		}

		private static async Task ValidateConnectionAsync(OperationContext context)
		{
			// OperationContext.Current is null when the call did not come through a service
			// operation, and such a call is refused as unauthorized.
			if (context == null)
			{
				throw new FaultException<string>("Access denied.", "Unauthorized", new FaultCode("Client"));
			}

			if (!(await IsRollupReceiveAllowedAsync().ConfigureAwait(false)))
			{
				throw new FaultException<string>("Rollup is not enabled.", "Unauthorized", new FaultCode("Client"));
			}
		}
	}
}
