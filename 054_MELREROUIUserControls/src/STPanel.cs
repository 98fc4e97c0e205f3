/*
 * A borderless DevExpress panel that also registers itself as an application message filter. While
 * registered, the filter takes message 522 and re-sends it to the window under the mouse pointer
 * when that window is another WinForms control. Registration happens in the constructor and is
 * undone in Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace MELRERO.UI.UserControls
{
    [ToolboxItem(true)]
    public sealed class STPanel : PanelControl, IMessageFilter
    {
        #region Constructors

        public STPanel()
        {
            BorderStyle = BorderStyles.NoBorder;

            // See: http://supportcenter.devexpress.com/ticket/details/t467706/navigatorpanels-basecontrol-designer-breaks-on-runtime
            if (!ControlExtensions.IsActuallyDesignMode())
            {
                // Outside design mode, the filter stays in the application's message loop until
                // Dispose removes it.
                Application.AddMessageFilter(this);
            }
        }

        #endregion

        #region Public Static Properties

        public static Color DefaultBackColor => DefaultPanelColor;

        /// <summary>
        /// Looks up the active skin's Control color on every read, so it follows skin changes.
        /// </summary>
        public static Color DefaultPanelColor => CommonSkins.GetSkin(UserLookAndFeel.Default.ActiveLookAndFeel).Colors.GetColor(CommonColors.Control);

        #endregion

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // See: http://supportcenter.devexpress.com/ticket/details/t467706/navigatorpanels-basecontrol-designer-breaks-on-runtime
                Application.RemoveMessageFilter(this);
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returning true consumes the message so it is not dispatched further.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            return PreFilterMouseWheelMessage(ref m);
        }

        #endregion

        #region Private Static Methods

        /// <summary>
        /// The check does not refer to this panel instance; it applies to every matching message
        /// reaching the filter.
        /// </summary>
        private static bool PreFilterMouseWheelMessage(ref Message message)
        {
            // If present in this control handle mouse-wheel messages for nested controls' parent.

            if (message.Msg == 522)
            {
                // Get control under mouse pointer.
                IntPtr window = NativeMethods.WindowFromPoint(NativeMethods.POINT.FromLParam(message.LParam));

                if (!IntPtr.Zero.Equals(window))
                {
                    // The message is skipped if it already targets that window, or if the window
                    // is not a control of this process.
                    if (!window.Equals(message.HWnd) && Control.FromHandle(window) != null)
                    {
                        NativeMethods.SendMessage(window, message.Msg, message.WParam, message.LParam);
                        return true;
                    }
                }
            }

            // All other messages pass through unchanged.
            return false;
        }

        #endregion
    }
}
