using System;
using System.Windows.Forms;
using PlugInActions.Interfaces;

namespace PlugInActions.Controllers
{
    /// <summary>
    /// The IPlugInAction dialog overloads of an expression builder. An expression builder's
    /// dialog needs its expression page, which these overloads do not carry, so the console opens
    /// it through IExpressionBuilder.ShowDialog instead; these refuse.
    /// </summary>
    public abstract partial class ExpressionBuilder
    {
        /// <summary>
        /// The description of the If/Else group the edited action sits in. A group is named
        /// "{group name} - {description}", so the description is the text after the first " - ";
        /// an action outside a group, or a group without a description, gives an empty string.
        /// </summary>
        protected string GetIfElseGroupDescription()
        {
            var action = _Parameter as UEM.Action;
            if (action == null || action.Owner == null)
            {
                return string.Empty;
            }

            var group = action.Owner.Owner as UEM.IfElseGroup;
            if (group == null || string.IsNullOrEmpty(group.Name))
            {
                return string.Empty;
            }

            int separator = group.Name.IndexOf(" - ", StringComparison.Ordinal);
            return separator < 0 ? string.Empty : group.Name.Substring(separator + 3);
        }

        public DialogResult ShowDialog(IWin32Window owner, object parameters, ParentConsole parentConsole, IPlugInActionPage defaultPage, bool readOnly)
        {
            return ShowDialog(owner, parameters, parentConsole, defaultPage, null, null, readOnly, true);
        }

        public DialogResult ShowDialog(IWin32Window owner, object parameters, ParentConsole parentConsole, IPlugInActionPage defaultPage, IPlugInActionPage runAsPage, IPlugInActionPage overridePage, bool readOnly)
        {
            return ShowDialog(owner, parameters, parentConsole, defaultPage, runAsPage, overridePage, readOnly, true);
        }

        public DialogResult ShowDialog(IWin32Window owner, object parameters, ParentConsole parentConsole, IPlugInActionPage defaultPage, IPlugInActionPage runAsPage, IPlugInActionPage overridePage, bool readOnly, bool conditionRegExSupport)
        {
            throw new NotSupportedException(
                "An expression builder is shown with its expression page: use IExpressionBuilder.ShowDialog.");
        }
    }
}
