/*
 * Event data for a clear operation, created as a before-clear event. OldData is filled in
 * afterwards by the code that clears, and Description appends it to the base text.
 */
using System;
using System.IO;


namespace ValroTro.Aom.Events
{
    [Serializable]
    public class ClearArgs : AomEventArgsBase
    {
        public Object OldData;

        public ClearArgs(AomObjectBase theSource, String thePath, Boolean propagate)
        {
            this.Source = theSource;
            this.Path = thePath;
            this.Type = Action.OnBeforeClear;
            this.Propagate = propagate;
        }
        
        public override string Description()
        {
            return "" + base.Description() + "OldData: '" + Convert.ToString(OldData) + "'\r\n";
        }
    }
}
