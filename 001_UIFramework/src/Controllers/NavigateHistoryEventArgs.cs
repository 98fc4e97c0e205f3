/*
 * Carries a history entry's item, its subitem and an optional tag to the handler that performs the
 * navigation.
 */
using System;

namespace UIFramework.Controllers
{
	public class NavigateHistoryEventArgs<T1, T2> : EventArgs
	{
		private readonly T1 m_Item;

		private readonly T2 m_subitem;

		private readonly object tag;

		public NavigateHistoryEventArgs(T1 item, T2 subitem, object tag)
		{
			m_Item = item;
			m_subitem = subitem;
			this.tag = tag;
		}

		public T1 Item => m_Item;

		public T2 Subitem => m_subitem;

		public object Tag => tag;
	}
}
