/*
 * Drives the screen-resolution dialog page. CreateView builds the view only after Properties is
 * set. BindControls then makes sure five properties exist and data-binds the four X/Y text edits
 * to them. InitialiseControls fills the operator combo and two preset-resolution combos, wires
 * their events and selects the stored values. AddCustomValidation registers a bounds check for
 * each text edit with the ValidPage base. Picking a preset writes its width and height into the
 * edits, and so into the properties, and locks them; picking the None entry unlocks them. Changing
 * the operator stores it on the action and switches the second operand.
 */
using System.Linq;

namespace EMConditions.Session.Controllers
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using EMConditions.CommonController;
    using EMConditions.Helpers;
    using Resources = EMConditions.Properties.Resources;
    using EMConditions.Session.Views;
    using EMWizards.FolderActions.Helpers;
    using PlugInActions;
    using PlugInActions.Controllers;
    using PlugInActions.Interfaces;
    using UEM;
    using PropertyHelper = global::CommonClasses.PropertyHelper;
    using Action = UEM.Action;

    /// <summary>
    /// Wraps a ConditionChoices value so that the operator combo shows its description through
    /// ToString while handlers read the enum from Choice.
    /// </summary>
    public class ResolutionChoice
    {
        public ResolutionChoice(ConditionChoices conditionChoices)
        {
            Choice = conditionChoices;
        }

        public ConditionChoices Choice { get; set; }

        public override string ToString()
        {
            return ConfigurationChoicesStrings.Description(Choice);
        }
    }

    /// <summary>
    /// ValidPage provides AddEditor, which is used to attach per-editor validation.
    /// </summary>
    public class ClientScreenResolutionController : ValidPage, IPlugInActionPage
    {
        private IsCachedController m_IsCachedController;
        private ParentConsole m_parentConsole;
        private object m_Properties = null;
        private ClientScreenResolutionView m_View = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientScreenResolutionController" /> class.
        /// </summary>
        public ClientScreenResolutionController(ParentConsole parentConsole)
        {
            m_parentConsole = parentConsole;
        }

        /// <summary>
        /// checks that the given value is within the legal bounds
        /// </summary>
        /// <param name="sender">TextEdit control</param>
        /// <param name="args">Validation arguments</param>
        protected void CheckWithBounds(object sender, ValidationArgs args)
        {
            // Accepts only integer text from 0 to 65536 inclusive. For example, "1920" is valid,
            // while "-1" and "70000" are out of bounds. Text that does not parse, such as "abc",
            // and a null value are both rejected with the same message.
            int iValue;

            if (int.TryParse((string) ((BaseEdit) sender).EditValue, out iValue))
            {
                if (iValue >= 0 && iValue <= 65536)
                {
                    args.Valid = true;
                }
                else
                {
                    args.Valid = false;
                    args.ErrorMessage = Resources.ResolutionOutOfBoundsMessage;
                }
            }
            else
            {
                args.Valid = false;
                args.ErrorMessage = Resources.ResolutionOutOfBoundsMessage;
            }
        }


        protected void Operator_EditValueChanged( object sender, System.EventArgs param )
        {
            Action theAction = null;

            // For a collection only its first element receives the operator; a null m_Properties
            // leaves theAction null, and nothing is stored.
            if (m_Properties is ActionBaseCollection)
            {
                theAction = (Action) (m_Properties as ActionBaseCollection)[0];
            }
            else
            {
                theAction = (Action) m_Properties;
            }

            // The combo only ever holds ResolutionChoice items, added in InitialiseControls, so
            // the enum can be read from the selection.
            ConditionChoices choices = ((ResolutionChoice)(sender as ComboBoxEdit).SelectedItem).Choice;

            // If we have an action, we use this to set up the values in the parameters
            if (theAction != null)
            {
                // Stores the enum name, for example "Between", which TryGetConditionChoices reads
                // back later.
                theAction.ActionProperties["Operator"].Value = choices.ToString();
            }

            // The first argument is true when the end preset combo holds the None string rather
            // than a DisplayResolution. The second argument is true only for Between.
            if (choices == ConditionChoices.Between)
            {
                m_View.EnableOperand2(m_View.AndDefaultsResolutionEditValue is string, true);
            }
            else
            {
                m_View.EnableOperand2(m_View.AndDefaultsResolutionEditValue is string, false);
            }
        }

        /// <summary>
        /// Adds the editors to the base class's list
        /// </summary>
        private void AddCustomValidation()
        {
            // All four X/Y edits share CheckWithBounds and the same out-of-bounds message.
            AddEditor(m_View.XResolution, ValidationType.Custom, Resources.ResolutionOutOfBoundsMessage, ValidationOptions.None, CheckWithBounds);
            AddEditor(m_View.XEndResolution, ValidationType.Custom, Resources.ResolutionOutOfBoundsMessage, ValidationOptions.None, CheckWithBounds);
            AddEditor(m_View.YResolution, ValidationType.Custom, Resources.ResolutionOutOfBoundsMessage, ValidationOptions.None, CheckWithBounds);
            AddEditor(m_View.YEndResolution, ValidationType.Custom, Resources.ResolutionOutOfBoundsMessage, ValidationOptions.None, CheckWithBounds); ;
        }

        /// <summary>
        /// binds the action properties to the respective controls based on type
        /// </summary>
        private void BindControls()
        {
            Action theAction = PropertyHelper.GetActionFromProperties(m_Properties, true);

            m_IsCachedController = new IsCachedController(m_View.IsCached, theAction);

            // Property keys are "EndXResolution" and "EndYResolution", while the controls are
            // named XEndResolution and YEndResolution. The defaults are "Equal" and "0".
            ActionProperty operatorProperty = PropertyHelper.CreateProperty(theAction.ActionProperties, "Operator", "Equal");
            ActionProperty XResolutionProperty = PropertyHelper.CreateProperty(theAction.ActionProperties, "XResolution", "0");
            ActionProperty XEndResolutionProperty = PropertyHelper.CreateProperty(theAction.ActionProperties, "EndXResolution", "0");
            ActionProperty YResolutionProperty = PropertyHelper.CreateProperty(theAction.ActionProperties, "YResolution", "0");
            ActionProperty YEndResolutionProperty = PropertyHelper.CreateProperty(theAction.ActionProperties, "EndYResolution", "0");

            // OnPropertyChanged bindings carry text written by the preset handlers straight into
            // the action properties.
            m_View.XResolution.DataBindings.Add("Text", XResolutionProperty, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            m_View.XEndResolution.DataBindings.Add("Text", XEndResolutionProperty, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            m_View.YResolution.DataBindings.Add("Text", YResolutionProperty, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            m_View.YEndResolution.DataBindings.Add("Text", YEndResolutionProperty, "Value", false, DataSourceUpdateMode.OnPropertyChanged);

            // Runs after the bindings exist, so the preset selections it makes can already update
            // the properties through the edits.
            InitialiseControls(operatorProperty, XResolutionProperty, XEndResolutionProperty, YResolutionProperty, YEndResolutionProperty);
        }

        private void InitialiseControls(
            ActionProperty operatorProperty,
            ActionProperty XResolutionProperty,
            ActionProperty XEndResolutionProperty,
            ActionProperty YResolutionProperty,
            ActionProperty YEndResolutionProperty)
        {
            DisplaySettingsHelper settingsHelper = new DisplaySettingsHelper();

            m_View.AddOperatorValue(new ResolutionChoice(ConditionChoices.Equal));
            m_View.AddOperatorValue(new ResolutionChoice(ConditionChoices.NotEqual));
            m_View.AddOperatorValue(new ResolutionChoice(ConditionChoices.Between));
            m_View.AddOperatorValue(new ResolutionChoice(ConditionChoices.GreaterThanOrEqual));

            // None is added first and as a string, so handlers tell it apart from real presets by
            // testing for DisplayResolution.
            m_View.AddResolutionDefaultsValue(Resources.None);

            // EnumDisplaySettings is called here and again for each Contains check below.
            settingsHelper.EnumDisplaySettings().ForEach(item => m_View.AddResolutionDefaultsValue(item));
            // Subscribed before the initial selections below, so those assignments can run the
            // handlers and set which edits are enabled.
            m_View.ToDefaultResolutionEditValueChangedEvent += OnToDefaultResolutionEditValueChangedEvent;
            m_View.AndDefaultResolutionEditValueChangedEvent += OnAndDefaultResolutionEditValueChangedEvent;

            m_View.ConditionEditValueChangedEvent += Operator_EditValueChanged;

            // An unreadable stored operator falls back to Equal, so the combo always receives a
            // choice.
            m_View.OperatorEditValue = new ResolutionChoice(TryGetConditionChoices(operatorProperty.Value));

            // Builds the stored start and end pairs. Each pair is selected in its preset combo
            // only if it appears in the enumerated list; otherwise None is selected and the values
            // stay manual.
            var toDefaultResolution = new DisplayResolution(XResolutionProperty.Value, YResolutionProperty.Value);
            var AndDefaultResolution = new DisplayResolution(XEndResolutionProperty.Value, YEndResolutionProperty.Value);

            if (settingsHelper.EnumDisplaySettings().Contains(toDefaultResolution))
            {
                m_View.ToDefaultsResolutionEditValue = toDefaultResolution;
            }
            else
            {
                m_View.ToDefaultsResolutionEditValue = Resources.None;
            }

            if (settingsHelper.EnumDisplaySettings().Contains(AndDefaultResolution))
            {
                m_View.AndDefaultsResolutionEditValue = AndDefaultResolution;
            }
            else
            {
                m_View.AndDefaultsResolutionEditValue = Resources.None;
            }
        }

        /// <summary>
        /// Handles the editValueChanged event for the AndDefaultResolution combo box
        /// </summary>
        private void OnAndDefaultResolutionEditValueChangedEvent(object sender, EventArgs e)
        {
            // A DisplayResolution selection disables the end edits and copies its Width and Height
            // into them. The None entry re-enables them.
            var choice = sender as ComboBoxEdit;

            if (choice.SelectedItem is DisplayResolution)
            {
                m_View.EnableEndXYEdits = false;

                var resolution = (DisplayResolution) choice.SelectedItem;

                m_View.XEndResolution.Text = resolution.Width;
                m_View.YEndResolution.Text = resolution.Height;
            }
            else
            {
                m_View.EnableEndXYEdits = true;
            }
        }

        /// <summary>
        /// Handles the editValueChanged event for the ToDefaultResolution combo box
        /// </summary>
        private void OnToDefaultResolutionEditValueChangedEvent(object sender, EventArgs e)
        {
            var comboBox = sender as ComboBoxEdit;

            // Mirrors the end handler for the start edits: a preset fills and locks X/Y, and None
            // unlocks them.
            if (comboBox.SelectedItem is DisplayResolution)
            {
                m_View.EnableXYEdits = false;

                var resolution = (DisplayResolution) comboBox.SelectedItem;

                m_View.XResolution.Text = resolution.Width;
                m_View.YResolution.Text = resolution.Height;
            }
            else
            {
                m_View.EnableXYEdits = true;
            }
        }

        /// <summary>
        /// Parses case-insensitively, so "between" gives Between. A numeric string such as "2" is
        /// accepted by Enum.Parse as the matching underlying value. A null or unknown name throws
        /// and is mapped to Equal.
        /// </summary>
        private ConditionChoices TryGetConditionChoices(string value)
        {
            try
            {
                return (ConditionChoices) Enum.Parse(typeof (ConditionChoices), value, true);
            }
            catch
            {
                return ConditionChoices.Equal;
            }
        }

        #region IPlugInActionPage Members

        /// <summary>
        /// create the UserControl to display the dialog view
        /// </summary>
        public void CreateView()
        {
            // BindControls must run before AddCustomValidation because the validation registers
            // the edits that binding has just set up.
            if (m_Properties != null)
            {
                m_View = new ClientScreenResolutionView();
                BindControls();
                m_View.TypeLabel = Session.ClientScreenResolutionActionTitle;
                m_View.DescriptionLabel = Session.ClientScreenResolutionDescription;
                AddCustomValidation();
            }
        }

        /// <summary>
        /// destroy the UserControl
        /// </summary>
        public void DestroyView()
        {
            // Requires a view created by CreateView.
            m_View.Dispose();
            m_View = null;
        }

        /// <summary>
        /// returns the page name for the dialog
        /// </summary>
        public string PageName
        {
            get { return Session.ClientScreenResolutionPageName; }
        }

        /// <summary>
        /// set the Properties parameter to store the list of strings passed to the dialog
        /// </summary>
        public object Properties
        {
            set { m_Properties = value; }
        }

        /// <summary>
        /// returns the dialog display
        /// </summary>
        public UserControl View
        {
            get { return m_View; }
        }

        #endregion
    }
}
