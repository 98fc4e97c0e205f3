/*
 * A plug-in condition that checks a text file for text. It supplies its caption, images and one
 * settings page, and after the dialog is accepted it renames each edited action to describe the
 * check. GetDlgPages makes a new controller on each call and keeps the latest one so Cleanup can
 * dispose it.
 */
namespace EMConditions.FileFolder
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using EMConditions.FileFolder.Controllers;

    using PlugInActions;
    using PlugInActions.Interfaces;

    using UEM;
    using UEM.Helpers;

    using Action = UEM.Action;

    [PlugInActionAttribute("UEM.Condition.TextFileSearch", ActionTypeFlags.FileFolderCondition, 71, false, true)]
    [UIFramework.Help.HelpLinkAttribute(@"\EMClassic\Condition\TextFileSearchCondition")]
    public class TextFileSearchCondition : PlugInAction
    {
        #region Fields

        /// <summary>
        /// Either a single Action or an ActionBaseCollection; with any other value ActionComplete
        /// does nothing.
        /// </summary>
        private object m_Properties;

        private TextFileSearchConditionController m_TextFileSearchConditionController;

        #endregion

        #region Public Properties
        public override string ActionCaption => FileFolder.TextFileSearchConditionCaption;

        public override string ActionDescription => FileFolder.TextFileSearchConditionDescription;

        public override Image ActionImage => FileFolder.Text_File_Search_Condition_16;

        public override string ActionName => FileFolder.TextFileSearchConditionActionName;

        public override Image DisabledActionImage => FileFolder.Text_File_Search_Condition_16_inactive;

        public override object Properties
        {
            set
            {
                this.m_Properties = value;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Only an OK result renames anything; in a collection every action is renamed, not just
        /// the first.
        /// </summary>
        public override void ActionComplete(DialogResult result)
        {
            if (result == DialogResult.OK)
            {
                if (this.m_Properties is ActionBaseCollection)
                {
                    foreach (Action action in (ActionBaseCollection)this.m_Properties)
                    {
                        this.SetText(action);
                    }
                }
                else if (this.m_Properties is Action)
                {
                    this.SetText(this.m_Properties as Action);
                }
            }
        }

        public override IList<IPlugInActionPage> GetDlgPages()
        {
            List<IPlugInActionPage> retval = new List<IPlugInActionPage>();

            this.m_TextFileSearchConditionController = new TextFileSearchConditionController(this.ParentConsole);
            retval.Add(this.m_TextFileSearchConditionController);
            return retval;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Drops the properties, and disposes the controller only when it implements IDisposable.
        /// </summary>
        protected override void Cleanup()
        {
            this.m_Properties = null;
            if (this.m_TextFileSearchConditionController != null)
            {
                if (this.m_TextFileSearchConditionController is IDisposable)
                {
                    ((IDisposable)this.m_TextFileSearchConditionController).Dispose();
                }

                this.m_TextFileSearchConditionController = null;
            }
        }

        protected override string GetHelpLink()
        {
            return @"\EMClassic\Condition\FileFolder";
        }

        /// <summary>
        /// The Operator property holds a ConditionChoices name. Contains picks the "contains"
        /// caption; every other operator picks the "does not contain" caption, with the FileName
        /// value formatted in. Enum.Parse throws on a name that is not a member.
        /// </summary>
        private void SetText(Action theAction)
        {
            Helpers.ConditionChoices op =
                (Helpers.ConditionChoices)Enum.Parse(
                    typeof(Helpers.ConditionChoices),
                    theAction.ActionProperties.Item("Operator").Value);

            string fileName = theAction.ActionProperties.Item("FileName").Value;

            if (op == Helpers.ConditionChoices.Contains)
            {
                theAction.Name = string.Format(FileFolder.FileContainsText, fileName);
            }
            else
            {
                theAction.Name = string.Format(FileFolder.FileDoesNotContainText, fileName);
            }
        }

        #endregion
    }
}
