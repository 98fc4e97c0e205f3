/*
 * A command with a checked state that can be bound to a DevExpress check button. ContextCommandSet
 * sets BarItem and BarItemLink when it builds a menu, and wires OnClicked to the item's click so
 * that a click toggles Checked. The Checked setter copies the value onto the button's Down state,
 * then raises CheckChanged followed by OnDownStateChanged.
 */
namespace UIFramework.Ribbons.Command
{
    using DevExpress.XtraBars;
    using System;

    public class CheckCommand : SimpleCommand
    {
        /// <summary>
        /// Null until a menu item is bound; when set, it is cast to BarButtonItem whenever Checked
        /// is assigned.
        /// </summary>
        protected internal BarItem BarItem;
        protected internal BarItemLink BarItemLink;
        protected bool down;
        private bool isChecked;

        public event EventHandler<ItemClickEventArgs> CheckChanged;

        public virtual event EventHandler<EventArgs> OnDownStateChanged
        {
            add
            {
                this.changeDownState += value;
            }
            remove
            {
                this.changeDownState -= value;
            }
        }

        private event EventHandler<EventArgs> changeDownState;

        /// <summary>
        /// The shorter constructors default the caption to empty, enabled to true, and the handler
        /// and tag to null.
        /// </summary>
        public CheckCommand(string commandName, bool isChecked) : this(commandName, string.Empty, isChecked, null, true, null)
        {
        }

        public CheckCommand(string commandName, bool isChecked, bool enabled) : this(commandName, string.Empty, isChecked, null, enabled, null)
        {
        }

        public CheckCommand(string commandName, bool isChecked, EventHandler<CommandExecuteEventArgs> clickEventHandler) : this(commandName, string.Empty, isChecked, clickEventHandler, true, null)
        {
        }

        public CheckCommand(string commandName, bool isChecked, EventHandler<CommandExecuteEventArgs> clickEventHandler, bool enabled) : this(commandName, string.Empty, isChecked, clickEventHandler, enabled, null)
        {
        }

        public CheckCommand(string commandName, string caption, bool isChecked, EventHandler<CommandExecuteEventArgs> clickEventHandler) : this(commandName, caption, isChecked, clickEventHandler, true, null)
        {
        }

        public CheckCommand(string commandName, string caption, bool isChecked, EventHandler<CommandExecuteEventArgs> clickEventHandler, bool enabled) : this(commandName, caption, isChecked, clickEventHandler, enabled, null)
        {
        }

        public CheckCommand(string commandName, string caption, bool isChecked, EventHandler<CommandExecuteEventArgs> clickEventHandler, bool enabled, object tag) : base(commandName, caption, clickEventHandler, enabled, tag)
        {
            this.isChecked = isChecked;
        }

        public bool Checked
        {
            get
            {
                return this.isChecked;
            }
            set
            {
                // The events fire on every assignment, even when the value does not change.
                this.isChecked = value;
                if (this.BarItem != null)
                {
                    ((BarButtonItem) this.BarItem).Down = value;
                }
                // With no bound item, the event args carry a null item and link.
                this.OnCheckedChanged(this, new ItemClickEventArgs(this.BarItem, this.BarItemLink));
            }
        }

        public void OnCheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (this.CheckChanged != null)
            {
                this.CheckChanged(sender, e);
            }
            if (this.changeDownState != null)
            {
                this.changeDownState(this, new EventArgs());
            }
        }

        /// <summary>
        /// Toggles the command's own state rather than reading the button, so a checked command
        /// becomes unchecked on each click.
        /// </summary>
        protected internal void OnClicked(object sender, ItemClickEventArgs e)
        {
            this.Checked = !this.isChecked;
        }
    }
}
