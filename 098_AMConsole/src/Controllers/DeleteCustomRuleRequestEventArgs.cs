/*
 * Event data holding one AM.CustomRule, set at construction and exposed read-only through Data.
 */
using System;

namespace AMConsole.Controllers
{
    public class DeleteCustomRuleRequestEventArgs : EventArgs
    {
        public DeleteCustomRuleRequestEventArgs(AM.CustomRule data)
        {
            this.data = data;
        }

        public AM.CustomRule Data
        {
            get { return this.data; }
        }

        private AM.CustomRule data;
    }
}
