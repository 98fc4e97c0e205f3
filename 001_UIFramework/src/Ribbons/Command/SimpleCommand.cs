/*
 * A command that runs one handler given at construction. Execute wraps the incoming event args
 * with this command in CommandExecuteEventArgs and calls the handler with the original sender. It
 * does nothing when the handler is null.
 */
namespace UIFramework.Ribbons.Command
{
    using System;

    public class SimpleCommand : UIFramework.Ribbons.Command.Command
    {
        private readonly EventHandler<CommandExecuteEventArgs> handler;

        /// <summary>
        /// The shorter constructors default the caption to empty, enabled to true, and the handler
        /// and tag to null.
        /// </summary>
        public SimpleCommand(string commandName) : this(commandName, string.Empty, null, true, null) { }

        public SimpleCommand(string commandName, EventHandler<CommandExecuteEventArgs> handler) : this(commandName, string.Empty, handler, true, null)
        {
        }

        public SimpleCommand(string commandName, EventHandler<CommandExecuteEventArgs> handler, bool enabled) : this(commandName, string.Empty, handler, enabled, null)
        {
        }

        public SimpleCommand(string commandName, string caption, EventHandler<CommandExecuteEventArgs> handler) : this(commandName, caption, handler, true, null)
        {
        }

        public SimpleCommand(string commandName, string caption, EventHandler<CommandExecuteEventArgs> handler, bool enabled) : this(commandName, caption, handler, enabled, null)
        {
        }

        public SimpleCommand(string commandName, string caption, EventHandler<CommandExecuteEventArgs> handler, bool enabled, object tag) : base(commandName, enabled, tag)
        {
            // The caption is assigned after the base constructor, which takes only the name,
            // enabled flag and tag.
            base.Caption = caption;
            this.handler = handler;
        }

        public override void Execute(object sender, EventArgs e)
        {
            if (this.handler != null)
            {
                CommandExecuteEventArgs e2 = new CommandExecuteEventArgs(this, e);
                this.handler(sender, e2);
            }
        }
    }
}
