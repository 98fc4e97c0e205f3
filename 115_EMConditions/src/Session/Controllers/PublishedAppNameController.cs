/*
 * Drives the published application name page. It reads the condition's action from the properties
 * it is given, builds a NameGroupMembershipView, and ties the page's controls to the action's
 * Operator and ApplicationName properties. Properties must be set before CreateView, because with
 * none no view is built and View stays null. The name goes through data binding, while the
 * operator is written by an event handler, because the combo shows descriptions and the property
 * holds the choice name. DestroyView, also reached through Dispose, unhooks that handler and
 * releases the view.
 */
using System;
using System.Windows.Forms;
using CommonClasses;
using EMConditions.CommonController;
using EMConditions.CommonViews;
using EMConditions.Helpers;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;
using UEM;
using Action = UEM.Action;

namespace EMConditions.Session.Controllers
{
    /// <summary>
    /// The page of the published application name condition: the name of the published
    /// application the session runs, compared as equal, not equal or by regular expression. It
    /// writes the "Operator" and "ApplicationName" properties the condition names itself from.
    /// </summary>
    class PublishedAppNameController : ValidPage, IPlugInActionPage, IDisposable
    {
        private IsCachedController m_IsCachedController;
        private object m_Properties;
        private NameGroupMembershipView m_View;

        public void CreateView()
        {
            // Without properties there is nothing to bind, so no view is built.
            if (m_Properties != null)
            {
                m_View = new NameGroupMembershipView();
                m_View.TypeLabel.Text = Session.PublishedApplicationNameTitle;
                m_View.DescriptionLabel.Text = Session.PublishedApplicationNameDescription;
                BindControls();
                // Runs after BindControls, so the match box already holds its text. From then on
                // the page is not valid while the name is blank.
                AddEditor(m_View.Match, ValidationType.NotBlank, Session.PublishedApplicationNameErrorMessage);
            }
        }

        public void DestroyView()
        {
            if (m_View != null)
            {
                // Unhooking before disposing stops a late value change from writing to the action.
                // The null check makes a second call do nothing.
                m_View.Operator.EditValueChanged -= Operator_EditValueChanged;
                m_View.Dispose();
                m_View = null;
            }
        }

        public string PageName
        {
            get { return Session.PublishedApplicationNamePageName; }
        }

        public object Properties
        {
            set { m_Properties = value; }
        }

        public UserControl View
        {
            get { return m_View; }
        }

        public void Dispose()
        {
            DestroyView();
        }

        private void BindControls()
        {
            Action action = PropertyHelper.GetActionFromProperties(m_Properties, true);

            m_IsCachedController = new IsCachedController(m_View.IsCached, action);

            // CreateProperty is given Equal as the default operator; the name gets no default.
            ActionProperty operatorProperty = action.ActionProperties.CreateProperty("Operator", ConditionChoices.Equal.ToString());
            ActionProperty applicationNameProperty = action.ActionProperties.CreateProperty("ApplicationName");

            // The name is typed, not picked, and there is no directory query for it.
            m_View.Query.Visible = false;
            m_View.MatchCase.Visible = false;

            m_View.Operator.Properties.Items.Add(ConfigurationChoicesStrings.Description(ConditionChoices.Equal));
            m_View.Operator.Properties.Items.Add(ConfigurationChoicesStrings.Description(ConditionChoices.NotEqual));
            m_View.Operator.Properties.Items.Add(ConfigurationChoicesStrings.Description(ConditionChoices.RegExp));

            // A stored value that converts to None falls back to Equal, so the combo starts on
            // Equal. A stored RegExp shows the RegExp description.
            m_View.Operator.EditValue = ConfigurationChoicesStrings.Description(operatorProperty.Value.ConvertConditionChoicesStringToId() == ConditionChoices.None
                ? ConditionChoices.Equal
                : operatorProperty.Value.ConvertConditionChoicesStringToId());
            // Subscribed only after the first value is set, so that initial assignment is not
            // written back to the action.
            m_View.Operator.EditValueChanged += Operator_EditValueChanged;

            m_View.Match.Text = applicationNameProperty.Value;
            // The text is set before binding. OnPropertyChanged then writes each keystroke to the
            // property's Value.
            m_View.Match.DataBindings.Add("Text", applicationNameProperty, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        private void Operator_EditValueChanged(object sender, EventArgs e)
        {
            // If no action comes back, the change stays on screen only.
            Action action = PropertyHelper.GetActionFromProperties(m_Properties, false);
            if (action != null)
            {
                // The shown description is mapped back to its choice, and the choice's name is
                // what gets stored.
                action.ActionProperties["Operator"].Value = ConfigurationChoicesStrings.ChoiceFromDescription(m_View.Operator.Text).ToString();
            }
        }
    }
}
