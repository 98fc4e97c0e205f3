/*
 * Event data for onQueryBuildVersion: the sender, an application and an actual build version
 * string, and a Handled flag that starts false for handlers to set.
 */
using System;

namespace ValroTro.Aom.BranchManagement
{
	public delegate void onQueryBuildVersion(object sender, QueryBuildVersionArgs e);

	#region QueryBuildVersionArgs

	public class QueryBuildVersionArgs : EventArgs
	{
		#region Public constructors

		public QueryBuildVersionArgs(object sender)
		{
			Sender = sender;
			Handled = false;
		}

		#endregion

		#region Public fields

		public readonly object Sender;
		public string ApplicationBuildVersion;
		public string ActualBuildVersion;
		public bool Handled;

		#endregion
	}

	#endregion
}
