/*
 * Event data for changing one property of an object. It holds the path to that property, the old
 * and new values, and a flag marking a real null old value. It is created as a
 * before-property-changed event with the source as both Source and Sender. Description appends the
 * old value, the new value and the flag; each goes through Convert.ToString, so a null value
 * prints as an empty string.
 */
using System;
using System.IO;

namespace ValroTro.Aom.Events
{
    [Serializable]
    public class PropertyArgs : AomEventArgsBase
    {
        
        public Object OldData;
        public Object NewData;
		public bool OldValueWasNull;

        /// <summary>
        /// Propagate is set from the value passed in.
        /// OldValueWasNull tells a real null apart from a default OldData.
        /// </summary>
        public PropertyArgs(AomObjectBase theSource, String thePath, Boolean propagate, Object newData, Object oldData,bool oldValueWasNull)
        {
            this.Source = theSource;
            this.Sender = theSource;
            this.Path = thePath;
            this.Propagate = propagate;
            this.NewData = newData;
            this.OldData = oldData;
            this.Type = Action.OnBeforePropertyChanged;
			this.OldValueWasNull = oldValueWasNull;
        }

        public override string Description()
        {
            return "" + base.Description() + "OldData: '" + Convert.ToString(OldData) + "'\r\n" + "NewData: '" + Convert.ToString(NewData) + "'\r\n"
				+  "OldValueWasNull: '" + Convert.ToString(OldValueWasNull) + "'\r\n";
        }
    }
}
