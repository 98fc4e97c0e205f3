using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using MELRERO.Core;
using MELRERO.UI.UserControls.Properties;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// Provides extension methods for <see cref="Control"/>.
    /// </summary>
    public static class ControlExtensions
    {
        /// <summary>
        /// This is cached once per process on first use and never refreshed.
        /// </summary>
        private static bool? _isDesignMode;

        /// <summary>
        /// Accumulates the node and its parents into the given nodes up to a limit.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="nodes">The nodes.</param>
        /// <param name="parentMax">The maximum number of parent nodes.</param>
        public static void AccumulateNodeAndParents(this TreeNode node, HashSet<TreeNode> nodes, int parentMax) {
            Argument.NotNull(node, nameof(node));
            Argument.NotNull(nodes, nameof(nodes));
            // ParentMax counts ancestors, not including the node itself; for example, 2 adds the
            // node, its parent and its grandparent.
            Argument.Positive(parentMax, nameof(parentMax));

            nodes.Add(node);

            for (TreeNode parent = node.Parent; parent != null && parentMax > 0; parent = parent.Parent, parentMax--) {
                nodes.Add(parent);
            }
        }

        /// <summary>
        /// Accumulates the node and its parents into the given nodes up to a limit.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="nodes">The nodes.</param>
        /// <param name="parentMax">The maximum number of parent nodes.</param>
        public static void AccumulateNodeAndParents(this DevExpress.XtraTreeList.Nodes.TreeListNode node, HashSet<DevExpress.XtraTreeList.Nodes.TreeListNode> nodes, int parentMax) {
            Argument.NotNull(node, nameof(node));
            Argument.NotNull(nodes, nameof(nodes));
            Argument.Positive(parentMax, nameof(parentMax));

            nodes.Add(node);

            for (DevExpress.XtraTreeList.Nodes.TreeListNode parent = node.ParentNode; parent != null && parentMax > 0; parent = parent.ParentNode, parentMax--) {
                nodes.Add(parent);
            }
        }

        /// <summary>
        /// Adds the child to the parent control and sets dock style to fill.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="child">The child.</param>
        public static void AddControlAndDock(this Control parent, Control child) {
            Argument.NotNull(parent, nameof(parent));
            Argument.NotNull(child, nameof(child));

            // Both layouts are suspended so that the add, move and dock cause a single layout
            // pass.
            parent.SuspendLayout();
            child.SuspendLayout();

            parent.Controls.Add(child);
            child.Location = new Point(0, 0);
            child.Dock = DockStyle.Fill;

            child.ResumeLayout();
            parent.ResumeLayout();
        }

        /// <summary>
        /// Applies the warning control item style.
        /// </summary>
        /// <param name="item">The item.</param>
        public static void ApplyWarningStyle(this DevExpress.XtraLayout.LayoutControlItem item) {
            Argument.NotNull(item, nameof(item));

            item.SetImage(SvgImages.WarningYellow, 24);
        }

        /// <summary>
        /// Determines the whiteout rectangle for a control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>The whiteout rectangle.</returns>
        /// <exception cref="InvalidOperationException">Thrown if the control parent is null.</exception>
        public static Rectangle DetermineWhiteoutArea(this Control control) {
            Argument.NotNull(control, nameof(control));

            if (control.Parent == null) {
                throw new InvalidOperationException(Resources.ControlParentNull);
            }

            // This maps the control's client area into the parent's client coordinates, so a cover
            // can be placed over it within the parent.
            return control.Parent.RectangleToClient(control.RectangleToScreen(control.ClientRectangle));
        }

        /// <summary>
        /// Finds the duplicate process.
        /// </summary>
        /// <returns>The process or null if no duplicate process is found.</returns>
        public static Process FindDuplicateProcess() {
            Process process;
            using (Process currentProcess = Process.GetCurrentProcess()) {
                // Only processes with the same name in the same user session count; the first
                // match is returned. The other Process objects are not disposed.
                process = Array.Find(Process.GetProcessesByName(currentProcess.ProcessName), proc => proc.Id != currentProcess.Id && currentProcess.SessionId == proc.SessionId);
            }

            return process;
        }

        /// <summary>
        /// Finds the form that owns a control.
        /// </summary>
        /// <param name="owner">The control.</param>
        /// <returns>The form.</returns>
        public static Form FindNearestForm(this IWin32Window owner) {
            Argument.NotNull(owner, nameof(owner));

            if (owner is Form retValue) {
                return retValue;
            }

            // A window that is neither a form nor a control gives null, as does a control not yet
            // placed on a form.
            return (owner as Control)?.FindForm();
        }

        /// <summary>
        /// Finds the parent of the given type of a control.
        /// </summary>
        /// <typeparam name="TParent">The type of parent to find.</typeparam>
        /// <param name="control">The control.</param>
        /// <returns>The control parent or null.</returns>
        public static TParent FindParentOfType<TParent>(this Control control)
            where TParent : Control {

            Argument.NotNull(control, nameof(control));

            // The control itself counts as a match before its parents are searched.
            if (control is TParent retVal) {
                return retVal;
            }

            Control parent = control.Parent;
            TParent result = parent as TParent;

            // The search walks up the parents until it finds a match or reaches the top-level
            // parent; null means there is no such parent.
            for (; result == null && parent?.Parent != null; parent = parent.Parent, result = parent as TParent) {
            }

            return result;
        }

        /// <summary>
        /// Converts a hex network ip address to an ip address.
        /// </summary>
        /// <param name="ipAddress">The network ip address.</param>
        /// <returns>The ip address.</returns>
        public static IPAddress FromBinaryHexString(this string ipAddress) {
            Argument.NotNull(ipAddress, nameof(ipAddress));

            // The first two characters are skipped as the "0x" prefix that ToBinaryString writes,
            // so input must carry that prefix. Four bytes give IPv4 and sixteen give IPv6.
            return new IPAddress(ConvertExtensions.FromHexString(ipAddress.Substring(2)));
        }

        /// <summary>
        /// Gets if the given child is the topmost child within the container.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="child">The child to check for being the topmost child within the container.</param>
        /// <returns>True if the child is the topmost child within the container. Otherwise false is returned.</returns>
        public static bool IsChildTopmost(this Control container, Control child) {
            Argument.NotNull(container, nameof(container));
            Argument.NotNull(child, nameof(child));
            // Child index 0 is the front of the z-order in WinForms.
            return container.Controls.GetChildIndex(child) == 0;
        }

        /// <summary>
        /// Sets all children control widths to a given offset from the parent's width.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="widthLessThanParent">The value to subtract from the width of the parent, the new width of the child.</param>
        public static void SetChildrenWidth(this Control parent, int widthLessThanParent) {
            Argument.NotNull(parent, nameof(parent));
            parent.SuspendLayout();
            foreach (Control child in parent.Controls) {
                // A value larger than the parent's width gives a negative width, which WinForms
                // clamps.
                child.Width = parent.Width - widthLessThanParent;
            }

            parent.ResumeLayout();
        }

        /// <summary>
        /// Shows the process window.
        /// </summary>
        /// <param name="mainWindowHandle">The main window handle.</param>
        public static void ShowProcessWindow(this nint mainWindowHandle) {
            // A minimised window must be restored; SW_SHOW alone would leave it iconic.
            NativeMethods.ShowWindow(mainWindowHandle, NativeMethods.IsIconic(mainWindowHandle) ? (int)NativeMethods.WindowShowStyle.SW_RESTORE : (int)NativeMethods.WindowShowStyle.SW_SHOW);
            NativeMethods.SetForegroundWindow(mainWindowHandle);
        }

        /// <summary>
        /// Converts <see cref="IPAddress"/> to a binary hex representation.
        /// </summary>
        /// <param name="ipAddress">The IP address.</param>
        /// <returns>The binary hex representation.</returns>
        public static string ToBinaryString(this IPAddress ipAddress) {
            Argument.NotNull(ipAddress, nameof(ipAddress));

            return string.Format(CultureInfo.InvariantCulture, "0x{0}", ipAddress.ToBinaryHexString());
        }

        /// <summary>
        /// Formats the date value as a general short date string.
        /// </summary>
        /// <param name="value">The <see cref="DateTime"/>.</param>
        /// <returns>The general short date string for the given date.</returns>
        public static string ToGeneralDateString(this DateTime value)
            => value.ToString("G", DateTimeFormatInfo.CurrentInfo);

        /// <summary>
        /// Formats the date value as a general short date string.
        /// </summary>
        /// <param name="value">The <see cref="DateTime"/>.</param>
        /// <returns>The general short date string for the given date.</returns>
        public static string ToGeneralShortDateString(this DateTime value)
            => value.ToString("g", DateTimeFormatInfo.CurrentInfo);

        /// <summary>
        /// Formats the date value as a general short date string.
        /// </summary>
        /// <param name="value">The <see cref="DateTime"/>.</param>
        /// <returns>The general short date string for the given date.</returns>
        public static string ToGeneralDateString(this DateTimeOffset value) {
            // The offset is not shown in the text.
            return value.ToString("G", DateTimeFormatInfo.CurrentInfo);
        }

        /// <summary>
        /// Formats the date value as a general short date string.
        /// </summary>
        /// <param name="value">The object to cast as DateTime.</param>
        /// <returns>The general short date string for the given date.</returns>
        /// <remarks>Converts the value to local time assuming the input value is UTC date.</remarks>
        public static string ToLocalGeneralDateString(this object value) =>
            ToUniversalDateTime(value).ToLocalTime().ToGeneralDateString();

        /// <summary>
        /// Converts the given value to a <see cref="DateTime"/>.
        /// </summary>
        /// <param name="value">The value to convert to a DateTime.</param>
        /// <returns>The <see cref="DateTime"/> for the given value converted to UTC time.</returns>
        public static DateTime ToUniversalDateTime(object value) {
            if (value == null || value is DBNull) {
                // Null and DBNull give MinValue; converting it to UTC cannot go below MinValue.
                return DateTime.MinValue.ToUniversalTime();
            }

            // A DateTime of Unspecified kind is treated as local by ToUniversalTime.
            if (value is DateTime) {
                var dateTimeValue = (DateTime)value;
                return dateTimeValue.ToUniversalTime();
            }

            // Text is parsed with the invariant culture, and RoundtripKind keeps a "Z" or offset.
            // Text that does not parse gives MinValue rather than an error.
            return DateTime.TryParse(value.ToString(), DateTimeFormatInfo.InvariantInfo, DateTimeStyles.RoundtripKind, out DateTime result)
                ? result.ToUniversalTime()
                : default(DateTime).ToUniversalTime();
        }

        /// <summary>
        /// Compares two objects using the natural string comparison.
        /// </summary>
        /// <param name="object1">The left object.</param>
        /// <param name="object2">The right object.</param>
        /// <returns>Integer indicating relation of object1 and object2.</returns>
        internal static int CompareAsNaturalString(this object object1, object object2) 
            => CompareAsNaturalString(Convert.ToString(object1, CultureInfo.CurrentCulture), Convert.ToString(object2, CultureInfo.CurrentCulture));

        /// <summary>
        /// Compares two strings using the natural string comparison.
        /// </summary>
        /// <param name="string1">The left string.</param>
        /// <param name="string2">The right string.</param>
        /// <returns>Integer indicating relation of string1 and string2.</returns>
        internal static int CompareAsNaturalString(this string string1, string string2) 
            => LogicalStringComparer.Default.Compare(string1, string2);

        /// <summary>
        /// The invoke if required method with an argument.
        /// </summary>
        /// <param name="control">
        /// The control.
        /// </param>
        /// <param name="action">
        /// The action to execute.
        /// </param>
        /// <param name="argument">
        /// The argument.
        /// </param>
        /// <typeparam name="T">The generic argument.</typeparam>
        internal static void InvokeIfRequired<T>(this Control control, Action<T> action, T argument) {
            // Invoke blocks until the UI thread has run the action, and exceptions come back to
            // the caller. It throws if the control's handle is not created.
            if (control.InvokeRequired) {
                control.Invoke(action, new object[] { argument });
            }
            else {
                action.Invoke(argument);
            }
        }

        /// <summary>
        /// The invoke if required generic method.
        /// </summary>
        /// <param name="control">
        /// The control.
        /// </param>
        /// <param name="action">
        /// The action to execute.
        /// </param>
        internal static void InvokeIfRequired(this Control control, Action action) {
            if (control.InvokeRequired) {
                control.Invoke(action);
            }
            else {
                action.Invoke();
            }
        }

        /// <summary>
        /// The invoke if required generic method.
        /// </summary>
        /// <param name="control">
        /// The control.
        /// </param>
        /// <param name="action">
        /// The action to execute.
        /// </param>
        /// <param name="arg1">
        /// The argument 1.
        /// </param>
        /// <param name="arg2">
        /// The argument 2.
        /// </param>
        /// <typeparam name="TFirst">The generic first parameter.</typeparam>
        /// <typeparam name="TSecond">The generic second parameter.</typeparam>
        internal static void InvokeIfRequired<TFirst, TSecond>(this Control control, Action<TFirst, TSecond> action, TFirst arg1, TSecond arg2) {
            if (control.InvokeRequired) {
                control.Invoke(action, new object[] { arg1, arg2 });
            }
            else {
                action.Invoke(arg1, arg2);
            }
        }

        /// <summary>
        /// Gets if the control is in design mode.
        /// </summary>
        /// <returns>True if the control is in design mode, otherwise false.</returns>
        internal static bool IsActuallyDesignMode() {
            if (!_isDesignMode.HasValue) {
                using (Process currentProcess = Process.GetCurrentProcess()) {
                    // The check is on the process name, so it detects the Visual Studio designer
                    // host where the DesignMode property is unreliable, for example in
                    // constructors.
                    _isDesignMode = currentProcess.ProcessName.ToUpperInvariant().Contains("DEVENV");
                }
            }

            return _isDesignMode.Value;
        }

        /// <summary>
        /// Joins and enumerable collection of items with a delineator.
        /// </summary>
        /// <typeparam name="T">The generic type.</typeparam>
        /// <param name="items">The enumerable collection of items.</param>
        /// <param name="delineator">The delineating string.</param>
        /// <returns>The combined string with the given items seperated by the given string.</returns>
        internal static string Join<T>(IEnumerable<T> items, string delineator) {
            Argument.NotNull(items, nameof(items));

            // A null or empty separator falls back to "|". Null items are skipped, so they do not
            // leave empty separators.
            if (string.IsNullOrEmpty(delineator)) {
                delineator = "|";
            }

            var buffer = new StringBuilder();

            foreach (T item in items.Where(item => item != null)) {
                if (buffer.Length > 0) {
                    buffer.Append(delineator);
                }

                buffer.Append(item);
            }

            return buffer.ToString();
        }

        /// <summary>
        /// Open a file in notepad.
        /// </summary>
        /// <param name="file">The file.</param>
        internal static void OpenFileInNotepad(string file) {
            Argument.NotNullOrEmpty(file, nameof(file));
            // Disposing the Process object only releases its handle; Notepad keeps running.
            using (var process = new Process()) {
                process.StartInfo.FileName = "Notepad";
                process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                process.StartInfo.Arguments = file;
                process.Start();
            }
        }

        /// <summary>
        /// Runs the provided action on the given scheduler, often the UI thread.
        /// </summary>
        /// <param name="action">The action to execute on the main thread.</param>
        /// <param name="uiScheduler">The <see cref="TaskScheduler"/> to use to execute the action.</param>
        /// <returns>The launched task.</returns>
        internal static Task RunOnSchedulerAsync(this Action action, TaskScheduler uiScheduler) {
            Argument.NotNull(action, nameof(action));
            Argument.NotNull(uiScheduler, nameof(uiScheduler));
            // TaskCreationOptions.None with an explicit scheduler keeps the action off the ambient
            // scheduler.
            return Task.Factory.StartNew(action, CancellationToken.None, TaskCreationOptions.None, uiScheduler);
        }

        /// <summary>
        /// Sets a child and window in the middle of the <see cref="Form"/>.
        /// </summary>
        /// <param name="child">The child.</param>
        /// <param name="window">The window.</param>
        /// <param name="location">The location.</param>
        /// <param name="percentOfForm">The percent of the form to size (0-100).</param>
        internal static void SetWindowSizeAndLocation(this Form child, Rectangle window, Point location, int percentOfForm) {
            Argument.NotNull(child, nameof(child));
            
            // The valid range is 1 to 100 inclusive.
            if (percentOfForm < 1 || percentOfForm > 100) {
                throw new ArgumentOutOfRangeException(nameof(percentOfForm), percentOfForm, Properties.Resources.ValueShouldBeIntegerPercent);
            }

            float percent = percentOfForm / 100.0f;
             
            // For example, 80 percent of a 1000 by 600 window gives 800 by 480, centred 100 and 60
            // pixels in from the location.
            child.Size = new Size((int)(window.Width * percent), (int)(window.Height * percent));

            if (percentOfForm == 100) {
                child.Location = location;
            }
            else {
                // The position is clamped to 0 so the form does not start off the top or left of
                // the screen.
                var x = Math.Max(0, location.X + ((window.Width - child.Width) / 2));
                var y = Math.Max(0, location.Y + ((window.Height - child.Height) / 2));
                child.Location = new Point(x, y);
            }

            // Normal state is set last, so the size and location just assigned apply rather than a
            // maximised state.
            child.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Converts an IP address to a binary hex string.
        /// </summary>
        /// <param name="ipAddress">The IP address.</param>
        /// <returns>The binary hex string.</returns>
        private static string ToBinaryHexString(this IPAddress ipAddress) {
            return ipAddress.GetAddressBytes().ToHexString();
        }
    }
}
