/*
 * Finds a plugin action controller by reflection in the executing assembly. GetSupportedPlugins
 * returns a one-element list holding the first concrete class that implements
 * IPlugInActionController. That class is built with the owner, ribbon controller and finder as
 * constructor arguments. If no such class exists, the list holds a single null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EMConsole.Interfaces;
using UIFramework.Interfaces;

namespace EMActionManager.EM
{
    /// <summary>
    /// Public unique service for IPlugInActionController plugs
    /// </summary>
    static class PlugInService
    {
        public static IEnumerable<IPlugInActionController> GetSupportedPlugins(
            IWin32Window owner, 
            IRibbonController ribbonController,
            IFindPlugInActionController findPlugInActionController)
        {
            return new List<IPlugInActionController> { GetSupportedPlugin(Assembly.GetExecutingAssembly(), owner, ribbonController, findPlugInActionController) };
        }

        private static IPlugInActionController GetSupportedPlugin(
            Assembly assembly, 
            IWin32Window owner, 
            IRibbonController ribbonController,
            IFindPlugInActionController findPlugInActionController)
        {
            var pluginActionType = typeof(IPlugInActionController);
            var parameters = new object[] { owner, ribbonController, findPlugInActionController };

            // Candidates are taken in GetTypes order. Activator picks a constructor that accepts
            // these three arguments, and the as cast gives null for a created object that is not
            // an IPlugInActionController.
            return assembly.GetTypes()
              .Where(type => pluginActionType.IsAssignableFrom(type) && type.IsClass && !type.IsAbstract)
              .Select(type => Activator.CreateInstance(type, parameters) as IPlugInActionController)
              .FirstOrDefault();
        }
    }
}
