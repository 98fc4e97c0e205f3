/*
 * Extension helpers for plug-in action nodes: they clone AOM objects, climb a node's owners to a
 * branch, build name/value change sets for the history log, and send change summaries to the
 * change tracker. GetChangeSet produces values and TrackChange records them against a node.
 */
using ChangeTracking;
using ChangeTracking.HistoryLogging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace PlugInActions.Extensions {
	public static class NodeBaseExtensions
	{
		/// <summary>
		/// The runtime check exists because the extension is declared on Object; anything that is
		/// not an AOM object throws before the cast.
		/// </summary>
		public static T Clone<T>(this Object obj) where T : ValroTro.Aom.AomObjectBase
		{
			if (!(obj is ValroTro.Aom.AomObjectBase))
				throw new InvalidOperationException("Only works on AOM objects");

			return (T)((ValroTro.Aom.AomObjectBase)obj).Clone();
		}

		public static UEM.NodeBase FindParentBranch(this UEM.NodeBase nodeBase)
		{
			// When the owner is not itself a node, the walk skips one level and continues from the
			// owner's owner. The recursive call returns a branch, so the loop ends after its first
			// pass.
			while (!(nodeBase is UEM.Branch))
			{
				if (nodeBase.Owner is UEM.NodeBase)
					nodeBase = FindParentBranch(nodeBase.Owner as UEM.NodeBase);
				else
					nodeBase = FindParentBranch(nodeBase.Owner.Owner as UEM.NodeBase);
			}
			return nodeBase;
		}

		public static ChangeSet GetChangeSet(this UEM.NodeBase currentFocusedNode)
		{
			string propertyValue = currentFocusedNode.Name;

			// Each matching check below replaces the node name; when several match, the last one
			// wins. Only element zero of each list is read.
			if (currentFocusedNode is UEM.Action && ((UEM.Action)currentFocusedNode).Identifier.Equals("UEM.Action.RunCondition"))
				propertyValue = ((UEM.Action)currentFocusedNode).RunConditionNodes.ArrayView[0].RunConditionNode.Name;

			if (currentFocusedNode is UEM.Action && ((UEM.Action)currentFocusedNode).Identifier.Equals("UEM.Action.RunNode"))
				propertyValue = ((UEM.Action)currentFocusedNode).RunNodes.ArrayView[0].RunNode.Name;

			// Dependency branches and branches with no run nodes keep their own name.
			if ((currentFocusedNode is UEM.Branch &&
				!(currentFocusedNode is UEM.DependencyBranch) &&
				((UEM.Branch)currentFocusedNode).RunNodes.Any()))
				propertyValue = ((UEM.Branch)currentFocusedNode).RunNodes.ArrayView[0].RunNode.Name;

			return new ChangeSet { Name = "Name", NewValue = propertyValue };
		}

		public static ChangeSet GetChangeSet(this UEM.NodeBase currentFocusedNode, string propertyName, string propertFriendlyName = null)
		{
			var propertyValue = currentFocusedNode.QueryAttribute(propertyName);

			// A missing attribute becomes an empty string, and the friendly name replaces the
			// attribute name whenever one is given.
			return new ChangeSet { Name = propertFriendlyName ?? propertyName, NewValue = propertyValue == null ? string.Empty : propertyValue.ToString() };
		}

		public static void TrackChange(this ValroTro.Aom.AomObjectBase currentFocusedNode, ChangeTracking.ChangeSummary change)
		{
			var sb = new StringBuilder();
			// Every detail line gets a trailing newline, so details "a" and "b" give "a\nb\n", and
			// an empty Detail gives an empty string.
			Array.ForEach(change.Detail.ToArray(), s => sb.AppendLine(s));
			ChangeTracking.ChangeTracking.TrackChange(currentFocusedNode, change.Overview, sb.ToString());
		}

		public static void TrackChange(this ValroTro.Aom.AomObjectBase currentFocusedNode, IEnumerable<ChangeTracking.ChangeSummary> statements)
		{
			foreach (var change in statements)
			{
				currentFocusedNode.TrackChange(change);
			}
		}
	}
}
