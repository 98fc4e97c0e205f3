/*
 * Wraps a single status text as a data contract; both the constructor and the Message setter store
 * the string exactly as given, null included.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MELRERO.Services.Interfaces.Engines.PowerShell
{
    [DataContract(Namespace = "http://schemas.calvavex.com/Services/Engines/PowerShell")]
    public sealed class ScriptStatusMessage
    {
        private string _statusMessage;

        public ScriptStatusMessage(string message)
        {
            this._statusMessage = message;
        }

        [DataMember]
        public string Message
        {
            get
            {
                return this._statusMessage;
            }
            set
            {
                this._statusMessage = value;
            }
        }
    }
}
