using System.ComponentModel.Design;
using System.IO;
using DevExpress.XtraBars;
using UIFramework.Interfaces;
using UIFramework.Ribbons.Command;
using UIFramework.SuperTips;

namespace UIFramework.Controllers
{
	/// <summary>
	/// An implementation of a controller that implements ISuperTipsSupportService to support activation of a help via SuperTips.
	/// </summary>
	public class SuperTipsController : BaseController, ISuperTipsSupportService
	{
		protected SimpleCommand editSuperTips;
		protected SimpleCommand exportSuperTips;
		protected SimpleCommand importSuperTips;

		protected IMainViewController mainViewController;
		protected IRibbonController ribbonController;

		/// <summary>
		/// Fields are assigned before the null check, so a null mainViewController throws only
		/// after they are set.
		/// </summary>
		public SuperTipsController(IRibbonController ribbonController, IMainViewController mainViewController)
		{
			this.ribbonController = ribbonController;
			this.mainViewController = mainViewController;

			if (mainViewController == null)
				throw new System.ArgumentNullException("mainViewController");

			// Registers itself as ISuperTipsSupportService when the site offers a service
			// container; without one it registers nothing.
			IServiceContainer sc = mainViewController.Site.GetService(typeof(IServiceContainer)) as IServiceContainer;
			if (sc != null)
				sc.AddService(typeof(ISuperTipsSupportService), this);
		}

		/// <summary>
		/// Imports the configuration for the SuperTips
		/// </summary>
		/// <param name="xmlStream">The stream from which to load the XML configuration</param>
		public void LoadSuperTipsXml(Stream xmlStream)
		{
			InternalImportSuperTipConfiguration(xmlStream);
		}

		/// <summary>
		/// Specific implementation of the WireRibbon that in this case does nothing.
		/// </summary>
		public override void WireRibbon()
		{
		}

		/// <summary>
		/// Override that imports the configuration for the SuperTips
		/// </summary>
		/// <param name="xmlStream">The stream from which to load the XML configuration</param>
		protected virtual void InternalImportSuperTipConfiguration(Stream xmlStream)
		{
			SuperTipDefinition[] tipDefinitions = SuperTipDefinition.ParseXml(xmlStream).ToArray();
			foreach (SuperTipDefinition tipDefinition in tipDefinitions)
			{
                // Definitions whose ControlId matches no ribbon item, or that name something other
                // than a BarItem, are skipped.
                System.ComponentModel.Component control = ribbonController.GetControl(tipDefinition.ControlId);
				if (control != null)
				{
					BarItem item = control as BarItem;
					if (item != null)
						item.SuperTip = SuperTipHelpers.GetTipFromDefinition(tipDefinition);
				}
			}
		}
	}
}
