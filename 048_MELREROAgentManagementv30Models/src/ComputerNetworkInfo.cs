namespace MELRERO.AgentManagement.v30.Models
{
    /// <summary>
    /// Network identity of an agent's computer; the file is named ComputerInfo but the class is
    /// ComputerNetworkInfo.
    /// </summary>
    public sealed class ComputerNetworkInfo
    {
        #region Fields

        private string _computerName;
        private string _dnsDomainName;
        private string _fqdn;
        private string _netBIOSDomainName;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets the name of the computer.
        /// </summary>
        /// <value>The name of the computer.</value>
        public string ComputerName
        {
            get { return _computerName; }

            set { _computerName = value; }
        }

        /// <summary>
        /// Gets or sets the name of the dns domain.
        /// </summary>
        /// <value>The name of the dns domain.</value>
        public string DnsDomainName
        {
            get { return _dnsDomainName; }

            set { _dnsDomainName = value; }
        }

        /// <summary>
        /// Stored as given; nothing checks that it agrees with ComputerName and DnsDomainName.
        /// </summary>
        public string Fqdn
        {
            get { return _fqdn; }

            set { _fqdn = value; }
        }

        public string NetBiosDomainName
        {
            // The backing field's casing differs from the property name; rename both together.
            get { return _netBIOSDomainName; }

            set { _netBIOSDomainName = value; }
        }

        #endregion Properties
    }
}
