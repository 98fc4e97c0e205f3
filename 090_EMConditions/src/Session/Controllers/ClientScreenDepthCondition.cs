/*
 * Defines the colour-depth session condition for the plug-in dialog. GetDlgPages supplies one
 * ClientScreenDepthController page, and the Properties setter keeps the action or action
 * collection being edited. When the dialog closes with OK, ActionComplete rebuilds each action's
 * Name from its Operator, ColourDepth and EndColourDepth properties. Cleanup clears both the
 * stored properties and the page.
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
	[PlugInAction("UEM.Condition.ColorDepth", ActionTypeFlags.ConditionalSession, 90, false, false)]
	[HelpLink(@"\EMClassic\Condition\ClientScreenDepth")]
	public class ClientScreenDepthCondition : PlugInAction
	{
		ClientScreenDepthController _ClientScreenDepthController;
		object _Properties = null;


		public override string ActionCaption
		{
            get { return Session.ClientColourScreenDepthActionCaption; }
		}

		public override string ActionDescription
		{
            get { return Session.ClientColourScreenDepthActionDescription; }
		}

		public override Image ActionImage
		{
     		get { return Session.session_and_clients_16;  }
		}

		public override string ActionName
		{
			get { return Session.ClientColourScreenDepthActionName;  }
		}

		public override Image DisabledActionImage
		{
			get { return Session.session_and_clients_16_inactive;  }
		}

		public override object Properties
		{
			set { _Properties = value;  }
		}

		/// <summary>
		/// Only an OK result renames anything. A collection has every Action in it renamed, a
		/// single Action is renamed on its own, and any other Properties value is ignored.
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
			// A new page is built on every call and kept in the field so that Cleanup can dispose
			// it; the console kind is passed on because the page relabels its operands for the
			// notification console.
			_ClientScreenDepthController = new ClientScreenDepthController(ParentConsole);
			pages.Add( _ClientScreenDepthController );
			return pages;
		}


		protected override void Cleanup()
		{
			_Properties = null;

			if(_ClientScreenDepthController != null)
			{
				// The page is disposed only when it implements IDisposable, but the reference is
				// cleared in either case.
				if( _ClientScreenDepthController is System.IDisposable )
					((System.IDisposable)_ClientScreenDepthController).Dispose();
				_ClientScreenDepthController = null;
			}
		}


		/// <summary>
		/// Builds the display name from a resource format chosen by operator. For Operator "Equal"
		/// and ColourDepth "256 Colors", the result is SetTextIs3 filled with ActionName, the
		/// description of "Equal" and "256 Colors". Unlike the other cases, "Between" passes the
		/// raw operator string and both depths.
		/// </summary>
		private void SetText( Action theAction )
		{
			string Operator = theAction.ActionProperties["Operator"].Value;
			string ColourDepth = theAction.ActionProperties["ColourDepth"].Value;
			string EndColourDepth = theAction.ActionProperties["EndColourDepth"].Value;

			if( Operator == "Between" )
			{
				theAction.Name = string.Format(EMConditions.Properties.Resources.SetTextIsAnd4, ActionName, Operator, ColourDepth, EndColourDepth);
				return;
			}

			// "From" names only the starting depth, so EndColourDepth is not used for it.
			if( Operator == "From" )
			{
				theAction.Name = string.Format(EMConditions.Properties.Resources.SetTextFrom, ActionName, ColourDepth);
				return;
			}
			else
			{
                theAction.Name = string.Format(EMConditions.Properties.Resources.SetTextIs3, ActionName, EMConditions.Helpers.ConfigurationChoicesStrings.Description(Operator), ColourDepth);	
			}
		}
	}
}
