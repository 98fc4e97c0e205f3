/*
 * Drives the settings page for a file or folder condition. It fills a FileConditionsView with
 * choice lists and binds the path box to the action's FileName property. It restores any saved
 * date and size sub-conditions and keeps the sub-condition controls enabled or disabled to match
 * the user's choices. CreateView must run first, because every other member works on m_View.
 * Handlers registered during CreateView are already live when its later steps set selections, so
 * those steps run the handlers too. AddConditionsToAction later rewrites the condition properties
 * from the view; once DestroyView has run, it does nothing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Windows.Forms;

using ValroTro.Aom.Generic;

using CommonClasses;

using EMConditions.CommonController;
using EMConditions.Helpers;

using EMConsole.Helpers;

using PlugInActions;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;

using UEM;

namespace EMConditions.FileFolder.Controllers
{
    using DevExpress.XtraEditors;

    using EMConditions.FileFolder.Views;

    using UEM.Helpers;

    using Action = UEM.Action;

    /// <summary>
    /// One controller serves both files and folders: the FolderConditionsEnum passed in picks the
    /// page name, labels, browse dialog and path validation.
    /// </summary>
    internal class FileConditionController : ValidPage, IPlugInActionPage
    {
        #region Constants

        /// <summary>
        /// Property names that hold the display text of the start and end size units;
        /// AddConditionsToAction writes them and ReloadForSize reads them to reselect each unit.
        /// </summary>
        protected const string OriginalUnitEnd = "OriginalUnitEnd";
        protected const string OriginalUnitStart = "OriginalUnitStart";
        private const string DateConditionOperatorPropName = "FileDateConditionOperator";
        private const string DateConditionPropName = "FileDateCondition";
        private const string DateConditionValueEndPropName = "FileDateConditionValueEnd";
        private const string DateConditionValuePropName = "FileDateConditionValue";

        /// <summary>
        /// Used both to write and to parse stored dates. In a custom pattern "/" and ":" take the
        /// current culture's separators, and both sides use the current culture, so dates
        /// round-trip under the same culture settings; seconds are the finest unit kept.
        /// </summary>
        private const string DateTimePatternConst = "HH:mm:ss dd/MM/yyyy";

        private const string ExistsProperty = "FileExists";
        private const string NameProperty = "FileName";
        private const string SizeConditionOperatorPropName = "FileSizeConditionOperator";
        private const string SizeConditionPropName = "FileSizeCondition";
        private const string SizeConditionValueEndPropName = "FileSizeConditionValueEnd";
        private const string SizeConditionValuePropName = "FileSizeConditionValue";

        #endregion

        #region Fields

        /// <summary>
        /// The drop-downs are filled with these display texts, not enum values, so a choice is
        /// matched back by looking up its description's position in the list.
        /// </summary>
        private readonly List<string> conditions = new List<string>
            {
                ConfigurationChoicesStrings.Description(ConditionChoices.Exist),
                ConfigurationChoicesStrings.Description(ConditionChoices.NotExist)
            };

        private readonly List<string> fileFlags = new List<string>
            {
                ConfigurationChoicesStrings.Description(FileConditionFlag.Created),
                ConfigurationChoicesStrings.Description(FileConditionFlag.LastModified),
                ConfigurationChoicesStrings.Description(FileConditionFlag.LastAccessed)
            };

        private readonly List<string> operators = new List<string>
            {
                ConfigurationChoicesStrings.Description(ConditionChoices.Equal),
                ConfigurationChoicesStrings.Description(ConditionChoices.NotEqual),
                ConfigurationChoicesStrings.Description(ConditionChoices.LessThan),
                ConfigurationChoicesStrings.Description(ConditionChoices.LessThanOrEqual),
                ConfigurationChoicesStrings.Description(ConditionChoices.GreaterThan),
                ConfigurationChoicesStrings.Description(ConditionChoices.GreaterThanOrEqual),
                ConfigurationChoicesStrings.Description(ConditionChoices.Between)
            };

        private readonly FolderConditionsEnum m_ActionPropType;

        private readonly ParentConsole m_ParentConsole;

        /// <summary>
        /// A position in this list is cast straight to FileConditionHelper.FileSizeMeasure, and the
        /// text at that position is saved as the unit name, so order and spelling must stay in step
        /// with both uses; index 1 is "KB", the starting value of both unit trackers below.
        /// </summary>
        private readonly List<string> units = new List<string> { "B", "KB", "MB", "GB" };

        /// <summary>
        ///   index of units selected in between file size drop down list
        /// </summary>
        private int m_BetweenCurUnit = 1;

        /// <summary>
        ///   index of units selected in file size drop down list
        /// </summary>
        private int m_CurUnit = 1;

        /// <summary>
        /// Created only when the page runs under the FileSystem console; stays null otherwise.
        /// </summary>
        private IsCachedController m_IsCachedController;

        /// <summary>
        /// Holds either a single Action or an ActionBaseCollection; CreateView reads it through
        /// Action and BindControls, so it must be set before CreateView runs.
        /// </summary>
        private object m_Properties;

        private FileConditionsView m_View;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// type picks file or folder behaviour; parentConsole decides whether the cache option is
        /// shown.
        /// </summary>
        public FileConditionController(FolderConditionsEnum type, ParentConsole parentConsole)
        {
            this.m_ActionPropType = type;
            this.m_ParentConsole = parentConsole;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// A File page gets the file page name; every other FolderConditionsEnum value gets the
        /// folder page name.
        /// </summary>
        public string PageName
        {
            [ExcludeFromCodeCoverage]
            get
            {
                if (this.m_ActionPropType == FolderConditionsEnum.File)
                {
                    return FileFolder.FileConditionPageName;
                }

                return FileFolder.FolderConditionPageName;
            }
        }

        public UserControl View
        {
            [ExcludeFromCodeCoverage]
            get
            {
                return this.m_View;
            }
        }

        public object Properties
        {
            [ExcludeFromCodeCoverage]
            set
            {
                this.m_Properties = value;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The enum member name of the page type, for example "File".
        /// </summary>
        protected string TypeProperty
        {
            [ExcludeFromCodeCoverage]
            get
            {
                return this.m_ActionPropType.ToString();
            }
        }

        /// <summary>
        /// For a collection only the first element is used, so a multi-item selection loads and
        /// reports through the first action; the "as" casts give null when the item is not an
        /// Action.
        /// </summary>
        private Action Action
        {
            [ExcludeFromCodeCoverage]
            get
            {
                if (this.m_Properties is ActionBaseCollection)
                {
                    return ((ActionBaseCollection)this.m_Properties)[0] as Action;
                }

                return this.m_Properties as Action;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Lists are filled before the bindings and handlers are set up. Handlers are registered
        /// before the initial selections, so those selections drive control state the same way user
        /// changes do. BindControls creates FileName and FileExists on the action it resolves
        /// before the property reads below.
        /// </summary>
        public void CreateView()
        {
            this.m_View = new FileConditionsView();
            this.LoadConditions();
            this.LoadOperators();
            this.LoadUnits();
            this.LoadFileFlags();
            this.BindControls();
            this.RegisterHandlers();
            // Sets the sub-condition controls from whatever condition the freshly filled view
            // starts with; the real selection is made just below.
            this.ChangeControlStateExists();
            this.m_View.ResetUI();

            if (this.m_ActionPropType == FolderConditionsEnum.File)
            {
                this.m_View.InstructionText = FileFolder.FileInstructionText;
                this.m_View.FilePathLabel = FileFolder.File;
                this.m_View.TitleLabel = FileFolder.FileConditionTitle;
            }
            else
            {
                this.m_View.InstructionText = FileFolder.FolderInstructionText;
                this.m_View.FilePathLabel = FileFolder.Folder;
                this.m_View.TitleLabel = FileFolder.FolderConditionTitle;
            }

            // bool.Parse throws on any text other than a true/false value. Setting SelectedIndex
            // fires Conditions_SelectedIndexChanged, which re-evaluates control state and writes
            // the value back to the action.
            if (bool.Parse(PropertyHelper.ReadProperty(this.Action.ActionProperties, ExistsProperty)))
            {
                this.m_View.Conditions.SelectedIndex =
                    this.conditions.IndexOf(
                        ConfigurationChoicesStrings.Description(ConditionChoices.Exist));
                // Saved date and size settings are restored only for Exist, matching
                // AddConditionsToAction, which writes them only in that case.
                this.ReloadValues(this.Action);
            }
            else
            {
                this.m_View.Conditions.SelectedIndex =
                    this.conditions.IndexOf(
                        ConfigurationChoicesStrings.Description(ConditionChoices.NotExist));
            }

            // PathSelected.Text is bound to the FileName property in BindControls, so this
            // assignment goes through that binding.
            this.m_View.PathSelected.Text = PropertyHelper.ReadProperty(this.Action.ActionProperties, NameProperty);

            // Validation is registered last, once the path text is loaded.
            this.AddCustomValidation();
        }

        /// <summary>
        /// After this m_View is null, and AddConditionsToAction returns without touching the
        /// action.
        /// </summary>
        public void DestroyView()
        {
            this.m_View.Dispose();
            this.m_View = null;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Registers the path box with the ValidPage base so it is checked as a file or a folder
        /// path and reports the matching error text.
        /// </summary>
        private void AddCustomValidation()
        {
            if (this.m_ActionPropType == FolderConditionsEnum.File)
            {
                this.AddEditor(
                    this.m_View.PathSelected,
                    ValidationType.File,
                    FileFolder.FileError,
                    ValidationOptions.None);
            }
            else
            {
                this.AddEditor(
                    this.m_View.PathSelected,
                    ValidationType.Folder,
                    FileFolder.FolderError,
                    ValidationOptions.None);
            }
        }

        /// <summary>
        /// Choosing any operator re-runs the Between check with enabled true, so the second size
        /// box and unit open only for an operator whose text contains "Between"; a cleared
        /// selection (-1) leaves them as they are.
        /// </summary>
        private void SizeOperator_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_View.SizeOperator.SelectedIndex > -1)
            {
                this.FileCompareBetweenStateCheck(true);
            }
        }

        /// <summary>
        /// Same rule for dates: only the end-date picker depends on the operator.
        /// </summary>
        private void DateOperator_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_View.DateOperator.SelectedIndex > -1)
            {
                this.DateCompareBetweenStateCheck(true);
            }
        }

        private void FileSizeCondition_CheckedChanged(object sender, EventArgs e)
        {
            this.ChangeFileSizeControlsState(this.m_View.FileSizeCondition.Checked);
        }

        private void DateCondition_CheckedChanged(object sender, EventArgs e)
        {
            this.ChangeDateControlsState(this.m_View.DateCondition.Checked);
        }

        private void FileSelected_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (this.m_ActionPropType == FolderConditionsEnum.File)
            {
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        this.m_View.PathSelected.Text = FileFolderCommon.UnExpandStrings(dlg.FileName);
                    }
                }
            }
            else
            {
                using (FolderBrowserDialog dlg = new FolderBrowserDialog())
                {
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        this.m_View.PathSelected.Text = FileFolderCommon.UnExpandStrings(dlg.SelectedPath);
                    }
                }
            }
        }

        /// <summary>
        /// Rescales the number in StartSize when the unit changes: ConvertFileSize gets the newly
        /// selected unit and the previous one from m_CurUnit. m_CurUnit is updated only afterwards,
        /// so the next change converts from this unit. When m_CurUnit already equals the new index,
        /// as ReloadForSize arranges, source and target units are the same.
        /// </summary>
        private void SizeUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.m_View.StartSize.Value = FileConditionHelper.ConvertFileSize(
                this.m_View.StartSize.Value,
                (FileConditionHelper.FileSizeMeasure)this.m_View.SizeUnit.SelectedIndex,
                (FileConditionHelper.FileSizeMeasure)this.m_CurUnit);

            this.m_CurUnit = this.m_View.SizeUnit.SelectedIndex;
        }

        /// <summary>
        /// Same conversion for the upper bound of a Between range, tracked by m_BetweenCurUnit.
        /// </summary>
        private void BetweenSizeUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.m_View.BetweenSize.Value = FileConditionHelper.ConvertFileSize(
                this.m_View.BetweenSize.Value,
                (FileConditionHelper.FileSizeMeasure)this.m_View.BetweenSizeUnit.SelectedIndex,
                (FileConditionHelper.FileSizeMeasure)this.m_BetweenCurUnit);

            this.m_BetweenCurUnit = this.m_View.BetweenSizeUnit.SelectedIndex;
        }

        /// <summary>
        /// Besides updating control state, this keeps FileExists on the action current after every
        /// change; AddConditionsToAction does not write that property.
        /// </summary>
        private void Conditions_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ChangeControlStateExists();

            if (this.Action != null)
            {
                this.Action.ActionProperties.Item(ExistsProperty).Value = this.FileExists().ToString();
            }
        }

        /// <summary>
        /// True only when the selected row is the Exist entry; NotExist or no selection (-1) both
        /// count as false.
        /// </summary>
        private bool FileExists()
        {
            return
                this.m_View.Conditions.SelectedIndex
                == this.conditions.IndexOf(
                    ConfigurationChoicesStrings.Description(ConditionChoices.Exist));
        }

        /// <summary>
        /// Called once from CreateView, before the initial selections are made, so those selections
        /// run the same handlers as user changes.
        /// </summary>
        private void RegisterHandlers()
        {
            this.m_View.DateCondition.CheckedChanged += this.DateCondition_CheckedChanged;
            this.m_View.FileSizeCondition.CheckedChanged += this.FileSizeCondition_CheckedChanged;
            this.m_View.DateOperator.SelectedIndexChanged += this.DateOperator_SelectedIndexChanged;
            this.m_View.SizeOperator.SelectedIndexChanged += this.SizeOperator_SelectedIndexChanged;
            this.m_View.BetweenSizeUnit.SelectedIndexChanged += this.BetweenSizeUnit_SelectedIndexChanged;
            this.m_View.SizeUnit.SelectedIndexChanged += this.SizeUnit_SelectedIndexChanged;
            this.m_View.PathSelected.ButtonClick += this.FileSelected_ButtonClick;
            this.m_View.Conditions.SelectedIndexChanged += this.Conditions_SelectedIndexChanged;
        }

        /// <summary>
        /// When the condition is not Exist, the date and size options are disabled and the view is
        /// reset. Each option that was checked is unchecked, which fires its CheckedChanged handler
        /// and disables its dependent controls.
        /// </summary>
        private void ChangeControlStateExists()
        {
            bool exists = this.FileExists();

            this.m_View.DateCondition.Enabled = exists;
            this.m_View.FileSizeCondition.Enabled = exists;

            if (!exists)
            {
                this.m_View.ResetUI();
                this.m_View.DateCondition.Checked = false;
                this.m_View.FileSizeCondition.Checked = false;
            }
        }

        /// <summary>
        /// The date row is enabled or disabled as a whole; the end-date picker also needs a Between
        /// operator.
        /// </summary>
        private void ChangeDateControlsState(bool enabled)
        {
            this.m_View.DatePropery.Enabled = enabled;
            this.m_View.DateOperator.Enabled = enabled;
            this.m_View.DateValue.Enabled = enabled;

            this.DateCompareBetweenStateCheck(enabled);
        }

        private void ChangeFileSizeControlsState(bool enabled)
        {
            this.m_View.SizeOperator.Enabled = enabled;
            this.m_View.StartSize.Enabled = enabled;
            this.m_View.SizeUnit.Enabled = enabled;

            this.FileCompareBetweenStateCheck(enabled);
        }

        /// <summary>
        /// Tests the displayed text for "Between", so it depends on the wording of the Between
        /// description, unlike ReloadForSize and AddConditionsToAction, which test the stored enum
        /// name. If enabled is false or the operator is anything else, both end controls are
        /// disabled.
        /// </summary>
        private void FileCompareBetweenStateCheck(bool enabled)
        {
            if ((this.m_View.SizeOperator.SelectedItem != null)
                && this.m_View.SizeOperator.SelectedItem.ToString().Contains("Between"))
            {
                this.m_View.BetweenSize.Enabled = enabled;
                this.m_View.BetweenSizeUnit.Enabled = enabled;
            }
            else
            {
                this.m_View.BetweenSize.Enabled = false;
                this.m_View.BetweenSizeUnit.Enabled = false;
            }
        }

        private void DateCompareBetweenStateCheck(bool enabled)
        {
            if ((this.m_View.DateOperator.SelectedItem != null)
                && this.m_View.DateOperator.SelectedItem.ToString().Contains("Between"))
            {
                this.m_View.BetweenDateValue.Enabled = enabled;
            }
            else
            {
                this.m_View.BetweenDateValue.Enabled = false;
            }
        }

        private void LoadConditions()
        {
            this.m_View.Conditions.Properties.Items.AddRange(this.conditions);
        }

        private void LoadOperators()
        {
            this.m_View.DateOperator.Properties.Items.AddRange(this.operators);
            this.m_View.SizeOperator.Properties.Items.AddRange(this.operators);
        }

        private void LoadUnits()
        {
            this.m_View.SizeUnit.Properties.Items.AddRange(this.units);
            this.m_View.BetweenSizeUnit.Properties.Items.AddRange(this.units);
        }

        private void LoadFileFlags()
        {
            this.m_View.DatePropery.Properties.Items.AddRange(this.fileFlags);
        }

        /// <summary>
        /// Resolves the action with GetActionFromProperties rather than the Action property. It
        /// creates FileName and FileExists on that action, with FileExists defaulting to "True",
        /// and binds the path box to FileName.
        /// </summary>
        private void BindControls()
        {
            Action theAction = PropertyHelper.GetActionFromProperties(this.m_Properties, true);
            ActionProperty show = null;

            // The cache checkbox is managed only under the FileSystem console; elsewhere it is
            // hidden.
            if (this.m_ParentConsole == ParentConsole.FileSystem)
            {
                this.m_IsCachedController = new IsCachedController(this.m_View.IsCached, theAction);
            }
            else
            {
                this.m_View.IsCached.Visible = false;
            }

            show = PropertyHelper.CreateProperty(theAction.ActionProperties, NameProperty);

            PropertyHelper.CreateProperty(
                theAction.ActionProperties,
                ExistsProperty,
                bool.TrueString);

            // With OnPropertyChanged, each edit of the path text goes straight into the property's
            // Value rather than waiting for validation.
            this.m_View.PathSelected.DataBindings.Add("Text", show, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// A non-empty DateCondition or SizeCondition value marks that sub-condition as in use; the
        /// stored size marker is the fixed text "File Size", so any non-empty text counts.
        /// </summary>
        private void ReloadValues(Action anAction)
        {
            string date = PropertyHelper.ReadProperty(anAction.ActionProperties, DateConditionPropName);
            string size = PropertyHelper.ReadProperty(anAction.ActionProperties, SizeConditionPropName);

            if (!string.IsNullOrEmpty(date))
            {
                this.m_View.UseDateForCondition = true;
                this.ReloadForDate(anAction);
            }

            if (!string.IsNullOrEmpty(size))
            {
                this.m_View.UseFileSizeCondition = true;
                this.ReloadForSize(anAction);
            }
        }

        /// <summary>
        /// The flag and the operator are stored as enum names and shown by their descriptions;
        /// Enum.Parse throws if either stored name is not a member.
        /// </summary>
        private void ReloadForDate(Action anAction)
        {
            string dateConditionOperator = PropertyHelper.ReadProperty(
                anAction.ActionProperties,
                DateConditionOperatorPropName);
            string dateConditionValue = PropertyHelper.ReadProperty(
                anAction.ActionProperties,
                DateConditionValuePropName);
            string dateCondition = PropertyHelper.ReadProperty(
                anAction.ActionProperties,
                DateConditionPropName);

            this.m_View.DatePropery.EditValue = dateCondition;

            FileConditionFlag flag = (FileConditionFlag)Enum.Parse(typeof(FileConditionFlag), dateCondition);

            this.m_View.DatePropery.SelectedIndex =
                this.fileFlags.IndexOf(ConfigurationChoicesStrings.Description(flag));

            ConditionChoices choice = (ConditionChoices)Enum.Parse(typeof(ConditionChoices), dateConditionOperator);

            this.m_View.DateOperator.SelectedIndex =
                this.operators.IndexOf(ConfigurationChoicesStrings.Description(choice));

            // A Between operator loads both ends. Each end is set only if its text parses with
            // DateTimePatternConst; otherwise the picker keeps its current value.
            if (dateConditionOperator.ToLowerInvariant().Contains("between"))
            {
                if (DateTime.TryParseExact(
                    dateConditionValue,
                    DateTimePatternConst,
                    null,
                    System.Globalization.DateTimeStyles.None,
                    out DateTime date))
                {
                    this.m_View.DateValue.DateTime = date;
                }

                if (DateTime.TryParseExact(
                    PropertyHelper.ReadProperty(anAction.ActionProperties, DateConditionValueEndPropName),
                    DateTimePatternConst,
                    null,
                    System.Globalization.DateTimeStyles.None,
                    out DateTime dateBetween))
                {
                    this.m_View.BetweenDateValue.DateTime = dateBetween;
                }
            }
            else if (DateTime.TryParseExact(
                dateConditionValue,
                DateTimePatternConst,
                null,
                System.Globalization.DateTimeStyles.None,
                out DateTime date))
            {
                this.m_View.DateValue.DateTime = date;
            }
        }

        /// <summary>
        /// Each stored value is passed to ConvertBytesToUnitBytes with the unit name saved beside
        /// it, so the box shows the number in the unit that was chosen when it was saved.
        /// </summary>
        private void ReloadForSize(Action anAction)
        {
            string fileSizeCondtionOperator = PropertyHelper.ReadProperty(
                anAction.ActionProperties,
                SizeConditionOperatorPropName);
            string fileSizeConditionValue = PropertyHelper.ReadProperty(
                anAction.ActionProperties,
                SizeConditionValuePropName);

            // Reset before the chained assignments below. Each of those sets the tracker before
            // SelectedIndex, so the unit handler sees equal old and new units.
            this.m_CurUnit = 0;

            ConditionChoices choice = (ConditionChoices)Enum.Parse(typeof(ConditionChoices), fileSizeCondtionOperator);

            this.m_View.SizeOperator.SelectedIndex =
                this.operators.IndexOf(ConfigurationChoicesStrings.Description(choice));

            // Tests the stored enum name case-insensitively, not the displayed text.
            if (fileSizeCondtionOperator.ToLowerInvariant().Contains("between"))
            {
                if (decimal.TryParse(fileSizeConditionValue, out decimal value))
                {
                    string originalUnit = PropertyHelper.ReadProperty(
                        anAction.ActionProperties,
                        OriginalUnitStart);

                    // Evaluated right to left: m_CurUnit gets the index first, then SelectedIndex
                    // fires SizeUnit_SelectedIndexChanged with matching units. For example, a
                    // saved "MB" gives index 2 for both.
                    this.m_View.SizeUnit.SelectedIndex = this.m_CurUnit = this.units.IndexOf(originalUnit);

                    // Set after the unit so the handler's conversion cannot change the restored
                    // number.
                    this.m_View.StartSize.Value =
                        FileConditionHelper.ConvertBytesToUnitBytes(value, originalUnit);
                }

                if (decimal.TryParse(
                    PropertyHelper.ReadProperty(anAction.ActionProperties, SizeConditionValueEndPropName),
                    out decimal valueBetween))
                {
                    string originalUnitBetween = PropertyHelper.ReadProperty(
                        anAction.ActionProperties,
                        OriginalUnitEnd);

                    this.m_View.BetweenSizeUnit.SelectedIndex =
                        this.m_BetweenCurUnit = this.units.IndexOf(originalUnitBetween);

                    this.m_View.BetweenSize.Value =
                        FileConditionHelper.ConvertBytesToUnitBytes(valueBetween, originalUnitBetween);
                }
            }
            else if (decimal.TryParse(fileSizeConditionValue, out decimal value1))
            {
                string originalUnit = PropertyHelper.ReadProperty(
                    anAction.ActionProperties,
                    OriginalUnitStart);

                // Same order as the Between branch, for a single-value operator.
                this.m_View.SizeUnit.SelectedIndex = this.m_CurUnit = this.units.IndexOf(originalUnit);

                this.m_View.StartSize.Value =
                    FileConditionHelper.ConvertBytesToUnitBytes(value1, originalUnit);
            }
        }

        /// <summary>
        ///   Removes existing conditions properties from the action
        /// </summary>
        /// <param name="theAction">the instance of the UEM action from which to remove the conditions</param>
        /// <remarks>
        ///   Properties shouldn't be added until the user OK's the condition - this is to prevent a condition getting added when it shouldnt
        /// </remarks>
        public void ClearConditionProperities(Action theAction)
        {
            // Removes the ten condition properties, each only if present; FileName and FileExists
            // are left in place.
            if (theAction.ActionProperties.Item(DateConditionPropName) != null)
            {
                theAction.ActionProperties.Remove(theAction.ActionProperties.Item(DateConditionPropName));
            }

            if (theAction.ActionProperties.Item(SizeConditionPropName) != null)
            {
                theAction.ActionProperties.Remove(theAction.ActionProperties.Item(SizeConditionPropName));
            }

            if (theAction.ActionProperties.Item(DateConditionOperatorPropName) != null)
            {
                theAction.ActionProperties.Remove(theAction.ActionProperties.Item(DateConditionOperatorPropName));
            }

            if (theAction.ActionProperties.Item(SizeConditionOperatorPropName) != null)
            {
                theAction.ActionProperties.Remove(theAction.ActionProperties.Item(SizeConditionOperatorPropName));
            }

            if (theAction.ActionProperties.Item(DateConditionValuePropName) != null)
            {
                theAction.ActionProperties.Remove(theAction.ActionProperties.Item(DateConditionValuePropName));
            }

            if (theAction.ActionProperties.Item(SizeConditionValuePropName) != null)
            {
                theAction.ActionProperties.Remove(theAction.ActionProperties.Item(SizeConditionValuePropName));
            }

            if (theAction.ActionProperties.Item(DateConditionValueEndPropName) != null)
            {
                theAction.ActionProperties.Remove(theAction.ActionProperties.Item(DateConditionValueEndPropName));
            }

            if (theAction.ActionProperties.Item(SizeConditionValueEndPropName) != null)
            {
                theAction.ActionProperties.Remove(theAction.ActionProperties.Item(SizeConditionValueEndPropName));
            }

            if (theAction.ActionProperties.Item(OriginalUnitStart) != null)
            {
                theAction.ActionProperties.Remove(theAction.ActionProperties.Item(OriginalUnitStart));
            }

            if (theAction.ActionProperties.Item(OriginalUnitEnd) != null)
            {
                theAction.ActionProperties.Remove(theAction.ActionProperties.Item(OriginalUnitEnd));
            }
        }

        /// <summary>
        /// Writes the view's state back as properties. Everything is cleared first, so an unchecked
        /// sub-condition or a NotExist choice leaves no old values behind.
        /// </summary>
        public void AddConditionsToAction(Action theAction)
        {
            // m_View is null before CreateView and after DestroyView.
            if (this.m_View == null)
            {
                // nothing to add so just return
                return;
            }

            this.ClearConditionProperities(theAction);

            if (this.FileExists())
            {
                if (this.m_View.UseDateForCondition)
                {
                    ActionProperty fileDate = PropertyHelper.CreateProperty(
                        theAction.ActionProperties,
                        DateConditionPropName,
                        string.Empty,
                        "String");
                    ActionProperty fileDateOperator = PropertyHelper.CreateProperty(
                        theAction.ActionProperties,
                        DateConditionOperatorPropName,
                        string.Empty,
                        "String");
                    ActionProperty fileDateValue = PropertyHelper.CreateProperty(
                        theAction.ActionProperties,
                        DateConditionValuePropName,
                        string.Empty,
                        "String");

                    // The flag and the operator are turned from displayed descriptions into enum
                    // names, the form ReloadForDate parses.
                    fileDate.Value =
                        ConfigurationChoicesStrings.FileConditionFromDescription(this.m_View.DatePropery.Text)
                            .ToString();
                    fileDateOperator.Value =
                        ConfigurationChoicesStrings.ChoiceFromDescription(this.m_View.DateOperator.Text).ToString();
                    // Compares the enum name of the operator with Between, ignoring case; only
                    // that case adds the end value.
                    if (fileDateOperator.Value.Equals("between", StringComparison.InvariantCultureIgnoreCase))
                    {
                        fileDateValue.Value = this.m_View.DateValue.DateTime.ToString(DateTimePatternConst);

                        ActionProperty fileDateValueEnd = PropertyHelper.CreateProperty(
                            theAction.ActionProperties,
                            DateConditionValueEndPropName,
                            string.Empty,
                            "String");
                        fileDateValueEnd.Value = this.m_View.BetweenDateValue.DateTime.ToString(DateTimePatternConst);
                    }
                    else
                    {
                        fileDateValue.Value = this.m_View.DateValue.DateTime.ToString(DateTimePatternConst);
                    }
                }

                if (this.m_View.UseFileSizeCondition)
                {
                    ActionProperty fileSize = PropertyHelper.CreateProperty(
                        theAction.ActionProperties,
                        SizeConditionPropName,
                        string.Empty,
                        "String");
                    ActionProperty fileSizeOperator = PropertyHelper.CreateProperty(
                        theAction.ActionProperties,
                        SizeConditionOperatorPropName,
                        string.Empty,
                        "String");
                    ActionProperty fileSizeValue = PropertyHelper.CreateProperty(
                        theAction.ActionProperties,
                        SizeConditionValuePropName,
                        string.Empty,
                        "String");
                    ActionProperty fileSizeOriginalUnit = PropertyHelper.CreateProperty(
                        theAction.ActionProperties,
                        OriginalUnitStart,
                        string.Empty,
                        "String");

                    // Fixed marker text; ReloadValues only checks that it is non-empty.
                    fileSize.Value = "File Size";
                    fileSizeOperator.Value =
                        ConfigurationChoicesStrings.ChoiceFromDescription(this.m_View.SizeOperator.Text).ToString();

                    // For Between, both units are saved and each end is converted with its own
                    // unit index.
                    if (fileSizeOperator.Value.Equals("between", StringComparison.InvariantCultureIgnoreCase))
                    {
                        decimal size = this.m_View.StartSize.Value;

                        // The unit's display text, such as "MB", is saved so ReloadForSize can
                        // reselect it through units.IndexOf and convert the number back.
                        fileSizeOriginalUnit.Value = this.m_View.SizeUnit.Properties.Items[this.m_View.SizeUnit.SelectedIndex].ToString();

                        ActionProperty fileSizeOriginalUnitBetween = PropertyHelper.CreateProperty(theAction.ActionProperties, OriginalUnitEnd, string.Empty, "String");
                        fileSizeOriginalUnitBetween.Value = this.m_View.BetweenSizeUnit.Properties.Items[this.m_View.BetweenSizeUnit.SelectedIndex].ToString();

                        // The number and its unit index go to ConvertToStringAndBytes, whose
                        // result becomes the stored start value.
                        fileSizeValue.Value =
                            FileConditionHelper.ConvertToStringAndBytes(
                                size,
                                this.m_View.SizeUnit.SelectedIndex);

                        ActionProperty fileSizeValueBetween = PropertyHelper.CreateProperty(
                            theAction.ActionProperties,
                            SizeConditionValueEndPropName,
                            string.Empty,
                            "String");
                        size = this.m_View.BetweenSize.Value;
                        fileSizeValueBetween.Value = FileConditionHelper.ConvertToStringAndBytes(
                            size,
                            this.m_View.BetweenSizeUnit.SelectedIndex);
                    }
                    else
                    {
                        // A single-value operator writes only the start value and its unit; the
                        // end properties stay removed by the clear above.
                        decimal size = this.m_View.StartSize.Value;
                        fileSizeValue.Value = FileConditionHelper.ConvertToStringAndBytes(
                            size,
                            this.m_View.SizeUnit.SelectedIndex);
                        fileSizeOriginalUnit.Value =
                            this.m_View.SizeUnit.Properties.Items[this.m_View.SizeUnit.SelectedIndex].ToString();
                    }
                }
            }
        }

        #endregion
    }
}
