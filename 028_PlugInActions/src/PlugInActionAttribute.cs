/*
 * Describes a plug-in action on a class: its id, action type flags, menu order, display options,
 * whether Run As is shown, and its origin. Each shorter constructor fills in one default and
 * forwards to a longer one, ending in the six-argument constructor, which alone sets the read-only
 * properties. AllowMultiple lets one class carry several of these attributes.
 */
using System;
using UEM.Helpers;

namespace PlugInActions
{
	/// <summary>
	/// Stores the attribute for the plugin entry
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class PlugInActionAttribute : Attribute
	{
		/// <summary>
		/// Traced down the chain, this gives menu order 0, supportsOverride false and
		/// showExpandVarTip true, which become display options (false, true), with showRunAs true
		/// and origin EnvironmentManager.
		/// </summary>
		public PlugInActionAttribute(string actionId, ActionTypeFlags actionType)
			: this(actionId, actionType, 0)
		{ }

		public PlugInActionAttribute(string actionId, ActionTypeFlags actionType, int menuOrder)
			: this(actionId, actionType, menuOrder, false)
		{ }

		/// <summary>
		/// Skips the menu order, which becomes 0.
		/// </summary>
		public PlugInActionAttribute(string actionId, ActionTypeFlags actionType, bool supportsOverride)
			: this(actionId, actionType, 0, supportsOverride)
		{ }

		public PlugInActionAttribute(string actionId, ActionTypeFlags actionType, int menuOrder, bool supportsOverride)
			: this(actionId, actionType, menuOrder, supportsOverride, true)
		{ }

		/// <summary>
		/// Wraps the two flags in display options that use the default dialog size, and shows Run
		/// As.
		/// </summary>
		public PlugInActionAttribute(string actionId, ActionTypeFlags actionType, int menuOrder, bool supportsOverride, bool showExpandVarTip)
			: this(actionId, actionType, menuOrder, new PlugInActionDisplayOptions(supportsOverride, showExpandVarTip), true, PlugInOriginType.EnvironmentManager)
		{ }

		public PlugInActionAttribute(string actionId, ActionTypeFlags actionType, int menuOrder, bool supportsOverride, bool showExpandVarTip, bool showRunAs)
			: this(actionId, actionType, menuOrder, new PlugInActionDisplayOptions(supportsOverride, showExpandVarTip), showRunAs, PlugInOriginType.EnvironmentManager)
		{ }

		public PlugInActionAttribute(string actionId, ActionTypeFlags actionType, int menuOrder, bool supportsOverride, bool showExpandVarTip, bool showRunAs, PlugInOriginType plugInOrigin)
			: this(actionId, actionType, menuOrder, new PlugInActionDisplayOptions(supportsOverride, showExpandVarTip), showRunAs, plugInOrigin)
		{ }

		/// <summary>
		/// Every other constructor ends here, so a caller needing a custom dialog size passes its
		/// own options object.
		/// </summary>
		public PlugInActionAttribute(string actionId, ActionTypeFlags actionType, int menuOrder, PlugInActionDisplayOptions options, bool showRunAs, PlugInOriginType plugInOrigin)
		{
			ActionType = actionType;
			ActionId = actionId;
			MenuOrder = menuOrder;
			DisplayOptions = options;
			ShowRunAs = showRunAs;
			PlugInOrigin = plugInOrigin;
		}

		public string ActionId { get; private set; }
		public ActionTypeFlags ActionType { get; private set; }
		public PlugInActionDisplayOptions DisplayOptions { get; private set; }
		public int MenuOrder { get; private set; }
		public PlugInOriginType PlugInOrigin { get; private set; }
		public bool ShowRunAs { get; private set; }
	}
}
