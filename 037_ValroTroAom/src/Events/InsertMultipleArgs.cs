/*
 * Event data for inserting several items whose positions are passed as one Indices string rather
 * than as a single index. It is created as a before-insert-multiple event and sets the source as
 * both Source and Sender. Description appends the indices and the item list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ValroTro.Aom.Events
{
    [Serializable]
    public class InsertMultipleArgs : AomEventArgsBase
    {
        public IList NewItems;
        public String Indices;

        public InsertMultipleArgs(AomObjectBase theSource, String thePath, Boolean propagate,
                                  String indices, IList newItems)
        {
            Indices = indices;
            this.Source = theSource;
            this.Sender = theSource;
            this.NewItems = newItems;
            this.Type = Action.OnBeforeInsertMultiple;
            this.Propagate = propagate;
        }

        public override string Description()
        {
            return "" + base.Description() + "Indices:  '" + Convert.ToString(Indices) + "'\r\n" + "NewItems: '" +
                   Convert.ToString(NewItems) + "'\r\n";
        }
    }
}
