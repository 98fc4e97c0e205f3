/*
 * Event data for onQueryContinue: the ConnectionManagerState being reported and a Cancel flag,
 * false at construction, that a handler can set.
 */
using System;

namespace ValroTro.Aom.BranchManagement
{
	public delegate void onQueryContinue(object sender, QueryContinueArgs queryArgs);

	#region QueryContinueArgs

	public class QueryContinueArgs:EventArgs
	{
		#region Public constructors

		public QueryContinueArgs(ConnectionManagerState state)
		{
			State = state;
			Cancel = false;
		}

		#endregion

		#region Public fields

		public readonly ConnectionManagerState State;
		public bool Cancel;
		#endregion
	}

	#endregion
}
