using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace UIFramework.Containers
{
	/// <summary>
	/// A Container class that has a Privately managed ServiceContainer instead of using the Services of the Site.
	/// </summary>
	public class HostContainer : Container
	{
		protected override object GetService(Type service)
		{
			// Services from the private container win; the site's services are used only when it
			// returns null.
			object o = serviceContainer.GetService(service);
			if (o == null)
			{
				o = base.GetService(service);
			}
			return o;
		}

		protected ServiceContainer serviceContainer = new ServiceContainer();
	}
}
