using System;
using System.Collections.Generic;
using System.Windows.Forms;

using EMConditions.Helpers;

using PlugInActions;
using PlugInActions.Interfaces;
using System.Drawing;
using UEM;
using UEM.Helpers;
using UIFramework.Help;

using Action = UEM.Action;
using Resources = EMConditions.Properties.Resources;

namespace EMConditions.Client.Controllers
{
	/// <summary>
	/// This class handles the actions of the Client Computer Domain condition
	/// </summary>
	[HelpLink(@"\EMClassic\Condition\ClientComputerDomain")]
	[PlugInAction("UEM.Condition.ClientComputerDomainMembership", ActionTypeFlags.ConditionalClient, 95, false, false)]
	public class ClientComputerDomainCondition : PlugInAction
	{
		/// <summary>
		/// Returns the ActionCaption.
		/// </summary>
		public override string ActionCaption
		{
			get
			{

				return Client.ClientComputerDomainActionCaption;
			}
		}

		/// <summary>
		/// Returns the ActionDescription.
		/// </summary>
		public override string ActionDescription
		{
			get
			{
				return Client.ClientComputerDomainActionDescription;
			}
		}

		/// <summary>
		/// Returns the Action Image.
		/// </summary>
		public override Image ActionImage
		{
			get
			{
				return Client.client_computer_domain_16;
			}
		}

		/// <summary>
		/// Returns the ActionName.
		/// </summary>
		public override string ActionName
		{
			get
			{
				return Client.ClientComputerDomainActionName;
			}
		}

		/// <summary>
		/// Returns the Disabled Action Image.
		/// </summary>
		public override Image DisabledActionImage
		{
			get
			{
				return Client.client_computer_domain_16_inactive;
			}
		}

		/// <summary>
		/// Initially set to the ActionBase whilst next set to the ActionProperty.
		/// </summary>
		/// <value></value>
		public override object Properties
		{
			set { m_Properties = value; }
		}

		/// <summary>
		/// This method change UEMConsole action's name after completion of the method.
		/// </summary>
		/// <param name="result">DialogResult</param>
		public override void ActionComplete(DialogResult result)
		{
			// Names are only rewritten when the dialog is confirmed; a cancelled dialog leaves
			// them unchanged.
			if (result == DialogResult.OK)
			{
				if (m_Properties is ActionBaseCollection)
				{
					// A collection holds several actions edited together, so each one is renamed.
					foreach (Action theAction in m_Properties as ActionBaseCollection)
					{
						SetText(theAction);
					}
				}
				else if (m_Properties is Action)
				{
					SetText(m_Properties as Action);
				}
			}
		}

		/// <summary>
		/// This method returns all property page controller classes for the
		/// Client Computer Domain condition sheet.
		/// </summary>
		/// <returns>Returns the list of IPlugInActionPage.</returns>
		public override IList<IPlugInActionPage> GetDlgPages()
		{
			List<IPlugInActionPage> ctrls = new List<IPlugInActionPage>();
			// A new page controller is created on each call and kept so Cleanup can dispose of it.
			m_ComputerDomainController = new ClientComputerDomainController(ParentConsole);

			// Add it to the list
			ctrls.Add(m_ComputerDomainController);

			// Return it
			return ctrls;
		}

		/// <summary>
		/// This method is called to clean up any resources used
		/// by the action if the action has finished.
		/// </summary>
		protected override void Cleanup()
		{
			// Clear out the held action base
			m_Properties = null;

			// Get rid of the controller if one was constructed
			if (m_ComputerDomainController != null)
			{
				// Only disposed when the controller type implements IDisposable.
				if (m_ComputerDomainController is IDisposable)
					((IDisposable)m_ComputerDomainController).Dispose();
				m_ComputerDomainController = null;
			}
		}

        /// <summary>
        /// Set the text of the action in the list view after
        /// the user changes the stuff.
        /// </summary>
        /// <param name="theAction">Action</param>
        private void SetText(Action theAction)
        {
            string textValue = theAction.ActionProperties.Item("DomainName").Value;
            string domain = textValue;
            string query = theAction.ActionProperties.Item("Query").Value;

            // For a distinguished-name style value such as "DC=corp,DC=local" only the text after
            // the first '=' up to the next ',' or '>' is shown, giving "corp"; a value without '='
            // is shown whole.
            int index = textValue.IndexOf('=');
            if (index > 0)
            {
                index++;
                int firstCommaPos = textValue.IndexOfAny(new[] { ',', '>' }, index);
                // When no ',' or '>' follows, the full stored value is kept as the displayed
                // domain.
                if (firstCommaPos > 0)
                {
                    domain = textValue.Substring(index, firstCommaPos - index);
                }
            }

            //Get operator property & set name accordingly
            string choiceString = theAction.ActionProperties.Item("Operator").Value;
            // Query and pattern operators name the condition from the query text, and every other
            // operator from the domain.
            if ((choiceString == ConditionChoices.Query.ToString()) || (choiceString == ConditionChoices.RegExp.ToString()))
                theAction.Name = string.Format(Resources.SetTextMatches2, ActionName, query);
            else
                theAction.Name = string.Format(Resources.SetTextIs3, ActionName, ConfigurationChoicesStrings.Description(choiceString), domain);

        }

        /// <summary>
        /// Reference to the property page controller
        /// </summary>
        private ClientComputerDomainController m_ComputerDomainController;

        /// <summary>
        /// A xml object containing the profile definition.
        /// </summary>
        private object m_Properties;

    }
}
