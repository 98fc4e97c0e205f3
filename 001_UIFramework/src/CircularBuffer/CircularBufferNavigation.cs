/*
 * Variant of the circular buffer in which Back and Forward both return the item the cursor lands
 * on, and backward movement stops at m_Base instead of passing to -1. Position -1 is therefore
 * seen only before the first AddItem or after Clear.
 */
using System.Collections.Generic;

namespace UIFramework.CircularBuffer
{
    /// <summary>
    /// This is an implementation of the <see cref="CircularBufferBase{T}"/>. 
    /// </summary>
    public class CircularBufferNavigation<T> : CircularBufferBase<T>
    {
        public CircularBufferNavigation(int bufferSize) : base(bufferSize)
        {
        }

        public override T Back()
        {
            if (CanGoBack())
            {
                m_Count--;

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

                // Returns the item arrived at, so SetAt with Direction.Back leaves the cursor on
                // the matching item.
                return Current;
            }

            return default(T);
        }

        public override IList<T> BackHistory()
        {
            IList<T> items = new List<T>();
            int currentPos = m_CurrentPos;

            // An empty buffer (position -1) has nothing behind it.
            while (currentPos != m_Base && currentPos != -1)
            {
                if (currentPos == 0)
                {
                    // This wraps to m_MaxSize - 1, as the base class does.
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

        public override bool CanGoBack()
        {
            // With base 0 and current 0 this is false, so the oldest item can be current but never
            // stepped past.
            return m_CurrentPos != -1 && m_CurrentPos != m_Base;
        }

        public override T Forward()
        {
            if (!CanGoForward())
            {
                return default(T);
            }

            m_Count++;

            if (m_CurrentPos == -1)
            {
                m_CurrentPos = m_Base;
            }
            else
            {
                m_CurrentPos = (m_CurrentPos + 1) % m_MaxSize;
            }

            // Also the item arrived at; from -1 this is the item at m_Base.
            return Current;
        }
    }
}
