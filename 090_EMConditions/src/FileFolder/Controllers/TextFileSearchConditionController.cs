/*
 * Backs the settings page of a condition that searches a text file for given text, keeping the
 * page's controls and a stored action's properties in step. CreateView builds the view, fills the
 * operator list, loads the action, wires change handlers and adds validation, in that order. The
 * file name and search text are data-bound to their action properties. The match-case, regex and
 * operator choices are instead written back as strings by event handlers. The Properties setter
 * must run before CreateView, since BindControls reads the action from it.
 */
using CommonClasses;
using DevExpress.XtraEditors.Controls;
using EMConditions.CommonController;
using EMConditions.Helpers;
using PlugInActions;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UEM;
using Action = UEM.Action;

namespace EMConditions.FileFolder.Controllers
{
    internal class TextFileSearchConditionController : ValidPage, IPlugInActionPage
    {
        private readonly ParentConsole m_ParentConsole;
        private Action m_action = null;
        private IsCachedController m_IsCachedController;
        /// <summary>
        /// The position of each description in this list doubles as the combo box index, both when
        /// the items are loaded and when BindControls picks the selection.
        /// </summary>
        private readonly List<String> operators = new List<String>() { ConditionChoices.Contains.Description(), ConditionChoices.NotContains.Description() };
        /// <summary>
        /// Raw properties from the host; read only by BindControls to obtain the action.
        /// </summary>
        private object m_properties = null;
        private Views.TextFileSearchConditionView m_View = null;
        public const String MatchCaseProperty = "MatchCase";
        public const String NameProperty = "FileName";
        public const String OperatorProperty = "Operator";
        public const String TextToUpdateProperty = "TextToUpdate";
        public const String UseRegExProperty = "UseRegEx";

        public TextFileSearchConditionController(ParentConsole parentConsole)
        {
            m_ParentConsole = parentConsole;
        }

        public string PageName
        {
            get { return FileFolder.TextFileSearchConditionPageName; }
        }

        public UserControl View
        {
            get { return m_View; }
        }

        public object Properties
        {
            set { m_properties = value; }
        }

        public void CreateView()
        {
            m_View = new Views.TextFileSearchConditionView();
            m_View.InstructionLabel = FileFolder.TextFileSearchInstruction;
            m_View.TitleLabel = FileFolder.TextFileSearchCondition;
            // Items must be loaded before BindControls sets SelectedIndex against them.
            LoadOperators();
            BindControls();
            // Handlers are attached after BindControls, so setting the initial check states and
            // selection does not write back to the action.
            RegisterHandlers();
            AddCustomValidation();
        }

        public void DestroyView()
        {
            // Only valid after CreateView; m_View is null afterwards.
            m_View.Dispose();
            m_View = null;
        }

        private void AddCustomValidation()
        {
            AddEditor(m_View.FileSelected, ValidationType.NotBlank, FileFolder.FileError);
            // The message is left empty because CheckForNewLine supplies its own.
            AddEditor(m_View.SearchFor, ValidationType.Custom, string.Empty, ValidationOptions.None, new CustomValidator(CheckForNewLine));
        }

        private void BindControls()
        {
            Action action = PropertyHelper.GetActionFromProperties(m_properties, true);
            ActionProperty nameProperty = null;
            ActionProperty textToUpdateProperty = null;
            ActionProperty matchCaseProperty = null;
            ActionProperty useRegExProperty = null;
            ActionProperty operatorProperty = null;
            // Kept so the change handlers can write to the same action; they do nothing while it
            // is null.
            m_action = action;
            // Only the cache assignment console shows and manages the IsCached box; elsewhere it
            // is hidden.
            if (m_ParentConsole == ParentConsole.CacheAssignment)
            {
                m_IsCachedController = new IsCachedController(m_View.IsCached, action);
            }
            else
            {
                m_View.IsCached.Visible = false;
            }
            nameProperty = PropertyHelper.CreateProperty(action.ActionProperties, NameProperty);
            textToUpdateProperty = PropertyHelper.CreateProperty(action.ActionProperties, TextToUpdateProperty);
            // MatchCase and UseRegEx get "False", and Operator gets the Contains name, as the
            // third argument.
            matchCaseProperty = PropertyHelper.CreateProperty(action.ActionProperties, MatchCaseProperty, "False");
            useRegExProperty = PropertyHelper.CreateProperty(action.ActionProperties, UseRegExProperty, "False");
            operatorProperty = PropertyHelper.CreateProperty(action.ActionProperties, OperatorProperty, ConditionChoices.Contains.ToString());
            m_View.FileSelected.DataBindings.Add("Text", nameProperty, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            m_View.SearchFor.DataBindings.Add("Text", textToUpdateProperty, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            // The match is exact, so only "True" checks the box; bool.ToString in the handlers
            // writes "True" or "False", which round-trips.
            m_View.MatchCase.Checked = matchCaseProperty.Value == "True";
            m_View.UseRegEx.Checked = useRegExProperty.Value == "True";
            // The stored enum name becomes a ConditionChoices value, then its description, whose
            // list index selects the item. For example, "NotContains" gives index 1. A description
            // missing from the list gives -1, which leaves nothing selected.
            m_View.Operators.SelectedIndex = operators.IndexOf(Utilities.ConvertConditionChoicesStringToId(operatorProperty.Value).Description());
        }

        /// <summary>
        /// Only ever sets Valid to false. Empty text fails, and so does text containing
        /// Environment.NewLine.
        /// </summary>
        private void CheckForNewLine(object sender, ValidationArgs args)
        {
            if (String.IsNullOrEmpty(m_View.SearchFor.Text))
            {
                args.Valid = false;
                args.ErrorMessage = FileFolder.EmptySearchForError;
            }
            if (m_View.SearchFor.Text.Contains(System.Environment.NewLine))
            {
                args.Valid = false;
                args.ErrorMessage = FileFolder.SearchForNewLineError;
            }
        }

        private void FileSelected_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // A cancelled dialog leaves the text alone; a chosen path is passed through
                    // UnExpandStrings, and the binding then carries it into the FileName property.
                    m_View.FileSelected.Text = FileFolderCommon.UnExpandStrings(dialog.FileName);
                }
            }
        }

        private void LoadOperators()
        {
            m_View.Operators.Properties.Items.AddRange(operators);
        }

        private void MatchCase_CheckedChanged(object sender, EventArgs e)
        {
            if (m_action != null)
            {
                // Relies on BindControls having created this property on the action.
                m_action.ActionProperties.Item(MatchCaseProperty).Value = m_View.MatchCase.Checked.ToString();
            }
        }

        private void Operators_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_action != null)
            {
                // Maps the shown description back to its choice and stores the enum name, the same
                // form that BindControls reads.
                m_action.ActionProperties.Item(OperatorProperty).Value = m_View.Operators.Text.ChoiceFromDescription().ToString();
            }
        }

        private void RegisterHandlers()
        {
            m_View.MatchCase.CheckedChanged += MatchCase_CheckedChanged;
            m_View.UseRegEx.CheckedChanged += UseRegEx_CheckedChanged;
            m_View.FileSelected.ButtonClick += FileSelected_ButtonClick;
            m_View.Operators.SelectedIndexChanged += Operators_SelectedIndexChanged;
        }

        private void UseRegEx_CheckedChanged(object sender, EventArgs e)
        {
            if (m_action != null)
            {
                // Stores "True" or "False", matching the comparison made in BindControls.
                m_action.ActionProperties.Item(UseRegExProperty).Value = m_View.UseRegEx.Checked.ToString();
            }
        }
    }
}
