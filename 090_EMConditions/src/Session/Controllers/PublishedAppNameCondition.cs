/*
 * Defines the published-application-name session condition. GetDlgPages supplies one
 * PublishedAppNameController page, and the Properties setter keeps the action or collection being
 * edited. On an OK result, ActionComplete renames each action from its Operator and
 * ApplicationName properties. Cleanup clears the stored properties and the page.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EMConditions.Session.Controllers;
using PlugInActions;
using PlugInActions.Interfaces;
using UEM;
using UEM.Helpers;
using UIFramework.Help;

namespace EMConditions.Session.Controllers
{
	[PlugInAction("UEM.Condition.ClientAppName", ActionTypeFlags.ConditionalSession, 65, false, false)]
	[HelpLink(@"\EMClassic\Condition\PublishedApplicationName")]
	public class PublishedAppNameCondition : PlugInAction
	{
    	object m_Properties = null;
		PublishedAppNameController m_PublishedAppNameController;


		public override string ActionCaption
		{
            get { return Session.PublishedApplicationNameActionCaption; }
		}

		public override string ActionDescription
		{
            get { return Session.PublishedApplicationNameActionDescription; }
		}

		public override Image ActionImage
		{
            get { return Session.published_app_name_16; }
		}

		public override string ActionName
		{
            get { return Session.PublishedApplicationNameActionName; }
		}

		public override Image DisabledActionImage
		{
			get { return Session.published_app_name_16_inactive;  }
		}

		public override object Properties
		{
			set { m_Properties = value;  }
		}

		/// <summary>
		/// Only OK triggers renaming, for every Action in a collection or for a single Action;
		/// other Properties values are ignored.
		/// </summary>
		public override void ActionComplete(DialogResult result)
		{
			if (result == DialogResult.OK)
			{
				if( m_Properties is ActionBaseCollection )
				{
					foreach ( Action action in (m_Properties as ActionBaseCollection) )
					{
						SetText( action );
					}
				}
				else if( m_Properties is Action )
				{																			 
					SetText( m_Properties as Action );
				}
			}
		}

		public override IList<IPlugInActionPage> GetDlgPages()
		{
			List<IPlugInActionPage> pages = new List<IPlugInActionPage>();
      		// This page is created without the console kind, unlike the screen condition pages.
      		m_PublishedAppNameController = new PublishedAppNameController();
			pages.Add( m_PublishedAppNameController );
			return pages;
		}
		
		protected override void Cleanup()
		{
			m_Properties = null;

			if(m_PublishedAppNameController != null)
			{
				// Dispose runs only if the page implements IDisposable; the reference is cleared
				// regardless.
				if( m_PublishedAppNameController is System.IDisposable )
					((System.IDisposable)m_PublishedAppNameController).Dispose();
				m_PublishedAppNameController = null;
			}
		}


		/// <summary>
		/// Query and RegExp operators use the "matches" format, which has no operator text. For
		/// example, Operator "RegExp" with ApplicationName "^calc" fills SetTextMatches2 with
		/// ActionName and "^calc". Any other operator is rendered through its description in
		/// SetTextIs3.
		/// </summary>
		private void SetText( Action theAction )
		{
			string Operator = theAction.ActionProperties["Operator"].Value;
			string ApplicationName = theAction.ActionProperties["ApplicationName"].Value;

			if (Operator == EMConditions.Helpers.ConditionChoices.Query.ToString() || Operator == EMConditions.Helpers.ConditionChoices.RegExp.ToString())
			{
				theAction.Name = string.Format(EMConditions.Properties.Resources.SetTextMatches2, ActionName, ApplicationName);
			}
			else
			{
				theAction.Name = string.Format(EMConditions.Properties.Resources.SetTextIs3, ActionName, EMConditions.Helpers.ConfigurationChoicesStrings.Description(Operator), ApplicationName);	
			}
		}
	}
}
