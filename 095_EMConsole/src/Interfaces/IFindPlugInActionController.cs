/*
 * Declares lookups of plug-in actions by identifier or by group, and a group-presence check.
 */
using System.Collections.Generic;
using PlugInActions.Interfaces;

namespace EMConsole.Interfaces
{
	public interface IFindPlugInActionController
	{
		IBasePlugInAction FindPlugIn(string actionId);

		List<IBasePlugInAction> FindPlugIns(object actionGroup);

		bool IsPlugInActionGroupPresent(UEM.Helpers.ActionTypeFlags actionGroup);
	}
}
