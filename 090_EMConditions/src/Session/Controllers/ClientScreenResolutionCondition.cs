/*
 * Defines the screen-resolution session condition for the plug-in dialog. GetDlgPages supplies one
 * ClientScreenResolutionController page, and the Properties setter keeps the action or action
 * collection being edited. On an OK result, ActionComplete renames each action from its operator
 * and its X/Y start and end resolution properties. Cleanup clears the stored properties and the
 * page.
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
	[PlugInAction("UEM.Condition.ClientXYRes", ActionTypeFlags.ConditionalSession, 85, false, false)]
	[HelpLink(@"\EMClassic\Condition\ClientScreenResolution")]
	public class ClientScreenResolutionCondition : PlugInAction
	{
		ClientScreenResolutionController _ClientScreenResolutionController;
		object _Properties = null;


		public override string ActionCaption
		{
            get { return Session.ClientScreenResolutionActionCaption; }
		}

		public override string ActionDescription
		{
            get { return Session.ClientScreenResolutionActionDescription; }
		}

		public override Image ActionImage
		{
            get { return Session.client_screen_resolution_16; }
		}

		public override string ActionName
		{
			get { return Session.ClientScreenResolutionActionName;  }
		}

		public override Image DisabledActionImage
		{
			get { return Session.client_screen_resolution_16_inactive;  }
		}

		public override object Properties
		{
			set { _Properties = value;  }
		}

		/// <summary>
		/// Only an OK result renames actions: every Action in a collection, or a single Action; any
		/// other Properties value is ignored.
		/// </summary>
		public override void ActionComplete(DialogResult result)
		{
			if (result == DialogResult.OK)
			{
				if( _Properties is ActionBaseCollection )
				{
					foreach ( Action action in (_Properties as ActionBaseCollection) )
					{
						SetText( action );
					}
				}
				else if( _Properties is Action )
				{																			 
					SetText( _Properties as Action );
				}
			}
		}

		public override IList<IPlugInActionPage> GetDlgPages()
		{
			List<IPlugInActionPage> pages = new List<IPlugInActionPage>();
			// A fresh page is built on each call and kept so that Cleanup can dispose it later.
			_ClientScreenResolutionController = new ClientScreenResolutionController(ParentConsole);
			pages.Add( _ClientScreenResolutionController );
			return pages;
		}

		protected override void Cleanup()
		{
			_Properties = null;

			if(_ClientScreenResolutionController != null)
			{
				// Dispose runs only when the page implements IDisposable, and the field is cleared
				// either way.
				if( _ClientScreenResolutionController is System.IDisposable )
					((System.IDisposable)_ClientScreenResolutionController).Dispose();
				_ClientScreenResolutionController = null;
			}
		}

		/// <summary>
		/// Builds the name from a resource format. For Operator "Between", X "1024", Y "768", EndX
		/// "1920" and EndY "1080", the result is SetTextResolutionIsXAndX6 filled with ActionName,
		/// the description of "Between", "1024", "768", "1920" and "1080".
		/// </summary>
		private void SetText( Action theAction )
		{
			string Operator = theAction.ActionProperties["Operator"].Value;
			string XResolution = theAction.ActionProperties["XResolution"].Value;
			string EndXResolution = theAction.ActionProperties["EndXResolution"].Value;
			string YResolution = theAction.ActionProperties["YResolution"].Value;
			string EndYResolution = theAction.ActionProperties["EndYResolution"].Value;

			if( Operator == "Between" )
			{
				theAction.Name = string.Format(EMConditions.Properties.Resources.SetTextResolutionIsXAndX6, ActionName, EMConditions.Helpers.ConfigurationChoicesStrings.Description(Operator), XResolution, YResolution, EndXResolution, EndYResolution);
			}
			else
			{
				theAction.Name = string.Format(EMConditions.Properties.Resources.SetTextResolutionIsX4, ActionName,  EMConditions.Helpers.ConfigurationChoicesStrings.Description(Operator), XResolution, YResolution);	
			}
		}
	}
}
