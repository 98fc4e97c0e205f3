/*
 * Checks two ParseLibrary text outputs. JsonBeautifier.Beautify must change spacing only outside
 * string values. IndentStringBuilder.AppendLine must indent each line of a CRLF text separately.
 */
using System;
using ParseLibrary.Json;
using ParseLibrary.Utilities;
using Xunit;

namespace Tests.ParseLibrary {

    public class TextOutputTests {

        [Fact]
        public void BeautifiedJsonKeepsTheLeadingSpacesOfAStringValue() {
            string pretty = JsonBeautifier.Beautify("{\"name\":  \"  two spaces\"}");
            // Two spaces after the colon collapse to one, but the two inside the string stay.
            Assert.Contains("\"name\": \"  two spaces\"", pretty);
        }

        [Fact]
        public void AnIndentedCrLfTextGetsOneLinePerLine() {
            var builder = new IndentStringBuilder(1, 2);
            builder.AppendLine("first\r\nsecond");
            // With these constructor arguments each line gets a two-space prefix and ends in
            // Environment.NewLine, whatever separator the input used.
            Assert.Equal("  first" + Environment.NewLine + "  second" + Environment.NewLine, builder.ToString());
        }
    }
}
