/*
 * Provides the single page of the is-VDI condition by reusing the IsAdministratorView check-box
 * page and relabelling it. CreateView builds the view only after Properties is set. It binds the
 * check box to the action's Equal property, hides the cache option for the Client console and sets
 * the captions. Equal is stored as text, so the binding's Format and Parse handlers convert
 * between the string in the action and the check box's bool. Unlike the other computer pages, no
 * validators are registered.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using UEM;
using UEM.Helpers;
using PlugInActions;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;
using EMConditions.Helpers;
using EMConditions.CommonController;
using EMConditions.User.Views;
using CommonClasses;
using Action = UEM.Action;

namespace EMConditions.Computer.Controllers
{
    internal class ComputerIsVDIController : IPlugInActionPage
    {
        private readonly ParentConsole m_ParentConsole = ParentConsole.Generic;
        /// <summary>
        /// Keeps the IsCached binding controller referenced while the page lives.
        /// </summary>
        private IsCachedController m_IsCachedController = null;
        private object m_Properties;
        private IsAdministratorView m_View;

        public ComputerIsVDIController(ParentConsole parentConsole)
        {
            m_ParentConsole = parentConsole;
        }

        #region IPlugInActionPage
        public void CreateView()
        {

            // Without properties no view is made, and View returns null.
            if (m_Properties != null)
            {
                m_View = new IsAdministratorView();
                BindControls();
                HideControls();
                // The reused view's button and labels get the VDI texts.
                m_View.AdminButton.Text = Computer.IsVDICaption;
                m_View.TypeLabel.Text = Computer.IsVDICaption;
                m_View.DescriptionLabel.Text = Computer.IsVDIActionDescription;
            }
        }

        public void DestroyView()
        {
            m_View.Dispose();
            m_View = null;
        }


        public string PageName
        {
            get
            {
                return Computer.IsVDICaption;
            }
        }

        public object Properties
        {
            set { m_Properties = value; }
        }

        public UserControl View
        {
            get
            {
                return m_View;
            }
        }
        #endregion

        #region private functions
        private void BindControls()
        {
            Action action = PropertyHelper.GetActionFromProperties(m_Properties, true);
            // IsCached is bound for every console; HideControls later hides it for the Client
            // console.
            m_IsCachedController = new IsCachedController(m_View.IsCached, action);

            // false.ToString() gives "False", so a newly supplied Equal property starts unchecked;
            // "Boolean" is passed as its type.
            ActionProperty actionProperty = PropertyHelper.CreateProperty(action.ActionProperties, "Equal", false.ToString(), "Boolean");

            // Equal
            Binding equalBindings = m_View.AdminButton.DataBindings.Add("Checked", actionProperty, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            equalBindings.Format += new ConvertEventHandler(equalBindings_Format);
            equalBindings.Parse += new ConvertEventHandler(equalBindings_Parse);
        }

        /// <summary>
        /// this method takes care the ConversionFailedException (i.e. from the empty string to bool)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void equalBindings_Format(object sender, ConvertEventArgs e)
        {
            try
            {
                // Turns the stored string into the check box's bool, e.g. "True" gives true. An
                // empty string throws FormatException and is shown as false.
                e.Value = System.Convert.ChangeType(e.Value, e.DesiredType);
            }
            catch (FormatException)
            {
                // A bool value of false is a valid value to be in the Action property
                if (e.DesiredType == typeof(bool))
                {
                    e.Value = false;
                }
                else
                {
                    // A failed conversion to any type other than bool yields null.
                    e.Value = null;
                }
            }
        }

        private void equalBindings_Parse(object sender, ConvertEventArgs e)
        {
            // Writes the check box value back as "True" or "False", the text the condition's
            // SetText compares against.
            e.Value = e.Value.ToString();
        }

        /// <summary>
        /// Some controls are only defined for a certain console, this method removes
        /// any controls that are not applicable for the current console
        /// </summary>
        private void HideControls()
        {
            if (m_ParentConsole == ParentConsole.Client)
            {
                m_View.IsCached.Visible = false;
            }
        }
        #endregion
    }
}
