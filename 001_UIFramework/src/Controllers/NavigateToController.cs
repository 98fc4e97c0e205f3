using System;

namespace UIFramework.Controllers
{
	#region NavigateTo
	/// <summary>
	/// Object used to store relative navigation information;
	/// </summary>
	public class NavigateTo<T1, T2>
	{
		/// <summary>
		/// Shared by every closed NavigateTo&lt;T1, T2&gt; type; GetHashCode no longer reads it.
		/// </summary>
		private static int hashcode = 0;

		/// <summary>
		/// Assigned once per instance, so two instances never compare equal even with the same
		/// item, subitem and tag.
		/// </summary>
		private System.Guid m_ObjectId = System.Guid.NewGuid();

        /// <summary>
        /// Construct a NavigateTo object.
        /// </summary>
        /// <param name="item">Use <paramref name="item"/> when Navigating to History location.</param>
		public NavigateTo(T1 item)
		{
			this.m_Item = item;
			this.m_subitem = default(T2);
		}
        /// <summary>
        /// Construct a NavigateTo object
        /// </summary>
        /// <param name="item">Navigate to this item.</param>
        /// <param name="subitem">Navigate to a subitem of <paramref name="item"/>, if null navigate to <paramref name="item"/>.</param>
		public NavigateTo(T1 item, T2 subitem)
		{
			this.m_Item = item;
			this.m_subitem = subitem;
		}
        /// <summary>
        /// Construct a NavigateTo object
        /// </summary>
        /// <param name="item">Navigate to this item.</param>
        /// <param name="subitem">Navigate to a subitem of <paramref name="item"/>, if null navigate to <paramref name="item"/>.</param>
        /// <param name="tag">Additional data to help navigate to this history location;</param>
		public NavigateTo(T1 item, T2 subitem, object tag)
		{
			this.m_Item = item;
			this.m_subitem = subitem;
			this.tag = tag;
		}

		public event EventHandler<NavigateHistoryEventArgs<T1, T2>> NavigateToEventHandler
		{
			add { NavigateToEvent += value; }
			remove { NavigateToEvent -= value; }
		}

		private event EventHandler<NavigateHistoryEventArgs<T1, T2>> NavigateToEvent;
        /// <summary>
        /// Gets or sets the item to navigate to.
        /// </summary>
		public T1 Item
		{
			get { return m_Item; }
            set { m_Item = value; }
		}

		private T1 m_Item;

        /// <summary>
        /// Unique ID used to distinguish navigate to instances.
        /// </summary>
		public System.Guid ObjectId
		{
			get { return m_ObjectId; }
		}

        /// <summary>
        /// Gets or sets the subitem to navigate to, if not null subitem takes precendence.
        /// </summary>
		public T2 Subitem
		{
			get { return m_subitem; }
            set { m_subitem = value; }
		}

		private T2 m_subitem;

        private object tag;
        /// <summary>
        /// Gets or Sets application specific data.
        /// </summary>
		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		/// <summary>
		/// Equality needs matching item, subitem, ObjectId and tag; because ObjectId is per
		/// instance, only the same instance passes.
		/// </summary>
		public static bool operator ==(NavigateTo<T1,T2> item1, NavigateTo<T1,T2> item2)
		{
			if (object.ReferenceEquals(item1, item2))
				return true;

			if ((object)item1 == null || (object)item2 == null)
				return false;

			// Item may be null on either side; object.Equals handles that case.
			if (object.Equals(item1.m_Item, item2.m_Item))
				if ((item1.m_subitem != null ? item1.m_subitem.Equals(item2.m_subitem) : true))
					if (item1.m_ObjectId.Equals(item2.m_ObjectId))
						if (item1.tag == null)
							return true;
						else
							return item1.tag.Equals(item2.tag);
			
			return false;
		}

		public static bool operator !=(NavigateTo<T1, T2> item1, NavigateTo<T1, T2> item2)
		{
			return !(item1 == item2);
		}

		public override bool Equals(object obj)
		{
			// Same tests as operator ==, but the null-tolerant checks read the subitem and tag of
			// obj, not of this instance.
			NavigateTo<T1, T2> o = obj as NavigateTo<T1, T2>;
			if ((null != o))
				if (o.m_Item.Equals(m_Item))
					if ((o.m_subitem != null ? o.m_subitem.Equals(m_subitem) : true))
						if (o.m_ObjectId.Equals(m_ObjectId))
							if (o.tag == null ? true : o.tag.Equals(tag))
								return true;
			
			return false;
		}

		public override int GetHashCode()
		{
			// Based on the per-instance ObjectId, which equality also requires to match.
			return m_ObjectId.GetHashCode(); 
		}

