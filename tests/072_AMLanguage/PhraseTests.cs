/*
 * Checks how Phrase renders and compares, and how Pluralizer maps between PhraseId values.
 */
using AM.Language;
using Xunit;

namespace Tests.AMLanguage {

    public class PhraseTests {

        [Fact]
        public void APhraseRendersItsCatalogueTextWithItsArguments() {
            Assert.Equal("Add signature for text notepad.exe.", Phrase.AddSignatureForText("notepad.exe").ToString());
            // Phrases compare by value. The same id with the same argument is equal, and a
            // different argument makes them unequal.
            Assert.Equal(Phrase.AddSignatureForText("a"), Phrase.AddSignatureForText("a"));
            Assert.NotEqual(Phrase.AddSignatureForText("a"), Phrase.AddSignatureForText("b"));
            // An id with no catalogue text renders as its number between exclamation marks.
            Assert.Equal("!99999!", new Phrase((PhraseId)99999).ToString());
        }

        [Fact]
        public void PluralAndSingularMapBothWaysAndUnknownIdsComeBackUnchanged() {
            Assert.Equal(PhraseId.FilesText, Pluralizer.ToPlural(PhraseId.File));
            Assert.Equal(PhraseId.File, Pluralizer.ToSingular(PhraseId.FilesText));
            // An id with no plural pair comes back unchanged.
            Assert.Equal(PhraseId.AgentNotInstalled, Pluralizer.ToPlural(PhraseId.AgentNotInstalled));
        }
    }
}
