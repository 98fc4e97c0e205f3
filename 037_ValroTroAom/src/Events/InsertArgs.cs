/*
 * Event data for inserting one keyed element. It records the key, the incoming object and the
 * object that held that key before, which is null when there was none. It starts as a
 * before-insert event, sets both Source and Sender to the inserting object, and Description
 * appends all three values.
 */
using System;

namespace ValroTro.Aom.Events
{
    [Serializable]
    public class InsertArgs : AomEventArgsBase
    {
        public Object OldData;
        public Object NewData;
        public object KeyValue;

  

        public InsertArgs(AomObjectBase theSource, String thePath, Boolean propagate, Object newData, Object oldData, object keyValue)
        {
            KeyValue = keyValue;
            this.Source = theSource;
            this.Sender = theSource;
            this.NewData = newData;
            this.OldData = oldData;
            this.Type = Action.OnBeforeInsert;
            this.Propagate = propagate;
        }

        public override string Description()
        {
            return "" + base.Description() + "KeyValue:'" + Convert.ToString(KeyValue) +"'\r\n"+ "OldData: '" + Convert.ToString(OldData) + "'\r\n" + "NewData: '" + Convert.ToString(NewData) + "'\r\n";
        }
    }
}
