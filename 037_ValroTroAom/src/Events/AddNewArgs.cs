/*
 * Event data holding one arbitrary context object, which the parameterless constructor leaves
 * null.
 */
using System;

namespace ValroTro.Aom.Events
{
    [Serializable]
    public class AddNewArgs : EventArgs
    {
        public Object Context;

        public AddNewArgs()
        {
            
        }
        public AddNewArgs(object context)
        {
            Context = context;
        }
    }
}
