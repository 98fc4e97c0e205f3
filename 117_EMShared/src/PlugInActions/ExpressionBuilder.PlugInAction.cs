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
