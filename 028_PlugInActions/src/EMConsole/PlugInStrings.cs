using System;

namespace EMConsole
{
	public static class PlugInStrings
	{
		public static string PlugInext
		{
			// Builds a wildcard filter from the extension resource, e.g. an extension "xyz" gives
			// "*.xyz".
			get { return string.Format("*.{0}", PlugInActions.Resources.ActionExt); }
		}

		/// <summary>
		/// The path to the Plugins and Actions folders
		/// </summary>
		public static string PlugInPath
		{
			// Resolved against the application base directory, not the current working directory.
			get { return string.Format(@"{0}\{1}", AppDomain.CurrentDomain.BaseDirectory, PlugInActions.Resources.ActionsPath); }
		}
	}
}
