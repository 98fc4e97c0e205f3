/*
 * Extends IPlugInAction with an expression builder: an Expressions collection, a ShowDialog
 * overload taking a default page and an expression builder page instead of a ParentConsole, and
 * methods to append, name and update actions.
 */
using System;
using System.Windows.Forms;
using PlugInActions.Interfaces;
using UEM;

namespace PlugInActions.Controllers
{
    public interface IExpressionBuilder : IPlugInAction
    {
        ActionBaseCollection Expressions { get; }

        void ActionAppend(ActionBaseCollection selectedAction, System.Action<UEM.Action> appendData);

        string GenerateActionName(UEM.Action action);

        DialogResult ShowDialog(IWin32Window owner, object parameter, IPlugInActionPage defaultPage, IPlugInActionPage expressionBuilderPage, bool readOnly);

        void UpdateAction(UEM.Action selectedAction);
    }
}
