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
	/// This class handles the actions of the Client Computer Group condition
	/// </summary>
	[HelpLink(@"\EMClassic\Condition\ClientComputerGroup")]
	[PlugInAction("UEM.Condition.ClientComputerGroup", ActionTypeFlags.ConditionalClient, 100, false, false)]
	public class ClientComputerGroupCondition : PlugInAction
	{
		/// <summary>
		/// Returns the ActionCaption.
		/// </summary>
		public override string ActionCaption
		{
			get
			{
				return Client.ClientComputerGroupActionCaption;
			}
		}

		/// <summary>
		/// Returns the ActionDescription.
		/// </summary>
		public override string ActionDescription
		{
			get
			{
				return Client.ClientComputerGroupActionDescription;
			}
		}

		/// <summary>
		/// Returns the Action Image.
		/// </summary>
		public override Image ActionImage
		{
			get
			{
				return Client.client_computer_group_16;
			}
		}

		/// <summary>
		/// Returns the ActionName.
		/// </summary>
		public override string ActionName
		{
			get
			{
				return Client.ClientComputerGroupActionName;
			}
		}

		/// <summary>
		/// Returns the Disabled Action Image.
		/// </summary>
		public override Image DisabledActionImage
		{
			get
			{
				return Client.client_computer_group_16_inactive;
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
			// Names are only rewritten when the dialog is confirmed.
			if (result == DialogResult.OK)
			{
				if (m_Properties is ActionBaseCollection)
				{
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
		/// Client Computer Group condition sheet.
		/// </summary>
		/// <returns>Returns the list of IPlugInActionPage.</returns>
		public override IList<IPlugInActionPage> GetDlgPages()
		{
			List<IPlugInActionPage> ctrls = new List<IPlugInActionPage>();
			// A new page controller is created on each call and kept so Cleanup can dispose of it.
			m_ComputerGroupController = new ClientComputerGroupController(ParentConsole);

			// Add it to the list
			ctrls.Add(m_ComputerGroupController);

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
			if (m_ComputerGroupController != null)
			{
				if (m_ComputerGroupController is IDisposable)
					((IDisposable)m_ComputerGroupController).Dispose();
				m_ComputerGroupController = null;
			}
		}

        /// <summary>
        /// Set the text of the action in the list view after
        /// the user changes the stuff.
        /// </summary>
        /// <param name="theAction">Action</param>
        private void SetText(Action theAction)
        {
            string textValue = theAction.ActionProperties.Item("GroupName").Value;
            string group = textValue;
            string query = theAction.ActionProperties.Item("Query").Value;

            // A distinguished name such as "CN=Admins,OU=Groups" is shown as "Admins"; a value
            // without '=' is shown whole.
            int index = textValue.IndexOf('=');
            if (index > 0)
            {
                index++;
                int firstCommaPos = textValue.IndexOfAny(new[] { ',', '>' }, index);
                if (firstCommaPos > 0)
                {
                    group = textValue.Substring(index, firstCommaPos - index);
                }
            }

            //Get operator property & set name accordingly
            string choiceString = theAction.ActionProperties.Item("Operator").Value;
            // Only the Query operator names the condition from the query text; the group page
            // offers no pattern operator.
            if (choiceString == ConditionChoices.Query.ToString())
                theAction.Name = string.Format(Resources.SetTextMatches2, ActionName, query);
            else
                theAction.Name = string.Format(Resources.SetTextIs3, ActionName, ConfigurationChoicesStrings.Description(choiceString), group);

        }

        /// <summary>
        /// Reference to the property page controller
        /// </summary>
        private ClientComputerGroupController m_ComputerGroupController;

        /// <summary>
        /// A xml object containing the profile definition.
        /// </summary>
        private object m_Properties;

    }
}
