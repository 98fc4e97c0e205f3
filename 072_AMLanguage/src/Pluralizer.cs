/*
 * Maps phrase identifiers between their singular and plural forms through one static instance
 * built when the type initializes. The private constructor fills two mirrored dictionaries through
 * Add, and the static ToPlural and ToSingular look up that shared instance.
 */
namespace AM.Language
{
    using System.Collections.Generic;

    public class Pluralizer
    {
        #region Private methods

        private Pluralizer()
        {
            // Instance field initializers run before this body, so both dictionaries already exist
            // when Add is called.
            Add(PhraseId.File, PhraseId.FilesText);
            Add(PhraseId.Folder, PhraseId.FoldersText);
            Add(PhraseId.Drive, PhraseId.DrivesText);
            Add(PhraseId.SignatureText, PhraseId.SignaturesText);
            Add(PhraseId.NetworkConnection, PhraseId.NetworkConnectionsText);
            Add(PhraseId.ApplicationGroup, PhraseId.ApplicationGroupsText);
            // This pairs the identifier with itself, so both directions return it unchanged.
            Add(PhraseId.WellKnownControlPanelAppletText,PhraseId.WellKnownControlPanelAppletText);
            Add(PhraseId.FeatureNameWebInstallationSingular, PhraseId.FeatureNameWebInstallationPlural);
            Add(PhraseId.WindowsStoreAppSingular, PhraseId.WindowsStoreAppText);
        }
        private readonly Dictionary<PhraseId, PhraseId> _pluralToSingular = new Dictionary<PhraseId, PhraseId>();
        private readonly Dictionary<PhraseId, PhraseId> _singularToPlural = new Dictionary<PhraseId, PhraseId>();
      
        private static readonly Pluralizer _instance = new Pluralizer();

        #endregion

        #region Public methods

        public static PhraseId ToPlural(PhraseId singular)
        {
            // An identifier with no registered pairing is returned as given rather than failing.
            return _instance._singularToPlural.TryGetValue(singular, out var plural)
                ? plural
                : singular;
        }

        public static PhraseId ToSingular(PhraseId plural)
        {
            return _instance._pluralToSingular.TryGetValue(plural, out var singular)
                ? singular
                : plural;
        }

        #endregion

        #region Private methods

        private void Add(PhraseId singular, PhraseId plural)
        {
            // The indexer overwrites, so a repeated key keeps the pairing from the last Add call.
            _pluralToSingular[plural] = singular;
            _singularToPlural[singular] = plural;
        }

        #endregion
    }
}
