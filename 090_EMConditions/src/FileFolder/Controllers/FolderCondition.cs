/*
 * Provides the plug-in that edits a folder condition and reports date and size changes for change
 * tracking. It follows the same flow as the file condition. GetDlgPages creates a
 * FileConditionController in Folder mode, and ActionComplete, on OK, applies it to the target
 * Action or to each Action in the collection. Each target is then renamed from its FileName and
 * FileExists properties. AddUpdateTrackingValues compares three settings between the old and new
 * action: the date, the start size and the end size. Sizes are converted from bytes into their
 * chosen unit before comparing and logging.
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
    [PlugInActions.PlugInActionAttribute("UEM.Condition.FolderCondition", (ActionTypeFlags)0x10000000000, 72, false, true)]
    [HelpLink(@"\EMClassic\Condition\FolderCondition")]
    public class FolderCondition : PlugInActions.PlugInAction, IProvideAdditionalValuesForTracking
    {
        #region public members

        /// <summary>
        /// Produces zero to three ChangeSets, one each for date, start size and end size. The date
        /// follows the same rule as the file condition: it is parsed with the standard format,
        /// rendered through ToString, and compared as text, with an empty old value when the old
        /// action lacks it.
        /// </summary>
        public IEnumerable<ChangeSet> AddUpdateTrackingValues(Action oldAction, Action newAction)
        {
            var changeSets = new List<ChangeSet>();

            ActionProperty newFileDate;
            if (TryGetProperty(newAction, "FileDateConditionValue", out newFileDate))
            {
                string currentFileNewDate = string.Empty;
                string currentFileOldDate = string.Empty;

                var newDate = DateTime.ParseExact(newFileDate.Value, ConfigurationHelpers.GetStandardDateTimeFormat(), null);
                currentFileNewDate = newDate.ToString();

                ActionProperty oldFileDate;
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

            ActionProperty newFileSize;
            ActionProperty newOriginalUnit;
            // A size is reported only when the new action has both the value and its unit. The &&
            // short-circuits, so the unit is not looked up when the value is missing.
            if (TryGetProperty(newAction, "FileSizeConditionValue", out newFileSize)
                && TryGetProperty(newAction, "OriginalUnitStart", out newOriginalUnit))
            {
                ActionProperty oldFileSize;
                ActionProperty oldOriginalUnit;
                // Old and new sizes are compared after conversion. For example, 1048576 bytes in
                // MB and 1048576.0 bytes in MB both give "1", so no change is logged.
                if (TryGetProperty(oldAction, "FileSizeConditionValue", out oldFileSize)
                    && TryGetProperty(oldAction, "OriginalUnitStart", out oldOriginalUnit))
                {
                    var currentFileSizeOldValue = this.ConvertBytesToUnits(oldFileSize, oldOriginalUnit);
                    var currentFileSizeNewValue = this.ConvertBytesToUnits(newFileSize, newOriginalUnit);

                    if (!currentFileSizeOldValue.Equals(currentFileSizeNewValue))
                    {
                        changeSets.Add(new ChangeSet { Name = "FileSizeConditionValue", OldValue = currentFileSizeOldValue, NewValue = currentFileSizeNewValue, Operation = Operation.ValueModified });
                    }
                }
                else
                {
                    // When the old action is null or lacks either property, the new size is
                    // recorded with no OldValue and no Operation set, unlike the modified case.
                    changeSets.Add(new ChangeSet { Name = "FileSizeConditionValue", NewValue = this.ConvertBytesToUnits(newFileSize, newOriginalUnit) });
                }
            }

            ActionProperty newFileSizeEnd;
            ActionProperty newOriginalUnitEnd;
            // Mirrors the start-size block for the end of a size range, pairing
            // FileSizeConditionValueEnd with OriginalUnitEnd.
            if (TryGetProperty(newAction, "FileSizeConditionValueEnd", out newFileSizeEnd)
                && TryGetProperty(newAction, "OriginalUnitEnd", out newOriginalUnitEnd))
            {
                ActionProperty oldFileSizeEnd;
                ActionProperty oldOriginalUnitEnd;
                if (TryGetProperty(oldAction, "FileSizeConditionValueEnd", out oldFileSizeEnd)
                    && TryGetProperty(oldAction, "OriginalUnitEnd", out oldOriginalUnitEnd))
                {
                    var currentFileSizeOldValueEnd = this.ConvertBytesToUnits(oldFileSizeEnd, oldOriginalUnitEnd);
                    var currentFileSizeNewValueEnd = this.ConvertBytesToUnits(newFileSizeEnd, newOriginalUnitEnd);

                    if (!currentFileSizeOldValueEnd.Equals(currentFileSizeNewValueEnd))
                    {
                        changeSets.Add(new ChangeSet { Name = "FileSizeConditionValueEnd", OldValue = currentFileSizeOldValueEnd, NewValue = currentFileSizeNewValueEnd, Operation = Operation.ValueModified });
                    }
                }
                else
                {
                    changeSets.Add(new ChangeSet { Name = "FileSizeConditionValueEnd", NewValue = this.ConvertBytesToUnits(newFileSizeEnd, newOriginalUnitEnd) });
                }
            }

            return changeSets;
        }

        public override string ActionCaption
        {
            get { return EMConditions.FileFolder.FileFolder.FolderConditionCaption; }
        }

        public override string ActionDescription
        {
            get { return EMConditions.FileFolder.FileFolder.FolderConditionDescription; }
        }

        public override Image ActionImage
        {
            get { return EMConditions.FileFolder.FileFolder.folder_existence_rule_16; }
        }

        public override string ActionName
        {
            get { return EMConditions.FileFolder.FileFolder.FolderConditionCaption; }
        }

        public override Image DisabledActionImage
        {
            get { return EMConditions.FileFolder.FileFolder.folder_existence_rule_16_inactive; }
        }

        public override object Properties
        {
            set { this.m_Properties = value; }
        }

        public override void ActionComplete(DialogResult result)
        {
            if (result == DialogResult.OK)
            {
                if (this.m_Properties is ActionBaseCollection)
                {
                    foreach (Action action in this.m_Properties as ActionBaseCollection)
                    {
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

            this.m_fileController = new FileConditionController(FolderConditionsEnum.Folder, base.ParentConsole);
            pages.Add(this.m_fileController);

            return pages;
        }

        #endregion public members

        #region protected members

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
        /// Turns a byte count into the text shown in the history. KB, MB and GB divide by 1024,
        /// 1048576 and 1073741824 using decimal arithmetic. For example, "1536" with "KB" gives
        /// 1536 / 1024 = 1.5. Any other unit returns the stored text unchanged.
        /// </summary>
        private string ConvertBytesToUnits(ActionProperty sizeInBytes, ActionProperty units)
        {
            // Without a unit property, the raw stored text is returned without parsing.
            if (units == null)
            {
                return sizeInBytes.Value;
            }

            // Text that does not parse becomes 0, so a non-numeric size in KB, MB or GB is shown
            // as "0", while the default branch still returns the raw text.
            var size = this.ConvertStringToDecimal(sizeInBytes.Value);

            // Unit names are matched case-sensitively, so "kb" falls through to the raw value.
            switch (units.Value)
            {
                case "KB":
                    {
                        return (size / 1024).ToString();
                    }
                case "MB":
                    {
                        return (size / 1048576).ToString();
                    }
                case "GB":
                    {
                        return (size / (decimal)1073741824).ToString();
                    }
                default:
                    {
                        return sizeInBytes.Value;
                    }
            }
        }

        /// <summary>
        /// Uses decimal.TryParse with the current culture, so no exception is thrown for empty,
        /// null or malformed input; those all yield zero.
        /// </summary>
        private decimal ConvertStringToDecimal(string size)
        {
            decimal integerValue;
            if (decimal.TryParse(size, out integerValue))
            {
                return integerValue;
            }
            return decimal.Zero;
        }

        private string FormatActionDate(ActionProperty newFileDateCondition)
        {
            return "Spam";
        }

        /// <summary>
        /// Same naming rule as the file condition but with the folder format strings. A FileExists
        /// value other than "True" or "False" throws.
        /// </summary>
        private void SetText(Action theAction)
        {
            string filename = theAction.ActionProperties.Item("FileName").Value;
            if (Boolean.Parse(theAction.ActionProperties.Item("FileExists").Value))
            {
                theAction.Name = string.Format(EMConditions.FileFolder.FileFolder.FolderExistsWithotCondition, filename);
                return;
            }
            theAction.Name = string.Format(EMConditions.FileFolder.FileFolder.FolderDoesNotExist, filename);
        }

        /// <summary>
        /// Finds the first property with an exactly matching Name. A null action returns false and
        /// a null property, which lets the tracking code pass a missing old action.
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
