/*
 * Binds the generic filter set to PowerShell result items keyed by run-result key; the constructor
 * only passes the items and the predicate to the base class.
 */
using System;
using System.Collections.Generic;
using MELRERO.UI.Controllers.CalmeRios;

namespace MELRERO.Protect.Forms.SummaryViews
	{
	internal sealed class PowerShellResultItemFilterSet : FilterSet<PowerShellRunResultKey, PowerShellResultItem>
		{
		internal PowerShellResultItemFilterSet(IReadOnlyCollection<PowerShellResultItem> allItems, Func<PowerShellResultItem, Boolean> itemFilter) : base(allItems, itemFilter)
			{
			}
		}
	}
