using System;

namespace ValroTro.Aom.Transactions
{
    /// <summary>
    /// Pairs a validated object's path with one callback. The event is protected, so outside code
    /// can raise it only through OnInternalValidated.
    /// </summary>
    public class InternalValidatedRecord
    {
        //Path is the path to the AomObject that we validated inside this message.
        //When this is validated it is simply removed from the point from whence it came.
        public readonly string Path;
        public InternalValidatedRecord(string path, Manager.onInternalValidated callback)
        {
            if (path == null) { throw new ArgumentNullException("path"); }
            if (callback == null) { throw new ArgumentNullException("callback"); }
            this.Path = path;
            InternalValidated = callback;
        }
        
        // Validation of a valid AomObject splits into 2 stages Field Validation statuses which are
        // seen via the bound EventArgs. The definitive Validated event will only occur when the main
        // Transaction.Manager says it is valid. 
        protected event Manager.onInternalValidated InternalValidated; 

        public void OnInternalValidated(Object sender, InternalValidatedEventArgs eventArgs)
        {
            // Nothing is raised once every handler has been removed.
            if (InternalValidated != null) InternalValidated(sender, eventArgs);
        }
    }
}