		public void GoTo()
		{
			// Does nothing when no handler is subscribed.
			if (NavigateToEvent != null)
				NavigateToEvent(this, new NavigateHistoryEventArgs<T1, T2>(m_Item, m_subitem, tag));
		}
	}
	#endregion NavigateTo

	#region ButtonStateEventArgs
	public class ButtonStateEventArgs : EventArgs
	{
		private readonly bool m_BackState;
		private readonly bool m_ForwardState;

		public ButtonStateEventArgs(bool forwardState, bool backState)
		{
			m_ForwardState = forwardState;
			m_BackState = backState;
		}

		public bool BackState
		{
			get { return m_BackState; }
		}

		public bool ForwardState
		{
			get { return m_ForwardState; }
		}
	}
	#endregion ButtonStateEventArgs

	/// <summary>
	/// Keeps back and forward history in a circular buffer and reports button state through
	/// SetButtonStatusEventHandler.
	/// </summary>
	public class NavigationController<T1, T2>
	{
		private readonly global::UIFramework.CircularBuffer.CircularBufferNavigation<NavigateTo<T1, T2>> m_buffer;

		private bool isSuspended = false;
		/// <summary>
		/// Set while moving through history, so the GoTo handlers that call AddItem do not push the
		/// location they are restoring.
		/// </summary>
		private bool m_InOperation = false;
        
		public NavigationController(int size)
		{
			m_buffer = new global::UIFramework.CircularBuffer.CircularBufferNavigation<NavigateTo<T1, T2>>(size);
		}

        public event EventHandler<ButtonStateEventArgs> SetButtonStatusEventHandler;

        public void AddItem(NavigateTo<T1, T2> item)
		{
            // Items added during navigation or while suspended are dropped, not queued.
            if (m_InOperation || isSuspended)
                return;

			// Skips an item equal to the last entry; with per-instance ObjectIds this only happens
			// for the same instance.
			if (item != m_buffer.Last)
			{
				m_buffer.AddItem(item);
				SetButtonUpdate(CanNavigateForward(), CanNavigateBack());
			}
		}

        public bool CanNavigateBack()
		{
			return m_buffer.CanGoBack();
		}

        public bool CanNavigateForward()
		{
			return m_buffer.CanGoForward();
		}

        public void Goto(NavigateTo<T1, T2> objPath, global::UIFramework.CircularBuffer.Direction direction)
		{
            if (objPath == null)
                throw new ArgumentNullException("objPath");

			// No try/finally here, so if a handler throws, m_InOperation stays true and AddItem
			// ignores everything after that.
			m_InOperation = true;

			// GoTo and the button update only run when SetAt accepts the position.
			if (m_buffer.SetAt(objPath, direction))
			{
				objPath.GoTo();
				SetButtonUpdate(CanNavigateForward(), CanNavigateBack());
			}
			m_InOperation = false;
		}

        public void NavigateBack(object sender, EventArgs e)
		{
			// Same guard as Goto, with no try/finally around it.
			m_InOperation = true;

			NavigateTo<T1, T2> temp = m_buffer.Back();

			// Back returns null when there is nothing to go back to, and then nothing happens.
			if (null != temp)
			{
				temp.GoTo();
				SetButtonUpdate(CanNavigateForward(), CanNavigateBack());
			}
			m_InOperation = false;
		}

        public System.Collections.Generic.IList<NavigateTo<T1, T2>> NavigateBackHistory()
		{
			return m_buffer.BackHistory();
		}

        public void NavigateForward(object sender, EventArgs e)
		{
			m_InOperation = true;

			NavigateTo<T1, T2> temp = m_buffer.Forward();

			if (null != temp)
			{
				temp.GoTo();
				SetButtonUpdate(CanNavigateForward(), CanNavigateBack());
			}

			m_InOperation = false;
		}

        public System.Collections.Generic.IList<NavigateTo<T1, T2>> NavigateForwardHistory()
		{
			return m_buffer.ForwardHistory();
		}

		/// <summary>
		/// Reports the real button state before clearing the flag; AddItem calls made while
		/// suspended are not replayed.
		/// </summary>
		public void Resume()
		{
			SetButtonUpdate(CanNavigateForward(), CanNavigateBack());
			isSuspended = false;
		}

        public void Suspend()
		{
			isSuspended = true;
			// Both buttons are shown disabled while suspended, whatever the buffer holds.
			SetButtonUpdate(false, false);
		}

        private void SetButtonUpdate(bool forwardState, bool backState)
		{
			if (SetButtonStatusEventHandler != null)
				SetButtonStatusEventHandler(this, new ButtonStateEventArgs(forwardState, backState));
		}
	}
}
