namespace MELRERO.Engines.Policy.Capabilities.Patch {
    using MELRERO.Core;

    /// <summary>
    ///   Structure for specifying patch approvals by bulletin/Q_Number/HotfixId
    /// </summary>
    public sealed class BulletinQNumber {
        private readonly string _bulletin;
        private readonly string _qNumber;

        /// <summary>
        ///   Create an approved patch association by Bulletin and Q number
        /// </summary>
        /// <param name="bulletin">Microsoft Bulletin Identifier</param>
        /// <param name="qNumber">Qnumber for expected hotfix or update ("Q307932" or "KB307932" both 
        ///   forms are valid)</param>
        public BulletinQNumber(string bulletin, string qNumber) {
            // Both values are needed to identify an approval, so null or empty values are rejected
            // before anything is stored.
            Argument.NotNullOrEmpty(bulletin, nameof(bulletin));
            Argument.NotNullOrEmpty(qNumber, nameof(qNumber));

            this._bulletin = bulletin;
            // The Q number is kept exactly as given. Both the Q and KB prefix forms are accepted
            // without any conversion.
            this._qNumber = qNumber;
        }

        /// <summary>
        ///   Microsoft Bulletin (MS bulletin) assigned for this patch
        /// </summary>
        public string Bulletin {
            get {
                return this._bulletin;
            }
        }

        /// <summary>
        ///   Microsoft QNumber (or KBnumber) assigned for this patch
        /// </summary>
        public string QNumber {
            get {
                return this._qNumber;
            }
        }
    }
}
