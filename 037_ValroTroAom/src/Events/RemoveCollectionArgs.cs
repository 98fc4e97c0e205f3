/*
 * Event data for removing a block of items that starts at FirstIndex in a collection. It holds the
 * removed items and is created as a before-remove-collection event with the source as both Source
 * and Sender. Description appends the index and the item list.
 */
using System;
using System.Collections;
using System.Collections.Generic;


namespace ValroTro.Aom.Events
{
    [Serializable]
    public class RemoveCollectionArgs : AomEventArgsBase
    {
        public IList OldItems;
        public Int32 FirstIndex;

        public RemoveCollectionArgs(AomObjectBase theSource, String thePath, Boolean propagate, Int32 firstIndex, IList oldItems)
        {
            FirstIndex = firstIndex;
            this.Source = theSource;
            this.Sender = theSource;
            this.OldItems = oldItems;
            this.Type = Action.OnBeforeRemoveCollection;
            this.Propagate = propagate;
        }
        public override string Description()
        {
            return "" + base.Description() + "FirstIndex:  '" + Convert.ToString(FirstIndex) + "'\r\n" + "OldItems: '" + Convert.ToString(OldItems) + "'\r\n";
        }
    }
}
