/*
 * Closes a WCF communication object, aborting it if Close fails. Communication and timeout
 * failures are swallowed, and other exceptions are rethrown after Abort. The object is always
 * disposed.
 */
using System;
using System.ServiceModel;

using MELRERO.Core;

namespace MELRERO.Services.Engines
{
	internal static class WcfExtensions
	{
		internal static void CloseAndDispose(this ICommunicationObject client)
		{
			Argument.NotNull(client, nameof(client));

			try
			{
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
				client.Abort();

				throw;
			}
			finally
			{
				if (client is IDisposable disposable)
				{
					disposable.Dispose();
				}
			}
		}
	}
}
