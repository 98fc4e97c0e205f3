/*
 * Exercises the macro window's VBScript and Perl presenters through small subclasses that expose
 * the protected GetTextForArgs, and tests the VBScript editor's colouring of quoted text. A
 * precommitting code fragment renders as a bare line break until
 * GeneratePrecommittingStepsAsComments is set. After that it renders as the language's comment
 * line followed by a blank line.
 */
using System.Drawing;
using ValroTro.Aom.MacroGeneration;
using ValroTro.Aom.MacroGeneration.Presenters;
using ValroTro.Aom.MacroGeneration.UI;
using Xunit;

namespace Tests.ValroTroAom {

    public class MacroPresenterTests {

        // The macro window's VBScript presenter, with the text it would render for a fragment.
        private class VBScriptShown : VBScriptPresenter {
            public VBScriptShown() : base(new VBScriptSyntaxHighlightEdit(), "WLM.Configuration.1", "Configuration") { }
            public string TextFor(GeneratedFragmentArgs fragment) { return GetTextForArgs(fragment); }
        }

        /// <summary>
        /// The Perl counterpart of VBScriptShown, built with the same object name and type name.
        /// </summary>
        private class PerlShown : PerlPresenter {
            public PerlShown() : base(new PerlSyntaxHighlightEdit(), "WLM.Configuration.1", "Configuration") { }
            public string TextFor(GeneratedFragmentArgs fragment) { return GetTextForArgs(fragment); }
        }

        /// <summary>
        /// Builds a code fragment marked Precommitting with an empty comment, so only the code line
        /// can appear in the rendered text.
        /// </summary>
        private static GeneratedFragmentArgs PrecommittingStep(string code) {
            return new GeneratedFragmentArgs(null, code, GeneratedFragmentType.Code) { Comment = "", Characteristics = Characteristics.Precommitting };
        }

        [Fact]
        public void AVBScriptPrecommittingStepIsDroppedOrCommentedOutAsThePresenterIsSet() {
            var presenter = new VBScriptShown();

            // As the macro window starts it: precommitting steps not shown as comments.
            Assert.Equal("\r\n", presenter.TextFor(PrecommittingStep("Configuration.SendToFileLog = True")));

            presenter.GeneratePrecommittingStepsAsComments = true;
            // Once the flag is set, the step gets a single quote, the VBScript comment mark, and
            // ends with two line breaks.
            Assert.Equal("' Configuration.SendToFileLog = True\r\n\r\n", presenter.TextFor(PrecommittingStep("Configuration.SendToFileLog = True")));
        }

        [Fact]
        public void APerlPrecommittingStepIsDroppedOrCommentedOutAsThePresenterIsSet() {
            var presenter = new PerlShown();

            Assert.Equal("\r\n", presenter.TextFor(PrecommittingStep("$Configuration->{SendToFileLog} = 1;")));

            presenter.GeneratePrecommittingStepsAsComments = true;
            // Perl uses # as its comment mark; the rest of the text matches the VBScript case.
            Assert.Equal("# $Configuration->{SendToFileLog} = 1;\r\n\r\n", presenter.TextFor(PrecommittingStep("$Configuration->{SendToFileLog} = 1;")));
        }

        [Fact]
        public void AQuotedStringOnTheLastLineIsColouredAsAString() {
            using (var edit = new VBScriptSyntaxHighlightEdit { Size = new Size(400, 200) }) {
                // CreateControl is called before Text is set, so the control exists when its text
                // is coloured and selected.
                edit.CreateControl();
                edit.Text = "x = \"abc\"";

                // Start 4 and length 5 cover "abc" together with both of its quote marks.
                edit.Select(4, 5);
                Assert.Equal(edit.QuotedColor.ToArgb(), edit.SelectionColor.ToArgb());
            }
        }
    }
}
