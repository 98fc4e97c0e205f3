/*
 * Reads a product model from XML into a TELVANO.Application configuration and checks that the
 * named product is found. Also checks that Generator.Transform returns false, without throwing,
 * when the model file does not exist.
 */
using System.IO;
using Xunit;

namespace Tests.Telvano {

    public class ProductModelTests {

        [Fact]
        public void AProductModelIsReadWithItsProducts() {
            var app = new TELVANO.Application();
            app.Configuration.ParseXml(@"<Configuration ClassName=""TELVANO.Configuration.0000""><Products ClassName=""TELVANO.ProductDictionary.0000"">
                <Product ClassName=""TELVANO.Product.0000"" Name=""Example Agent"" OutputFilename=""ExampleAgent.dll"" /></Products></Configuration>");

            Assert.True(app.Configuration.Products.Exists("Example Agent"));
            // "missing.xml" in the temporary folder is expected not to exist.
            Assert.False(TELVANO.Generator.Transform(Path.Combine(Path.GetTempPath(), "missing.xml"), "Example Agent", Path.GetTempPath()));
        }
    }
}
