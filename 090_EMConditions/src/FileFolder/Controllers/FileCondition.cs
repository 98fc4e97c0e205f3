/*
 * Provides the plug-in that edits a file-existence condition and reports its date change for
 * change tracking. GetDlgPages creates a FileConditionController in File mode and keeps it in a
 * field. The host hands in the target Action, or a collection of them, through the Properties
 * setter. On OK, ActionComplete has that controller write its conditions into each target and then
 * renames the target. Because of this, GetDlgPages must run before ActionComplete. Cleanup clears
 * both fields afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ChangeTracking.HistoryLogging;
using ChangeTracking.Interfaces;
using UEM;
using UEM.Helpers;
using UIFramework.Help;
using Action = UEM.Action;

namespace EMConditions.FileFolder.Controllers
{
    [PlugInActions.PlugInActionAttribute("UEM.Condition.FileCondition", (ActionTypeFlags)0x10000000000, 70, false, true)]
    [HelpLink(@"\EMClassic\Condition\FileCondition")]
    public class FileCondition : PlugInActions.PlugInAction, IProvideAdditionalValuesForTracking
    {
        #region public members

        /// <summary>
        /// Returns either no ChangeSet or a single one, and only when the new action carries
        /// FileDateConditionValue. Dates are compared as DateTime.ToString() text in the current
        /// culture, not as raw stored strings, so two stored values that differ only in formatting
        /// count as equal.
        /// </summary>
        public IEnumerable<ChangeSet> AddUpdateTrackingValues(Action oldAction, Action newAction)
        {
            var changeSets = new List<ChangeSet>();

            ActionProperty newFileDate;
            // If the new action lacks the date property, nothing is reported, even when the old
            // action had one.
            if (TryGetProperty(newAction, "FileDateConditionValue", out newFileDate))
            {
                string currentFileNewDate = string.Empty;
                string currentFileOldDate = string.Empty;

                // ParseExact throws FormatException when the stored text does not match the
                // standard format. The null provider means the current culture is used.
                var newDate = DateTime.ParseExact(newFileDate.Value, ConfigurationHelpers.GetStandardDateTimeFormat(), null);
                currentFileNewDate = newDate.ToString();

                ActionProperty oldFileDate;
                // A null or date-less old action leaves the old value empty, so any new date
                // differs from it and is logged with an empty OldValue.
                if (TryGetProperty(oldAction, "FileDateConditionValue", out oldFileDate))
                {
                    var oldDate = DateTime.ParseExact(oldFileDate.Value, ConfigurationHelpers.GetStandardDateTimeFormat(), null);
                    currentFileOldDate = oldDate.ToString();
                }

                if (currentFileOldDate != currentFileNewDate)
                {
                    changeSets.Add(new ChangeSet { Name = "FileDateConditionValue", OldValue = currentFileOldDate, NewValue = currentFileNewDate, Operation = Operation.ValueModified });
                }
            }

            return changeSets;
        }

        public override string ActionCaption
        {
            get { return EMConditions.FileFolder.FileFolder.FileConditionCaption; }
        }

        public override string ActionDescription
        {
            get { return EMConditions.FileFolder.FileFolder.FileConditionDescription; }
        }

        public override Image ActionImage
        {
            get { return EMConditions.FileFolder.FileFolder.file_existence_rule_16; }
        }

        public override string ActionName
        {
            get { return EMConditions.FileFolder.FileFolder.FileConditionCaption; }
        }

        public override Image DisabledActionImage
        {
            get { return EMConditions.FileFolder.FileFolder.file_existence_rule_16_inactive; }
        }

        public override object Properties
        {
            set { this.m_Properties = value; }
        }

        /// <summary>
        /// Any result other than OK leaves the targets untouched. If m_Properties is neither a
        /// collection nor an Action, nothing happens.
        /// </summary>
        public override void ActionComplete(DialogResult result)
        {
            if (result == DialogResult.OK)
            {
                // The collection branch returns early so the single-Action branch below is not
                // reached.
                if (this.m_Properties is ActionBaseCollection)
                {
                    foreach (Action action in this.m_Properties as ActionBaseCollection)
                    {
                        // Needs m_fileController from GetDlgPages; calling this after Cleanup or
                        // before the pages were built dereferences null.
                        this.m_fileController.AddConditionsToAction(action);
                        this.SetText(action);
                    }
                    return;
                }

                if (this.m_Properties is Action)
                {
                    this.m_fileController.AddConditionsToAction(this.m_Properties as Action);
                    this.SetText(this.m_Properties as Action);
                }
            }
        }

        public override IList<PlugInActions.Interfaces.IPlugInActionPage> GetDlgPages()
        {
            var pages = new List<PlugInActions.Interfaces.IPlugInActionPage>();

            // A new controller replaces any earlier one on each call, and it is the same object
            // that ActionComplete later reads from.
            this.m_fileController = new FileConditionController(FolderConditionsEnum.File, base.ParentConsole);
            pages.Add(this.m_fileController);

            return pages;
        }

        #endregion public members

        #region protected members

        /// <summary>
        /// Disposes the controller only if it implements IDisposable, then drops it, so the dialog
        /// pages have to be rebuilt before the next ActionComplete.
        /// </summary>
        protected override void Cleanup()
        {
            this.m_Properties = null;
            if (this.m_fileController != null)
            {
                if (this.m_fileController is IDisposable)
                {
                    ((IDisposable)this.m_fileController).Dispose();
                }
                this.m_fileController = null;
            }
        }

        protected override string GetHelpLink()
        {
            return @"\EMClassic\Condition\FileFolder";
        }

        #endregion protected members

        #region private members

        private FileConditionController m_fileController;
        private object m_Properties;

        /// <summary>
        /// Builds the display name from the FileName and FileExists properties, which
        /// AddConditionsToAction is expected to have set first.
        /// </summary>
        private void SetText(Action theAction)
        {
            string filename = theAction.ActionProperties.Item("FileName").Value;
            // Boolean.Parse accepts only "True" or "False", ignoring case and surrounding white
            // space, and throws for anything else.
            if (Boolean.Parse(theAction.ActionProperties.Item("FileExists").Value))
            {
                theAction.Name = string.Format(EMConditions.FileFolder.FileFolder.FileExistsWithotCondition, filename);
                return;
            }
            theAction.Name = string.Format(EMConditions.FileFolder.FileFolder.FileDoesNotExist, filename);
        }

        /// <summary>
        /// Returns the first property whose Name matches exactly, which is case-sensitive, so a
        /// duplicate name after the first is ignored. A null action yields false with a null
        /// property instead of throwing.
        /// </summary>
        private bool TryGetProperty(Action action, string propertyName, out ActionProperty property)
        {
            if (action == null)
            {
                property = null;
                return false;
            }

            property = action.ActionProperties.AsEnumerable<ActionProperty>().FirstOrDefault<ActionProperty>(delegate (ActionProperty propertyItem)
            {
                return propertyItem.Name.Equals(propertyName);
            });
            if (property != null)
            {
                return true;
            }
            return false;
        }

        #endregion private members
    }
}
