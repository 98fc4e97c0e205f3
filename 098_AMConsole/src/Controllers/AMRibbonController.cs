/*
 * Gives the base ribbon controller one RibbonManager, created with this controller and returned on
 * every read of the RibbonManager property.
 */
using AMConsole.Ribbon;
using DevExpress.Utils;
using UIFramework.Interfaces;
using UIFramework.Controllers;

namespace AMConsole.Controllers
{
    public class AMRibbonController : RibbonController
    {
        private readonly RibbonManager ribbonManager = new RibbonManager();

        protected override IRibbonManager RibbonManager
        {
            get { return ribbonManager; }
        }       
    }
}
