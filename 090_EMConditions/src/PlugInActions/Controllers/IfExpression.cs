using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using ValroTro.Aom;
using CommonDialogs;
using EMConditions.IfCondition;
using EMConditions.IfCondition.Controllers;
using GroupPolicy.Helper;
using PlugInActions;
using PlugInActions.Interfaces;
using UIFramework.Help;
using UEM;
using UEM.Helpers;

namespace PlugInActions.Controllers
{
    using EventType = UEM.EventType;

    [HelpLink("\\EMClassic\\Condition\\IfExpression")]
    [PlugInActionAttribute("UEM.Condition.IfExpression", ActionTypeFlags.IfExpression, 1, false, false)]
    public class IfExpression : ExpressionBuilder,
        IPlacementControl, IActionPermissionControl, ICanPasteControl, IEditControl
    {
        #region Data Members
        private GroupDescriptionDataController _GroupDescriptionDataController;
        #endregion

        #region IActionPermissionControl
        /// <summary>
        ///  Indicates if this action is valid on the current event type 
        /// </summary>
        /// <param name="targetEventType"></param>
        /// <returns></returns>
        public bool IsActionAllowed(EventType targetEventType)
        {
            // No target element or parent id is needed for the event-type check, so only the
            // Reusable Condition rule decides.
            return CanDropAction(null, targetEventType, string.Empty).Item1;
        }

        public bool IsActionAllowed(XElement targetAction)
        {
            // An If expression may not sit directly inside another IfElseGroup; every other
            // target, and null, is allowed.
            if (targetAction != null && targetAction.Name.LocalName.Equals("IfElseGroup"))
                return false;
            return true;
        }
        
        /// <summary>
        /// Indicates if action is allowed within the then or else group of a ifelse group
        /// of if/if otherwise
        /// </summary>
        /// <param name="actionType"></param>
        /// <returns></returns>
        public bool IsActionGroupAllowed(ActionTypeFlags actionType)
        {
            return true;
        }
        #endregion

        #region IPlacementControl
        /// <summary>
        /// Denies/Allows other actions to be dropped within this actions tree
        /// </summary>
        public bool CanContainActions { get { return true; } }

        /// <summary>
        /// Indicates if this action can be dropped on a target action
        /// </summary>
        /// <param name="targetData"></param>
        /// <param name="targetEventType"></param>
        public Tuple<bool, string> CanDropAction(XElement targetData, EventType targetEventType, string parentId)
        {
            // The second item is the literal text "String.Empty", not an empty string, whenever
            // the drop is allowed.
            return targetEventType == EventType.ReusableConditions 
                ? Tuple.Create(false, "Not valid on Reusable Conditions") 
                : Tuple.Create(true, "String.Empty");
        }
        #endregion

        #region ICanPasteControl
        /// <summary>
        /// Can the action be pasted to the current selected action
        /// </summary>
        /// <param name="clipBoardData"></param>
        /// <returns></returns>
        public PasteRuleEvaluationResult CanPaste(XDocument clipBoardData)
        {
            return new PasteRuleEvaluationResult(true, "", false, null, DragDropEffects.None);
        }

        public void OverridePasteAdd(NodeBase selectedAction, NodeBase actionCopy, Action<NodeBase> addAction)
        {
            // Only an ElseIf pasted onto an If takes the group path; everything else goes through
            // the caller's add.
            if (actionCopy is UEM.ElseIfExpression && selectedAction is UEM.IfExpression)
            {
                //Add within IfElse Group, in front of the last action (Else)
                ((ActionBaseCollection)selectedAction.Owner).InsertAfter(actionCopy, ((ActionBaseCollection)selectedAction.Owner).Count - 2);
            }
            else
                addAction(actionCopy);
        }
        #endregion

        #region IEditControl
        /// <summary>
        /// Clipboard Cut not supported
        /// </summary>
        public bool CanCut { get { return false; } }

        /// <summary>
        /// Clipboard Copy not supported
        /// </summary>
        public bool CanCopy { get { return false; } }

        /// <summary>
        /// Copy to Reusable Condition not supported
        /// </summary>
        public bool CanCopyToReusableCondition { get { return false; } }

        /// <summary>
        /// Deleting not supported via edit controller
        /// </summary>
        public bool CanDelete { get { return false; } }

        /// <summary>
        /// Change Enabled  state not supported via edit control
        /// </summary>
        public bool CanChangeEnabledState { get { return false; } }

        /// <summary>
        /// Change StopOnFail Indicator not Supported via edit control
        /// </summary>
        public bool CanChangeStopIfFailsState { get { return false; } }

        /// <summary>
        /// Move Action Left not supported via edit control
        /// </summary>
        /// <param name="selectedAction"></param>
        /// <returns></returns>
        public bool CanMoveLeft(UEM.Action selectedAction)
        {
            return false;
        }

        /// <summary>
        ///  Move Action Right not supported via edit control
        /// </summary>
        /// <param name="selectedAction"></param>
        /// <returns></returns>
        public bool CanMoveRight(UEM.Action selectedAction)
        {
            return false;
        }

        /// <summary>
        /// Move Action Up not supported via edit control
        /// </summary>
        /// <param name="selectedAction"></param>
        /// <returns></returns>
        public bool CanMoveUp(UEM.Action selectedAction)
        {
            return false;
        }

        /// <summary>
        /// Move Down not supported via edit control
        /// </summary>
        /// <param name="selectedAction"></param>
        /// <returns></returns>
        public bool CanMoveDown(UEM.Action selectedAction)
        {
            return false;
        }

        #endregion

        #region Expression Builder Implementation
        /// <summary>
        /// IF Expression Caption
        /// </summary>
        public override string ActionCaption
        {
            get { return Resource.IfExpressionCaption; }
        }

        /// <summary>
        /// IF Expression Description
        /// </summary>
        public override string ActionDescription
        {
            get { return Resource.IfExpressionDescription; }
        }

        /// <summary>
        /// IF Expression Action Image
        /// </summary>
        public override Image ActionImage
        {
            get { return Resource.IF_Condition_16_n_p; }
        }

        /// <summary>
        /// IF Expression Inactive Action Image
        /// </summary>
        public override Image DisabledActionImage
        {
            get { return Resource.IF_Condition_16_n_p_inactive; }
        }

        /// <summary>
        /// return a collection of IFExpression Expressions or a emty collection if the action is of the wrong type
        /// </summary>
        public override ActionBaseCollection Expressions
        {
            get
            {
                // Any parameter that is not an If expression gets a new empty collection, so edits
                // to it are not kept.
                if (_Parameter is UEM.IfExpression)
                    return ((UEM.IfExpression)_Parameter).Expressions;
                return ActionBaseCollection.ManufactureInstance();
            }
        }

        /// <summary>
        /// Actions Append
        /// </summary>
        /// <param name="selectedAction"></param>
        /// <param name="appendData"></param>
        public override void ActionAppend(ActionBaseCollection selectedAction, Action<UEM.Action> appendData)
        {
            // A null target collection is ignored without building a group.
            if (selectedAction != null)
                this.AddIfElseGroup(selectedAction, appendData);
        }

        /// <summary>
        /// Generates a name when action is selected from tree view
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public override string GenerateActionName(UEM.Action action)
        {
            //Used to generate a appropriate caption on the action 
            return string.Format("{0} {1}", action.Name, action.Description.Text);
        }

        /// <summary>
        /// Updates the data model with values from the control
        /// </summary>
        /// <param name="selectedAction"></param>
        public override void UpdateAction(UEM.Action selectedAction)
        {
            //Extracts data from controller

            if (selectedAction is UEM.IfExpression)
            {
                UEM.IfExpression ifAction = (UEM.IfExpression)selectedAction;

                // Clearing before adding replaces the expression list instead of appending the
                // page's expressions to the old ones.
                ifAction.Expressions.Clear();
                _ExpressionBuilderPage.AddExpressions(ifAction.Expressions);

                // Owner.Owner is the group when the If sits in a group's action list; otherwise
                // the name is left alone.
                UEM.IfElseGroup ifElseGroup;
                //If within IfElseGroup
                if ((ifElseGroup = ifAction.Owner.Owner as UEM.IfElseGroup) != null)
                    ifElseGroup.Name = this.BuildIfGroupName();

            }
        }

        /// <summary>
        /// IFExpression DescriptionView
        /// </summary>
        /// <param name="generalPage"></param>
        /// <param name="expressionBuilderPage"></param>
        /// <returns></returns>
        protected override IDescriptionPanel DescriptionView(IGeneralPageDataBinding generalPage, IExpressionBuilderPage expressionBuilderPage)
        {
            // The group description controller is created here; BuildIfGroupName reads it, so this
            // view must be built before a group is named or updated.
            this._GroupDescriptionDataController = new GroupDescriptionDataController(this.GetIfElseGroupDescription());
            return new IfDescriptionController(generalPage, expressionBuilderPage, this._GroupDescriptionDataController);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Adds a new IfElse group with default actions in order to correctly 
        /// create an if expression
        /// </summary>
        /// <param name="parentAction"></param>
        /// <param name="appendData"></param>
        private void AddIfElseGroup(ActionBaseCollection parentAction, Action<UEM.Action> appendData)
        {
            // New group, If and Else take the enabled state of the node that owns the target
            // collection, so they match their parent.
            bool enabled = ((NodeBase)parentAction.Owner).Enabled;
            // The If is built first so its LinkID exists before the Else is tied to it.
            UEM.IfExpression ifExp = this.GenerateIfExpressionCondition(enabled);

            //Add an If Expressions to the selected action expression also.
            if ((this._ExpressionBuilderPage.AddExpressions(ifExp.Expressions)))
            {
                UEM.IfElseGroup elseGroup = this.GenerateIfElseGroupCondition(enabled);
                UEM.Else elseAction = this.GenerateElseCondition(enabled, ifExp.LinkID);

                // The If must come before the Else; pasting an ElseIf relies on the Else being the
                // last action in the group.
                elseGroup.Actions.Add(ifExp);
                elseGroup.Actions.Add(elseAction);

                // The group is added to the tree before the caller is handed the If inside it.
                parentAction.Add(elseGroup);

                appendData(ifExp);
            }
        }

        private string BuildIfGroupName()
        {
            // An empty or null description leaves just the base group name, with no trailing
            // separator.
            if (!string.IsNullOrEmpty(this._GroupDescriptionDataController.GroupDescription))
                return string.Format(@"{0} - {1}", Resource.IfElseGroupName, this._GroupDescriptionDataController.GroupDescription);
            return Resource.IfElseGroupName;
        }

        /// <summary>
        /// Build the else Condition.
        /// </summary>
        /// <param name="enabled"></param>
        /// <returns></returns>
        private UEM.Else GenerateElseCondition(bool enabled, string ifExpressionLinkId)
        {
            UEM.Else elseAction = UEM.Else.ManufactureInstance();

            elseAction.Identifier = "UEM.Condition.Else";
            elseAction.ActionType = (long)ActionTypeFlags.Else;
            elseAction.Name = Resource.ElseConditionName;
            elseAction.StopOnFail = false;
            elseAction.Enabled = enabled;
            // Links this Else to its If through the If's LinkID.
            elseAction.AssociatedIf = ifExpressionLinkId;

            return elseAction;
        }

        /// <summary>
        /// Build the if else group condition 
        /// </summary>
        /// <param name="enabled"></param>
        /// <returns></returns>
        private UEM.IfElseGroup GenerateIfElseGroupCondition(bool enabled)
        {
            UEM.IfElseGroup ifelseGroup = UEM.IfElseGroup.ManufactureInstance();

            ifelseGroup.Identifier = "UEM.Condition.IfElseGroup";
            ifelseGroup.ActionType = (long)ActionTypeFlags.IfElseGroup;
            // Uses the description controller, so DescriptionView must have run before a group is
            // generated.
            ifelseGroup.Name = this.BuildIfGroupName();
            ifelseGroup.StopOnFail = false;
            ifelseGroup.Enabled = enabled;

            return ifelseGroup;
        }

        /// <summary>
        /// Builds the if expression
        /// </summary>
        /// <param name="enabled"></param>
        /// <returns></returns>
        private UEM.IfExpression GenerateIfExpressionCondition(bool enabled)
        {
            UEM.IfExpression ifExpression = UEM.IfExpression.ManufactureInstance();

            ifExpression.Identifier = "UEM.Condition.IfExpression";
            ifExpression.ActionType = (long)ActionTypeFlags.IfExpression;
            ifExpression.Name = Resource.IfConditionName;
            ifExpression.StopOnFail = false;
            ifExpression.Enabled = enabled;

            return ifExpression;
        }
        #endregion
    }
}
