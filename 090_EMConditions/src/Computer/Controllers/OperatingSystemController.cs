/*
 * Runs the dialog page that edits an operating-system condition. CreateView builds the view and
 * fills its lists from the OSConfiguration XML resource, or from built-in defaults if reading it
 * throws. It then binds the controls to the action's properties, attaches change handlers and
 * registers validation, in that order. The version, service pack, edition, CPU and
 * terminal-services boxes are bound to their properties directly, while the two operator lists
 * show descriptions and their handlers store the matching ConditionChoices name. CheckEdition
 * flags an edition chosen without a specific version, and ValidateBuildNumber requires an unsigned
 * whole number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;

using CommonClasses;

using DevExpress.XtraEditors;

using EMConditions.Computer.Views;
using EMConditions.Helpers;
using Resources = EMConditions.Properties.Resources;

using PlugInActions;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;

using UEM;

namespace EMConditions.Computer.Controllers
{
    public class OperatingSystemController : ValidPage, IPlugInActionPage
    {
        #region Fields (11)
        /// <summary>
        /// Stored and shown for "no restriction"; it is the first entry of the version, service
        /// pack, edition, CPU and terminal-services lists.
        /// </summary>
        public const string All = "Any";
        public const string ArchitectureProperty = "Architecture";
        public const string BuildNumberOperatorProperty = "BuildNumberOperator";
        public const string BuildNumberProperty = "BuildNumber";
        public const string EditionProperty = "Edition";
        /// <summary>
        /// Service-pack choice for "no service pack"; LoadOptions adds it only when asked to, which
        /// happens for the service-pack list alone.
        /// </summary>
        public const string Empty = "None";
        public const string OperatorPorperty = "Operator";
        public const string ServicePackProperty = "ServicePack";
        public const string TSCapaibiltyProperty = "TSEnabled";
        public const string VersionProperty = "Version";
        private readonly ParentConsole m_ParentConsole;
        #endregion Fields

        #region Constructors (1)

        public OperatingSystemController(ParentConsole parentConsole)
        {
            m_ParentConsole = parentConsole;
        }

        #endregion Constructors

        #region Public Methods (2)

        public void CreateView()
        {
            m_View = new OperatingSystemView()
                         {
                             InstructionText = Computer.OSInstructionText, 
                             TitleLabel = Computer.OSTitle
                         };

            // Operator lists are filled before BindControls, which looks up the stored choices in
            // them.
            LoadOperators();

            try
            {
                var doc = XDocument.Parse(Computer.OSConfiguration);
                // Version names come from each Versions/Version element's Name attribute, with
                // duplicates dropped and Any put first; the Version box itself is filled later in
                // BindControls.
                _osNames = (from element in doc.Root.XPathSelectElements("Versions/Version")
                            select element.Attribute("Name").Value).Distinct().ToList();
                _osNames.Insert(0, All);
                // Only the service-pack list gets the extra None entry.
                LoadOptions(m_View.ServicePack, doc.Root, "ServicePacks/ServicePack", true);
                LoadOptions(m_View.Edition, doc.Root, "Editions/Edition", false);
                LoadOptions(m_View.CpuArchitecture, doc.Root, "CPUS/CPU", false);
            }
            catch (Exception)
            {
                // Any parse or lookup failure falls back to the built-in lists. _osNames then
                // stays null, and GetOsNames falls back to the default versions in BindControls.
                LoadDefaults();
            }

            LoadTSCapabilities();

            m_View.ResetUI();

            BindControls();
            // Handlers are attached after BindControls, so the selections it restores do not fire
            // them or write back to the action.
            RegisterEventHandlers();
            // Version must not be blank, and BuildNumber is checked by ValidateBuildNumber.
            AddValidation();
        }

        public void DestroyView()
        {
            m_View.Dispose();
            m_View = null;
        }

        public string PageName
        {
            get { return Computer.OSPageName; }
        }

        public object Properties
        {
            set { m_Properties = value; }
        }

        public UserControl View
        {
            get { return m_View; }
        }

        #endregion Public Methods

        #region Private Methods (19)

        private void BindControls()
        {
            var theAction = PropertyHelper.GetActionFromProperties(m_Properties, true);

            ActionProperty operatorProp = null;
            ActionProperty matchVersionProp = null;
            ActionProperty buildNumberOperatorProp = null;
            ActionProperty buildNumberProp = null;
            ActionProperty spProp = null;
            ActionProperty editionProp = null;
            ActionProperty cpuProp = null;
            ActionProperty tsCapaibiltyProp = null;

            // Kept for the change handlers, which write the operator and build-number choices
            // through it.
            m_Action = theAction;

            // Each property is requested with a default: Equal for Operator, None for
            // BuildNumberOperator, none for BuildNumber, and Any for the rest.
            operatorProp = PropertyHelper.CreateProperty(theAction.ActionProperties, OperatorPorperty, ConditionChoices.Equal.ToString());
            matchVersionProp = PropertyHelper.CreateProperty(theAction.ActionProperties, VersionProperty, All);
            buildNumberOperatorProp = PropertyHelper.CreateProperty(theAction.ActionProperties, BuildNumberOperatorProperty, ConditionChoices.None.ToString());
            buildNumberProp = PropertyHelper.CreateProperty(theAction.ActionProperties, BuildNumberProperty);
            spProp = PropertyHelper.CreateProperty(theAction.ActionProperties, ServicePackProperty, All);
            editionProp = PropertyHelper.CreateProperty(theAction.ActionProperties, EditionProperty, All);
            cpuProp = PropertyHelper.CreateProperty(theAction.ActionProperties, ArchitectureProperty, All);
            tsCapaibiltyProp = PropertyHelper.CreateProperty(theAction.ActionProperties, TSCapaibiltyProperty, All);

            // These five boxes show the stored text as it is, so they are data-bound; the operator
            // boxes are not, because they display descriptions rather than enum names.
            m_View.Version.DataBindings.Add("Text", matchVersionProp, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            m_View.ServicePack.DataBindings.Add("Text", spProp, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            m_View.Edition.DataBindings.Add("Text", editionProp, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            m_View.CpuArchitecture.DataBindings.Add("Text", cpuProp, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            m_View.TSCapabilities.DataBindings.Add("Text", tsCapaibiltyProp, "Value", false, DataSourceUpdateMode.OnPropertyChanged);

            // Cleared first because LoadDefaults may already have filled it; GetOsNames supplies
            // the list that is actually shown.
            m_View.Version.Properties.Items.Clear();
            m_View.Version.Properties.Items.AddRange(GetOsNames(matchVersionProp.Value));
            ReloadOperator(operatorProp);
            ReloadProperty(m_View.Version, matchVersionProp);
            ReloadBuildNumberOperator(buildNumberOperatorProp);
            ReloadBuildNumberProperty(buildNumberProp);
            ReloadProperty(m_View.ServicePack, spProp);
            ReloadProperty(m_View.Edition, editionProp);
            ReloadProperty(m_View.CpuArchitecture, cpuProp);
            ReloadProperty(m_View.TSCapabilities, tsCapaibiltyProp);

            // In the Restrictions console the condition is always cached.
            if (m_ParentConsole == ParentConsole.Restrictions)
            {
                theAction.IsCached = IsCachedMode.On;
            }
        }

        private ICollection GetOsNames(string version)
        {
            // Uses osDefaults when the XML could not be read.
            var items = _osNames ?? osDefaults;
            // Windows Server 2008 is offered only to a condition already set to it, compared
            // ignoring case. For example, a stored "Windows 10" removes it from the list, while a
            // null version keeps it. Filtering builds a new list and leaves the source intact.
            if (version != null && !version.Equals("Windows Server 2008", StringComparison.CurrentCultureIgnoreCase))
            {
                items = items.Where(obj => !obj.Equals("Windows Server 2008", StringComparison.CurrentCultureIgnoreCase)).ToList();
            }

            return items;
        }

        private void ReloadProperty(ComboBoxEdit propertyCombo, ActionProperty property)
        {
            if (!string.IsNullOrEmpty(property.Value))
            {
                // A value that is not in the list leaves the current selection unchanged.
                int itemIndex = propertyCombo.Properties.Items.IndexOf(property.Value);
                if (itemIndex != -1)
                {
                    propertyCombo.SelectedIndex = itemIndex;
                }
            }
        }

        private void ReloadOperator(ActionProperty matchProperty)
        {
            // Translates the stored enum name into its description; IndexOf gives -1 when that
            // description is not one of the two list entries.
            m_View.Operators.SelectedIndex = operators.IndexOf(ConfigurationChoicesStrings.Description(Utilities.ConvertConditionChoicesStringToId(matchProperty.Value)));
        }

        private void ReloadBuildNumberOperator(ActionProperty operatorProperty)
        {
            // Single requires the stored value to match exactly one of the six enum names; any
            // other value throws InvalidOperationException.
            m_View.BuildNumberOperators.EditValue = ConditionChoiceToDescription(
                _buildNumberOperators.Single(
                    o =>
                    o.ToString() == operatorProperty.Value));

            // The build-number box is enabled only while an operator other than None is chosen.
            BuildNumberControlUpdateEnabled();
        }

        private void ReloadBuildNumberProperty(ActionProperty property)
        {
            if (!string.IsNullOrEmpty(property.Value))
            {
                m_View.BuildNumber.EditValue = property.Value;
            }
            else
            {
                // Keeps EditValue a string, since the handlers and ValidateBuildNumber call
                // ToString on it.
                m_View.BuildNumber.EditValue = string.Empty;
            }
        }

        private void LoadOptions(ComboBoxEdit control, XElement xElement, string xPath, bool addEmpty)
        {
            // Any is added first and, when addEmpty is set, None second, ahead of the XML values.
            control.Properties.Items.Add(All);
            if (addEmpty)
            {
                control.Properties.Items.Add(Empty);
            }

            // Each matching element contributes its text value in document order; duplicates are
            // not removed here.
            control.Properties.Items.AddRange((from element in xElement.XPathSelectElements(xPath)
                                               select element.Value).ToList());
        }

        private void LoadTSCapabilities()
        {
            m_View.TSCapabilities.Properties.Items.Add(All);
            m_View.TSCapabilities.Properties.Items.Add("Yes");
            m_View.TSCapabilities.Properties.Items.Add("No");
        }

        private void RegisterEventHandlers()
        {
            m_View.Operators.SelectedIndexChanged += Operators_SelectedIndexChanged;
            m_View.Edition.SelectedIndexChanged += Edition_SelectedIndexChanged;
            m_View.Version.SelectedIndexChanged += Version_SelectedIndexChanged;
            m_View.BuildNumberOperators.SelectedIndexChanged += BuildNumberOperators_SelectedIndexChanged;
            m_View.BuildNumber.EditValueChanged += BuildNumber_EditValueChanged;
        }

        private void AddValidation()
        {
            AddEditor(m_View.Version, ValidationType.NotBlank, Computer.OSVersionError);
            AddEditor(m_View.BuildNumber, ValidationType.Custom, string.Empty, ValidationOptions.None, ValidateBuildNumber);
        }

        private void LoadDefaults()
        {
            m_View.Version.Properties.Items.AddRange(osDefaults);
            m_View.ServicePack.Properties.Items.AddRange(servicePackDefaults);
            m_View.Edition.Properties.Items.AddRange(editionDefaults);
            m_View.CpuArchitecture.Properties.Items.AddRange(cpuDefaults);
        }

        private void LoadOperators()
        {
            m_View.Operators.Properties.Items.AddRange(operators);
            m_View.BuildNumberOperators.Properties.Items.AddRange(_buildNumberOperators.Select(o => ConditionChoiceToDescription(o)).ToList());
        }

        public bool CheckEdition()
        {
            // Version Any combined with, e.g., Edition "Enterprise" sets the edition error text
            // and returns true. The version and edition change handlers clear that text again.
            if (m_View.Version.Text == All && m_View.Edition.Text != All)
            {
                m_View.Edition.ErrorText = string.Format(Computer.OSEditionError, m_View.Edition.Text);
                return true;
            }
            return false;

        }

        private void BuildNumberControlUpdateEnabled()
        {
            m_View.BuildNumber.Enabled = (m_View.BuildNumberOperators.EditValue).ToString() != ConditionChoiceToDescription(ConditionChoices.None);
        }

        private static void ValidateBuildNumber(object sender, ValidationArgs args)
        {
            // A sender other than a TextEdit leaves args unchanged.
            var buildNumberBox = sender as TextEdit;

            if (buildNumberBox == null)
            {
                return;
            }

            // Empty text gets the specific build-number message.
            if (string.IsNullOrEmpty((buildNumberBox.EditValue).ToString()))
            {
                args.Valid = false;
                args.ErrorMessage = Computer.BuildNumberError;
            }
            else
            {
                uint buildNumber;
                // Only text that parses as a uint is valid: "19045" passes, while "-1", "19045a"
                // and "4294967296" fail.
                args.Valid = uint.TryParse((buildNumberBox.EditValue).ToString(), out buildNumber);
                args.ErrorMessage = Resources.CommonErrorMessage;
            }
        }

        private static string ConditionChoiceToDescription(ConditionChoices value)
        {
            // The choice with underlying value 0 is displayed as Any; every other choice uses its
            // configured description.
            return value == 0 ? All : ConfigurationChoicesStrings.Description(value);
        }
        #endregion Private Methods

        #region Members (4)

        /// <summary>
        /// Sets the order of the build-number operator list; reload looks entries up by enum name
        /// and the change handler by description.
        /// </summary>
        private readonly ConditionChoices[] _buildNumberOperators = new[]
                                                                      {
                                                                          ConditionChoices.None, 
                                                                          ConditionChoices.Equal, 
                                                                          ConditionChoices.LessThan, 
                                                                          ConditionChoices.LessThanOrEqual,
                                                                          ConditionChoices.GreaterThan, 
                                                                          ConditionChoices.GreaterThanOrEqual
                                                                      };

        private readonly List<string> cpuDefaults = new List<string>() { All, "32-bit", "64-bit" };

        private readonly List<string> editionDefaults = new List<string>() { All, "Standard", "Professional", "Education", "Enterprise", "Business", "Ultimate", "Datacenter" };
        /// <summary>
        /// The condition operator offers only Equal and NotEqual.
        /// </summary>
        private readonly List<string> operators = new List<string>() { ConfigurationChoicesStrings.Description(ConditionChoices.Equal), ConfigurationChoicesStrings.Description(ConditionChoices.NotEqual) };
        private readonly List<string> osDefaults = new List<string>() { All, "Windows XP", "Windows Vista", "Windows 7", "Windows 8", "Windows 8.1", "Windows 10", "Windows Server 2003", "Windows Server 2008", "Windows Server 2008 R2" , "Windows 2012"};
        private readonly List<string> servicePackDefaults = new List<string>() { All, "None", "SP1", "SP2", "SP3", "SP4", "SP5" };
        /// <summary>
        /// Null until the XML has been read successfully.
        /// </summary>
        private List<string> _osNames;
        private UEM.Action m_Action;

        private object m_Properties;
        private OperatingSystemView m_View;
        #endregion Members

        #region Input Event Handlers (5)

        private void Operators_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_Action != null)
            {
                // Stores the enum name that matches the chosen description.
                m_Action.ActionProperties[OperatorPorperty].Value = ConfigurationChoicesStrings.ChoiceFromDescription(this.m_View.Operators.Text).ToString();
            }
        }

        private void Version_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_View.Edition.ErrorText = string.Empty;
            // Changing the version clears the build number, which fires
            // BuildNumber_EditValueChanged and empties the stored value too.
            m_View.BuildNumber.EditValue = string.Empty;
        }

        private void Edition_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_View.Edition.ErrorText = string.Empty;
        }

        private void BuildNumberOperators_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_Action != null)
            {
                // Maps the displayed description back to its enum value; Single expects exactly
                // one match among the six.
                var selectedOperator = _buildNumberOperators.Single(o => ConditionChoiceToDescription(o) == (m_View.BuildNumberOperators.EditValue).ToString());
                m_Action.ActionProperties[BuildNumberOperatorProperty].Value = selectedOperator.ToString();
                BuildNumberControlUpdateEnabled();
            }
        }

        private void BuildNumber_EditValueChanged(object sender, EventArgs e)
        {
            m_View.BuildNumber.ErrorText = string.Empty;
            // Keeps the BuildNumber property in step with every edit, since this box is not
            // data-bound.
            m_Action.ActionProperties[BuildNumberProperty].Value = (m_View.BuildNumber.EditValue).ToString();
        }

        #endregion Input Event Handlers
    }
}
