/*
 * Drives a settings page for a MAC address condition. CreateView builds the view only after
 * Properties has been set, then binds the Operator list and the Match text box to the action's
 * Operator and MACAddress properties. It then hands the Match box to a
 * MacAddressControlController. The Operator list shows descriptions while the property stores the
 * ConditionChoices name, so Operator_EditValueChanged translates on each change; Match is written
 * straight through data binding. DestroyView expects a view created by CreateView.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using CommonClasses;

using EMConditions.CommonController;
using EMConditions.Computer.Views;
using EMConditions.Helpers;

using PlugInActions;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;

using UEM;

using ParentConsole = PlugInActions.ParentConsole;

namespace EMConditions.Computer.Controllers
{
    public class MACAddressController : ValidPage, IPlugInActionPage
    {
        private readonly ParentConsole m_ParentConsole;
        private IsCachedController m_IsCachedController;
        private MacAddressControlController m_MacAddressControlController;
        /// <summary>
        /// Set by the host before CreateView. It holds either one UEM.Action or an
        /// ActionBaseCollection, and CreateView does nothing while it is null.
        /// </summary>
        private object m_Properties;

        private MACAddressView m_View;

        public MACAddressController(ParentConsole parentConsole)
        {
            m_ParentConsole = parentConsole;
        }

        #region IPlugInActionPage Members

        public void CreateView()
        {
            if (m_Properties != null)
            {
                m_View = new MACAddressView();
                BindControls();
                m_View.TypeLabel.Text = Computer.MACAddressActionTitle;
                m_View.DescriptionLabel.Text = Computer.MACAddressDescription;
                // Created after BindControls has bound Match; it receives the view, the Match box,
                // this page and the ":" string.
                m_MacAddressControlController = new MacAddressControlController(m_View, m_View.Match, this, ":");
            }
        }

        public void DestroyView()
        {
            m_View.Dispose();
            m_View = null;
        }

        public string PageName
        {
            get { return Computer.MACAddressPageName; }
        }

        public object Properties
        {
            set { m_Properties = value; }
        }

        public UserControl View
        {
            get { return m_View; }
        }

        #endregion

        protected void Operator_EditValueChanged(object sender, EventArgs param)
        {
            UEM.Action action;
            // For a collection, only the first entry, cast to UEM.Action, receives the new
            // operator; if no action results, the property is left untouched.
            if (m_Properties is ActionBaseCollection)
            {
                action = (((ActionBaseCollection)m_Properties)[0]) as UEM.Action;
            }
            else
            {
                action = m_Properties as UEM.Action;
            }
            if (action != null)
            {
                // Maps the shown description back to its ConditionChoices value and stores the
                // enum name, e.g. the Equal description becomes "Equal".
                action.ActionProperties["Operator"].Value = ConfigurationChoicesStrings.ChoiceFromDescription(m_View.Operator.Text).ToString();
            }
        }

        private void BindControls()
        {
            UEM.Action theAction = PropertyHelper.GetActionFromProperties(m_Properties, true);
            ActionProperty opProp = null;
            ActionProperty matchProp = null;
            m_IsCachedController = new IsCachedController(m_View.IsCached, theAction);
            // In the Restrictions console the cache option is hidden and forced on.
            if (this.m_ParentConsole == ParentConsole.Restrictions)
            {
                m_View.IsCached.Visible = false;
                m_View.IsCached.Checked = true;
            }
            // Operator is given Equal's name as its default; MACAddress is requested with no
            // default value.
            opProp = PropertyHelper.CreateProperty(theAction.ActionProperties, "Operator", ConditionChoices.Equal.ToString());
            matchProp = PropertyHelper.CreateProperty(theAction.ActionProperties, "MACAddress");
            m_View.Operator.Properties.Items.Add(ConfigurationChoicesStrings.Description(ConditionChoices.Equal));
            m_View.Operator.Properties.Items.Add(ConfigurationChoicesStrings.Description(ConditionChoices.NotEqual));
            // The handler is attached before EditValue is set, so loading the stored operator also
            // runs it and writes the enum name back to the action.
            m_View.Operator.EditValueChanged += Operator_EditValueChanged;
            m_View.Operator.EditValue = ConfigurationChoicesStrings.Description(Utilities.ConvertConditionChoicesStringToId(opProp.Value));
            // OnPropertyChanged pushes each change of the Match text into the MACAddress value at
            // once, not only when the box is validated.
            m_View.Match.DataBindings.Add("Text", matchProp, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
        }
    }
}
