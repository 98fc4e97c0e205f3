using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraTab;
using MELRERO.Core;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// An inventory tab control.
    /// </summary>
    [ToolboxItem(true)]
    public sealed class STTabControl : XtraTabControl
    {
        /// <summary>
        /// Guards each check-then-modify sequence on the page collection so concurrent callers
        /// cannot add a page twice or remove it twice.
        /// </summary>
        private readonly object _pageAccess = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="STTabControl"/> class.
        /// </summary>
        public STTabControl()
        {
            ShowHeaderFocus = DefaultBoolean.True;
        }

        #region Event Handling

        /// <summary>
        /// Occurs when the page is removed.
        /// </summary>
        public event EventHandler STPageRemoved;

        #endregion

        #region Methods

        /// <summary>
        /// Adds the page.
        /// </summary>
        /// <param name="page">The page.</param>
        public void AddPage(XtraTabPage page)
        {
            lock (_pageAccess)
            {
                // Adding a page that is already present is ignored, making the call idempotent.
                if (TabPages.Contains(page))
                {
                    return;
                }
                TabPages.Add(page);
            }
        }

        /// <summary>
        /// Inserts the page.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="page">The page.</param>
        public void InsertPage(int index,
                               XtraTabPage page)
        {
            lock (_pageAccess)
            {
                if (TabPages.Contains(page))
                {
                    return;
                }
                // An index past the end appends instead of throwing. A negative index is passed
                // through to Insert unchanged.
                if (index > TabPages.Count)
                {
                    this.TabPages.Add(page);
                    return;
                }

                TabPages.Insert(index, page);
            }
        }

        /// <summary>
        /// Removes the page.
        /// </summary>
        /// <param name="page">The page.</param>
        public void RemovePage(XtraTabPage page)
        {
            Argument.NotNull(page, nameof(page));
            lock (_pageAccess)
            {
                if (!TabPages.Contains(page))
                {
                    return;
                }
                TabPages.Remove(page);
                // Raises the base removal notification and then STPageRemoved, both while the lock
                // is still held.
                OnTabPageRemoved(page);
                STPageRemoved?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Removes the pages.
        /// </summary>
        /// <param name="pages">The pages.</param>
        public void RemovePages(IReadOnlyCollection<XtraTabPage> pages)
        {
            Argument.NotNull(pages, nameof(pages));
            lock (_pageAccess)
            {
                // Pages not in the control are skipped. The event fires once for the whole batch,
                // even when nothing was removed or the collection is empty.
                foreach (XtraTabPage tabPage in pages)
                {
                    if (!TabPages.Contains(tabPage))
                    {
                        continue;
                    }
                    TabPages.Remove(tabPage);
                }
                STPageRemoved?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Selects the page.
        /// </summary>
        /// <param name="page">The page.</param>
        public void SelectPage(XtraTabPage page)
        {
            lock (_pageAccess)
            {
                // Selecting a page that is not in the control does nothing.
                if (TabPages.Contains(page))
                {
                    SelectedTabPage = page;
                }
            }
        }
        #endregion
    }
}
