/*
 * Keeps a fixed-capacity history of items with a movable cursor for back and forward navigation.
 * AddItem writes just after the cursor and makes that slot the newest, so anything ahead is cut
 * off; once capacity is passed, the oldest slot is reused and m_Base advances. Back and Forward
 * move m_CurrentPos between m_Base and m_Top, wrapping past the end of the list, the History
 * methods list the items on either side without moving, and SetAt repeats a move until it meets a
 * given item.
 */
using System;
using System.Collections.Generic;

namespace UIFramework.CircularBuffer
{
    /// <summary>
    /// This represent a <see cref="CircularBufferBase{T}"/>.
    /// </summary>
    public class CircularBufferBase<T>
    {
        #region Variables and properties

        /// <summary>
        /// Index of the oldest reachable item; it advances with wraparound each time AddItem passes
        /// capacity.
        /// </summary>
        protected int m_Base;

        protected IList<T> m_Buffer = new List<T>();

        /// <summary>
        /// Number of items from m_Base up to the cursor, capped at m_MaxSize; Back lowers it and
        /// Forward raises it.
        /// </summary>
        protected int m_Count;

        /// <summary>
        /// Index of the current item, or -1 when the cursor sits before m_Base (nothing added yet,
        /// or Back taken from m_Base).
        /// </summary>
        protected int m_CurrentPos = -1;

        protected int m_MaxSize;

        protected int m_Top = -1;

        #endregion

        #region Constructors

        /// <summary>
        /// bufferSize must be positive: with zero, the first AddItem computes (0 + 1) % 0 and
        /// throws DivideByZeroException.
        /// </summary>
        public CircularBufferBase(int bufferSize)
        {
            m_MaxSize = bufferSize;
        }

        #endregion

        #region Public methods

        public T Current
        {
            get
            {
                if (m_Count < 0 || m_CurrentPos < 0)
                {
                    return default(T);
                }
                
                return m_Buffer[m_CurrentPos];
            }
        }

        public T Last
        {
            get
            {
                if (m_CurrentPos > -1)
                {
                    int pos = m_CurrentPos % m_MaxSize;
                    return m_Buffer[pos];
                }
                else return default(T);
            }
        }

        /// <summary>
        /// Trace with capacity 3: A, B and C fill slots 0 to 2; D wraps to slot 0 and m_Count
        /// reaches 4, so m_Base moves to 1, m_Count drops back to 3 and D overwrites A.
        /// </summary>
        public void AddItem(T item)
        {
            if (m_CurrentPos == -1)
            {
                m_CurrentPos = m_Base;
            }
            else
            {
                m_CurrentPos = (m_CurrentPos + 1) % m_MaxSize;
            }
            
            // Moving the top to the new slot ends the forward path, so items that were ahead of
            // the cursor are no longer reached by Forward or ForwardHistory.
            m_Top = m_CurrentPos;
            m_Count++;
            
            if (m_Count > m_MaxSize)
            {
                m_Base = (m_Base + 1) % m_MaxSize;
                m_Count = m_MaxSize;
            }

            // Existing slots are overwritten; otherwise the list is still filling and the position
            // equals its Count.
            if (m_Buffer.Count > m_CurrentPos)
            {
                m_Buffer[m_CurrentPos] = item;
            }
            else
            {
                m_Buffer.Add(item);
            }
        }


        /// <summary>
        /// Returns the item being left, not the one arrived at; from m_Base the cursor drops to -1.
        /// </summary>
        public virtual T Back()
        {
            if (CanGoBack())
            {
                T currentItem = Current;
                
                if (m_CurrentPos == m_Base)
                {
                    m_CurrentPos = -1;
                }
                else if (m_CurrentPos == 0)
                {
                    m_CurrentPos = m_MaxSize - 1;
                }
                else
                {
                    m_CurrentPos = (m_CurrentPos - 1) % m_MaxSize;
                }
                
                m_Count--;
                return currentItem;
            }
            else return default(T);
        }

        public virtual IList<T> BackHistory()
        {
            IList<T> items = new List<T>();
            // Collects items nearest first, leaving out the current item and ending with the base
            // item; with capacity 3, base 1 and current 0 the result is slots 2 then 1.
            int currentPos = m_CurrentPos;
            
            // Walks backwards until it reaches the base; the base item itself is never added, and
            // a position of -1 has nothing behind it.
            while (currentPos != m_Base && currentPos != -1)
            {
                if (currentPos == 0)
                {
                    currentPos = m_MaxSize - 1;
                }
                else
                {
                    currentPos = (currentPos - 1) % m_MaxSize;
                }
                
                items.Add(m_Buffer[currentPos]);
            }

            return items;
        }

        public virtual bool CanGoBack()
        {
            return m_CurrentPos >= 0;
        }

        public virtual bool CanGoForward()
        {
            return m_CurrentPos != m_Top;
        }


        public void Clear()
        {
            m_Buffer.Clear();
            m_CurrentPos = -1;
            m_Count = 0;
            m_Base = 0;
            m_Top = -1;
        }

        public virtual T Forward()
        {
            if (CanGoForward())
            {
                if (m_CurrentPos == -1)
                {
                    m_CurrentPos = m_Base;
                }
                else
                {
                    m_CurrentPos = (m_CurrentPos + 1) % m_MaxSize;
                }
                
                T value = Current;
                m_Count++;
                
                return value;
            }
            else
            {
                return default(T);
            }
        }

        public virtual IList<T> ForwardHistory()
        {
            IList<T> items = new List<T>();
            int currentPos = m_CurrentPos;
            
            while (currentPos != m_Top)
            {
                currentPos = (currentPos + 1) % m_MaxSize;
                items.Add(m_Buffer[currentPos]);
            }

            return items;
        }

        public bool SetAt(T item, Direction direction)
        {
            bool pathFound = false;
            
            switch (direction)
            {
                case Direction.Back:
                    pathFound = SetAt(item, CanGoBack, Back);
                    break;
                case Direction.Forward:
                    pathFound = SetAt(item, CanGoForward, Forward);
                    break;
            }

            return pathFound;
        }

        /// <summary>
        /// Steps with move (Back or Forward) until an item equal to the target is returned; when
        /// the target is not on that path, the position is left as it was and false is returned.
        /// Items are compared with Equals, so a null item throws.
        /// </summary>
        private bool SetAt(T item, Func<bool> canMove, Func<T> move)
        {
            // Contains scans the whole backing list, so an item outside the reachable range passes
            // here; the walk then runs out of moves and the cursor is restored.
            if (m_Buffer.Contains(item))
            {
                T currentItem;
                int startPos = m_CurrentPos;
                int startCount = m_Count;
                
                do
                {
                    if (!canMove())
                    {
                        // Not on this path: stay where navigation was.
                        m_CurrentPos = startPos;
                        m_Count = startCount;
                        return false;
                    }
                    // With this class's Back, which returns the item left behind, a backward
                    // search stops one slot early: from slot 2, seeking the item in slot 1, the
                    // cursor ends on slot 0.
                    currentItem = move();
                } while (currentItem.Equals(item) != true);

                return true;
            }
            
            return false;
        }
        #endregion
    }
}
