using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars.Alerter;
using MELRERO.UI.Controllers;

namespace MELRERO.Protect.Forms.Notifier
{
    /// <summary>
    /// Shows a <see cref="Notification"/> as an alert window near the taskbar. Each alert gets its own
    /// alert control, carries the notification in its tag and hands the control to the handlers as
    /// sender.
    /// </summary>
    internal static class TaskbarNotification
    {
        /// <summary>
        /// Shows an alert that closes by itself; a click on it runs <paramref name="onClick"/>.
        /// </summary>
        internal static void ShowNotification(IWin32Window owner, Notification notification, EventHandler onClick = null)
        {
            var alertControl = new AlertControl();
            if (onClick != null)
            {
                alertControl.AlertClick += (sender, e) => onClick(sender, e);
            }

            Show(alertControl, owner, notification);
        }

        /// <summary>
        /// Shows an alert that stays until the user closes it; its close button runs
        /// <paramref name="onClose"/>, which receives the button click arguments.
        /// </summary>
        internal static void ShowPinnedNotification(IWin32Window owner, Notification notification, EventHandler onClick, EventHandler onClose)
        {
            var alertControl = new AlertControl { AutoFormDelay = 0 };
            alertControl.Buttons.Add(new AlertButton { Name = "Close", Hint = "Close" });
            if (onClick != null)
            {
                alertControl.AlertClick += (sender, e) => onClick(sender, e);
            }

            if (onClose != null)
            {
                alertControl.ButtonClick += (sender, e) => onClose(sender, e);
            }

            Show(alertControl, owner, notification);
        }

        private static void Show(AlertControl alertControl, IWin32Window owner, Notification notification)
        {
            // Once the last alert of the control has closed, nothing uses the control any more.
            alertControl.FormClosing += (sender, e) =>
            {
                if (alertControl.AlertFormList.Count == 0)
                {
                    alertControl.Dispose();
                }
            };

            var info = new AlertInfo(notification.Caption, notification.Message, ToImage(notification.Image))
            {
                Tag = notification
            };
            alertControl.Show(FindForm(owner), info);
        }

        private static Form FindForm(IWin32Window owner)
        {
            switch (owner)
            {
                case Form form:
                    return form;
                case Control control:
                    return control.FindForm();
                default:
                    return null;
            }
        }

        private static Image ToImage(object image)
        {
            switch (image)
            {
                case Image bitmap:
                    return bitmap;
                case SvgImage svg:
                    return new SvgBitmap(svg).Render(new Size(32, 32), (SvgPalette)null, DevExpress.Utils.DefaultBoolean.Default, DevExpress.Utils.DefaultBoolean.Default);
                default:
                    return null;
            }
        }
    }
}
