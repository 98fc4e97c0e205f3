/*
 * Converts an agent result header into a results originator whose URI names an "Agent" site built
 * from the agent's machine name and id.
 */
using MELRERO.Agent.Common;
using MELRERO.Engines;
using MELRERO.Engines.ResultEntities;

namespace MELRERO.Services.Import
{
	internal static class AgentResultHeaderExtensions
	{
		internal static ResultsOriginator ToOriginatorSite(this AgentResultHeader resultHeader)
		{
			var site = new Site(resultHeader.AgentMachineName, "Agent", resultHeader.AgentId.ToString());

			return new ResultsOriginator { Uri = site.Uri.ToString() };
		}
	}
}
