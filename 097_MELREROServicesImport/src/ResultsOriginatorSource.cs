/*
 * Builds the originator for results produced at this console. It gets or caches the identity for
 * the configured console id and local computer name, then turns its site into a URI.
 */
using MELRERO.Services.Import.Cache;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.BusinessObjects;
using MELRERO.Engines.ResultEntities;

namespace MELRERO.Services.Import
{
	internal static class ResultsOriginatorSource
	{
		internal static ResultsOriginator CreateLocalConsoleOriginator()
		{
			var identity = ConsoleIdentityCache.GetOrAdd(STEnvironment.ConsoleId, EnvironmentExtensions.GetComputerName());
			var site = SiteCreator.CreateFromLocalConsole(identity);

			return new ResultsOriginator { Uri = site.Uri.ToString() };
		}
	}
}
