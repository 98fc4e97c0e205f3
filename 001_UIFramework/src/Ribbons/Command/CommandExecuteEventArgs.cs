/*
 * Event data given to a command's handler: SimpleCommand.Execute pairs the command being run with
 * the original event args, such as the ItemClickEventArgs of a menu click, so the handler can
 * reach both.
 */
namespace UIFramework.Ribbons.Command
{
    using System;

    public class CommandExecuteEventArgs : EventArgs
    {
        private readonly UIFramework.Ribbons.Command.Command m_command;
        private readonly EventArgs m_originatingEvent;

        public CommandExecuteEventArgs(UIFramework.Ribbons.Command.Command command, EventArgs originatingEvent)
        {
            this.m_command = command;
            this.m_originatingEvent = originatingEvent;
        }

        public UIFramework.Ribbons.Command.Command Command
        {
            get
            {
                return this.m_command;
            }
        }

        public EventArgs OriginatingEvent
        {
            get
            {
                return this.m_originatingEvent;
            }
        }
    }
}
