/*
 * Checks how VBScriptGenerator writes an after-change assignment of a string property. Quotes are
 * doubled and each CR and LF becomes vbCr or vbLf joined with &, so the value stays one VBScript
 * literal on one line.
 */
using System;
using ValroTro.Aom.CodeGeneration;
using ValroTro.Aom.Events;
using Xunit;

namespace Tests.Aom {

    public class VBScriptGeneratorTests {

        [Fact]
        public void AStringValueWithQuotesAndLineBreaksStaysOneScriptLiteral() {
            var args = new PropertyArgs(null, "Name", false, "say \"hi\"\r\nbye", null, false);
            args.Type = ValroTro.Aom.Events.Action.OnAfterPropertyChanged;

            String script;
            new VBScriptGenerator().Generate(new VBScriptContext(), args, "Obj", "Obj.Name", out script);

            // The empty "" between vbCr and vbLf is the text between the two line-break
            // characters.
            Assert.Equal("\tObj.Name = \"say \"\"hi\"\"\" & vbCr & \"\" & vbLf & \"bye\"\r\n", script);
        }
    }
}
