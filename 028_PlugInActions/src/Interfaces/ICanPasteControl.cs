using System;
using System.Xml.Linq;
using UEM;

namespace PlugInActions.Interfaces
{
    /// <summary>
    /// Used to check if an action can or cannot be pasted into the treeview
    /// </summary>
    public interface ICanPasteControl
    {
        /// <summary>
        /// Item1 tells whether the drop is allowed and Item2 carries the accompanying text.
        /// </summary>
        Tuple<bool, string> CanDropAction(XElement targetData, UEM.EventType targetEventType, string parentId);
        PasteRuleEvaluationResult CanPaste(XDocument clipBoardData);
        /// <summary>
        /// Action&lt;NodeBase&gt; is the generic System delegate; addAction is the callback that
        /// inserts the copy.
        /// </summary>
        void OverridePasteAdd(NodeBase selectedAction, NodeBase actionCopy, Action<NodeBase> addAction);
    }
}
