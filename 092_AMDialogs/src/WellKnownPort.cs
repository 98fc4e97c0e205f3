namespace AM.Dialogs
{
    /// <summary>
    /// Class providing Common Properties for Well known ports
    /// </summary>
    public class WellKnownPort
    {
        #region Fields
        /// <summary>
        /// Port Description
        /// </summary>
        private string portDescription;

        /// <summary>
        /// Port Number
        /// </summary>
        private int portNumber;
        #endregion

        #region Constructors
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="port"> the port number </param>
        /// <param name="description"> the port description </param>
        public WellKnownPort(int port, string description)
        {
            // The number is not range checked, so values outside 0 to 65535 are stored as given.
            this.portNumber = port;
            this.portDescription = description;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Port Description.
        /// </summary>
        public string PortDescription
        {
            get { return portDescription; }
            set { portDescription = value; }
        }

        /// <summary>
        /// Port Number.
        /// </summary>
        public int PortNumber
        {
            get { return portNumber; }
            set { portNumber = value; }
        }
        #endregion
    }
}
