using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using UIFramework.Interfaces;
using DevExpress.XtraEditors;

namespace AMConsole.Ribbon
{
     /// <summary>
    /// Deals with all the aspects of the manager application related to the Ribbon, including its user experience.
    /// </summary>
    public partial class RibbonManager : XtraUserControl, IRibbonManager
    {
        /// <summary>
        /// Returns a BarItemVisibility based on the enabled state.
        /// </summary>
        /// <param name="enabled">If true, returns BarItemVisibity.Always. If false, returns BarItemVisibitiy.Never.</param>
        private static BarItemVisibility BarItemVisibilityFromEnabledState(bool enabled)
        {
            // Maps enabled to visibility, so a disabled item is hidden rather than greyed out.
            return enabled
                ? BarItemVisibility.Always
                : BarItemVisibility.Never;
        }

        private void bnDevEventCreator_ItemClick(object sender, ItemClickEventArgs e)
        {
        }
        
        /// <summary>
        /// Forces the cursor (focus) away from our current control and then back onto it.
        /// </summary>
        /// <remarks>This is important because the Edit ribbon items say there's no controls enabled, unless the tree has the focus.
        /// Therefore we need to fool the app into thinking the tree node has just lost or re-entered focus.</remarks>
        private void FocusAwayFromCurrentControlAndBack()
        {
            // Copy the field before moving focus, because focusing the ribbon may raise
            // FocusedControlChanged and overwrite m_focusedControl with the ribbon itself.
            var control = m_focusedControl;

            // Focus moves to the ribbon first, so the later Focus call on the saved control is a
            // real focus change and the Edit items re-evaluate against it.
            RibbonControl.Focus();
            
            // The remembered control can be null before any focus change or disposed since;
            // calling Focus on a disposed control would throw, so focus then stays on the ribbon.
            if (control != null && !control.IsDisposed)
            {
                control.Focus();
            }
        }

        private void mainRibbon_ShowCustomizationMenu(object sender, DevExpress.XtraBars.Ribbon.RibbonCustomizationMenuEventArgs e)
        {
            // Suppresses the ribbon's right-click customization menu every time it is requested.
            e.ShowCustomizationMenu = false;
        }

        /// <summary>
        /// Handles the FocusedChanged event of the Program control.
        /// </summary>
        /// <param name="control">The control.</param>
        private void Program_FocusedControlChanged(Control control)
        {
            // Only stores the reference; it is not checked for disposal until focus is restored.
            m_focusedControl = control;
        }

        /// <summary>
        /// When you click on the clickable area of the Ribbon Control (not an item, the actual Ribbon control itself),
        /// </summary>
        private void RibbonControl_Click(object sender, EventArgs e)
        {
            // grab the last focused control
            FocusAwayFromCurrentControlAndBack();
        }

        private void RibbonManager_Load(object sender, EventArgs e)
        {
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
