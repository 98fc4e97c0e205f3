using System;
using System.Windows.Forms;
using UIFramework.Interfaces;

namespace UIFramework.Controllers
{
    /// <summary>
    /// Represents a base controller to handle grid views.
    /// </summary>
    public abstract partial class BaseGridViewController : ViewController
    {
        /// <summary>
        /// Wires the double click event on the grid.
        /// </summary>
        protected void WireDoubleClick(Control gridControl)
        {
            // Throws an ArgumentNullException for a null control, so a missing grid shows up here
            // rather than as a silent no-op.
            if (gridControl == null)
            {
                throw new ArgumentNullException(nameof(gridControl));
            }

            // Calling this twice subscribes the handler twice, and the double-click then runs
            // twice; pair each call with UnwireDoubleClick.
            gridControl.DoubleClick += GridDoubleClick;
        }

        /// <summary>
        /// Wires the delete key press on the grid.
        /// </summary>
        protected void WireDeleteKey(Control gridControl)
        {
            if (gridControl == null)
            {
                throw new ArgumentNullException(nameof(gridControl));
            }

            // Like the double-click wiring, repeated calls stack the KeyDown handler.
            gridControl.KeyDown += GridKeyDown;
        }

        /// <summary>
        /// Stops the wiring up of the double-click event on the grid.
        /// </summary>
        protected void UnwireDoubleClick(Control gridControl)
        {
            if (gridControl == null)
            {
                throw new ArgumentNullException(nameof(gridControl));
            }

            gridControl.DoubleClick -= GridDoubleClick;
        }

        /// <summary>
        /// Stops the wiring up of the delete key press on the grid.
        /// </summary>
        protected void UnwireDeleteKey(Control gridControl)
        {
            if (gridControl == null)
            {
                throw new ArgumentNullException(nameof(gridControl));
            }

            gridControl.KeyDown -= GridKeyDown;
        }

        /// <summary>
        /// Wires the grid so double click and delete keypress events run.
        /// </summary>
        protected void WireGrid(Control gridControl)
        {
            // Both handlers are wired together so that UnwireGrid can remove them as a matching
            // pair.
            WireDoubleClick(gridControl);
            WireDeleteKey(gridControl);
        }

        /// <summary>
        /// Unwires the double click and delete keypress events from the grid.
        /// </summary>
        protected void UnwireGrid(Control gridControl)
        {
            UnwireDoubleClick(gridControl);
            UnwireDeleteKey(gridControl);
        }
    }
}
