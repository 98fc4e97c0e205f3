/*
 * Event data for removing several items whose positions are passed together as one Indices string.
 * It is created as a before-remove-multiple event with the source as both Source and Sender.
 * Description appends the indices and the removed item list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ValroTro.Aom.Events
{
    [Serializable]
    public class RemoveMultipleArgs : AomEventArgsBase
    {
        public IList OldItems;
        public String Indices;

        public RemoveMultipleArgs(AomObjectBase theSource, String thePath, Boolean propagate,
                                  String indices, IList oldItems)
        {
            Indices = indices;
            this.Source = theSource;
            this.Sender = theSource;
            this.OldItems = oldItems;
            this.Type = Action.OnBeforeRemoveMultiple;
            this.Propagate = propagate;
        }

        public override string Description()
        {
            return "" + base.Description() + "Indices:  '" + Convert.ToString(Indices) + "'\r\n" + "OldItems: '" +
           Convert.ToString(OldItems) + "'\r\n";
        }
    }
}
