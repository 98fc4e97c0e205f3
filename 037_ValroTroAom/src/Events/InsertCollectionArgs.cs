/*
 * Event data for inserting a list of items into a collection at one starting Index. It is created
 * as a before-insert-collection event with the source as both Source and Sender. Description
 * appends the index and the list, each formatted through Convert.ToString.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ValroTro.Aom.Events
{
    [Serializable]
    public class InsertCollectionArgs : AomEventArgsBase
    {
        public IList NewItems;
        public Int32 Index;

        public InsertCollectionArgs(AomObjectBase theSource, String thePath, Boolean propagate, Int32 index, IList newItems)
        {
            Index = index;
            this.Source = theSource;
            this.Sender = theSource;
            this.NewItems = newItems;
            this.Type = Action.OnBeforeInsertCollection;
            this.Propagate = propagate;
        }

        public override string Description()
        {
            return "" + base.Description() + "Index:  '" + Convert.ToString(Index) + "'\r\n" + "NewItems: '" + Convert.ToString(NewItems) + "'\r\n";
        }


    }
}
