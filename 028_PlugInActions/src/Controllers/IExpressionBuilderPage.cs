/*
 * Combines a tabbed plug-in page (IPlugInActionPage) with OK-button validation (IValidPage),
 * aliased here as UserControlPagePlugInAction and ValidatePagePlugInAction. It adds expression
 * editing on top: setting and adding expressions, reporting Dirty state and log statements,
 * building the view, and expanding or collapsing it.
 */
using System.Collections.Generic;
using UEM;
using ValidatePagePlugInAction = PlugInActions.Interfaces.IValidPage ;
using UserControlPagePlugInAction = PlugInActions.Interfaces.IPlugInActionPage;

namespace PlugInActions.Controllers
{

    public interface IExpressionBuilderPage : UserControlPagePlugInAction, ValidatePagePlugInAction
    {
        object ConditionConfiguration { get; }
        bool DescriptionValid { set;}
        PlugInActions.Interfaces.IDescriptionPanel DescriptionView { get; set; }
        bool Dirty { get; }
        ActionBaseCollection Expressions { set; }

        IEnumerable<string> LogStatements { get; }

        bool AddExpressions(ActionBaseCollection collection);
        void CollapseAll();
        void CreateView(bool enableAllConditionMenuItems, bool hideReusableConditions, string createdBy);
        void ExpandAll();
    }
}
