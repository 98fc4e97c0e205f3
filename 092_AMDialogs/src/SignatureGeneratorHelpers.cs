using System.IO;
using System.Linq;
using AcObjectModel;

namespace AM.Dialogs
{
    /// <summary>
    /// Provides helper methods for dealing with signatures.
    /// </summary>
    public static class SignatureGeneratorHelpers
    {
        #region Public Methods

        /// <summary>
        /// Generate a hash from the provided source.
        /// </summary>
        /// <param name="fileName">File to create a hash from.</param>
        /// <param name="chosenAlgorithm">Algorithm used to create the hash.</param>
        /// <returns>On Success, hash with provided value, else an empty string.</returns>
        public static string CalculateHash(string fileName, SignatureAlgorithm chosenAlgorithm)
        {
            try
            {
                if (!string.IsNullOrEmpty(fileName))
                {
                    switch (chosenAlgorithm)
                    {
                        case SignatureAlgorithm.Adler32:
                            // Other algorithm values, an empty name and read errors all return "".
                            return SignatureGenerator.CalculateHash(fileName, AcObjectModel.HashAlgorithm.Adler32);

                        case SignatureAlgorithm.SHA1:
                            return SignatureGenerator.CalculateHash(fileName, AcObjectModel.HashAlgorithm.Sha1);

                        case SignatureAlgorithm.SHA256:
                            return SignatureGenerator.CalculateHash(fileName, AcObjectModel.HashAlgorithm.Sha256);
                    }
                }
            }
            catch (IOException )
            {
                // A file that can no longer be read gets an empty hash rather than stopping the
                // recalculation.
                return "";
            }
            return "";
        }

        /// <summary>
        /// For each Application Group and RuleGroup check if there are any signatures
        /// and recalculate them if needed.
        /// </summary>
        /// <param name="config">Configuration settings.</param>
        public static void RecalculateSignatures(Configuration config)
        {
            if (config != null)
            {
                // Application groups are recalculated first, then group rules.
                RecalculateAppGroupSignatures(config);
                RecalculateGroupRuleSignatures(config);
            }
        }

        #endregion Public Methods

        #region Private Methods

        private static void RecalculateAppGroupSignatures(Configuration config)
        {
            foreach (var appGroup in config.ApplicationGroups.Where(t => t.SignatureFiles.Count > 0))
            {
                // Each stored hash is replaced with the result of the configured default
                // algorithm, whatever algorithm made the old value.
                foreach (var sig in appGroup.SignatureFiles.ToList())
                {
                    sig.SHA1Hash = CalculateHash(sig.Path, config.DefaultRules.SignatureAlgorithmDefault);
                }
            }
        }

        private static void RecalculateGroupRuleSignatures(Configuration config)
        {
            foreach (var grpRule in config.GroupRules.Where(t => t.AccessibleSignatures.Count > 0))
            {
                foreach (var sig in grpRule.AccessibleSignatures.ToList())
                {
                    sig.SHA1Hash = CalculateHash(sig.Path, config.DefaultRules.SignatureAlgorithmDefault);
                }
            }

            // Prohibited signatures are recalculated the same way as accessible ones.
            foreach (var grpRule in config.GroupRules.Where(t => t.ProhibitedSignatures.Count > 0))
            {
                foreach (var sig in grpRule.ProhibitedSignatures.ToList())
                {
                    sig.SHA1Hash = CalculateHash(sig.Path, config.DefaultRules.SignatureAlgorithmDefault);
                }
            }
        }

        #endregion Private Methods
    }

    /// <summary>
    /// Holds the results of a rescanning application Signatures file(s).
    /// </summary>
    public class SignatureGroupRescanFileStatus
    {
        #region Private Fields

        private string changed;
        private string path;
        private bool removeCheckBox;
        private string ruleName;
        private SignatureFile signature;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// Whether the signature has changed or not after re-scanning.
        /// </summary>
        public string Changed
        {
            get { return changed; }
            set { changed = value; }
        }

        /// <summary>
        /// The file path as a string.
        /// </summary>
        public string Path
        {
            get { return path; }
            set { path = value; }
        }

        /// <summary>
        /// Whether the file CheckBox is checked or not.
        /// </summary>
        public bool RemoveCheckBox
        {
            get { return removeCheckBox; }
            set { removeCheckBox = value; }
        }

        /// <summary>
        /// The rule name that the signature belongs to.
        /// </summary>
        public string RuleName
        {
            get { return ruleName; }
            set { ruleName = value; }
        }

        /// <summary>
        /// The signature object.
        /// </summary>
        public SignatureFile Signature
        {
            get { return signature; }
            set { signature = value; }
        }

        #endregion Public Properties
    }
}
