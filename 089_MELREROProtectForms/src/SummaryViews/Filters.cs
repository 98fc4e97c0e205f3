/*
 * Declares two sealed filter sets, one over machines and one over event history log items, each
 * fixing FilterSet's type arguments and passing its item collection and predicate to the base
 * constructor unchanged.
 */
using MELRERO.UI.Controllers.Logging;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Patches;
using System;
using System.Collections.Generic;

namespace MELRERO.Protect.Forms.SummaryViews
{
	#region MachineFilterSet

	internal sealed class MachineFilterSet : FilterSet<Tuple<int, string>, Machine>
	{
		internal MachineFilterSet(IReadOnlyCollection<Machine> allItems, Func<Machine, bool> itemFilter) :
			base(allItems, itemFilter)
		{
		}
	}

	#endregion

	#region EventHistoryLogItemFilterSet

	/// <summary>
	/// Uses a plain int as the first type argument, where the machine set uses an int and string
	/// pair.
	/// </summary>
	internal sealed class EventHistoryLogItemFilterSet : FilterSet<int, EventHistoryLogItem>
	{
		internal EventHistoryLogItemFilterSet(IReadOnlyCollection<EventHistoryLogItem> allItems, Func<EventHistoryLogItem, bool> itemFilter) :
			base(allItems, itemFilter)
		{
		}
	}

	#endregion
}
