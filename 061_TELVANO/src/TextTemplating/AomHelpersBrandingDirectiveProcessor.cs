namespace TELVANO.TextTemplating
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.CodeDom.Compiler;
    using System.IO;
    using System.Reflection;
    using System.Xml;

    /// <summary>
    /// Text Templating Transform "DirectiveProcessor" for the branding templates
    /// </summary>
    public class AomHelpersBrandingDirectiveProcessor : Microsoft.VisualStudio.TextTemplating.DirectiveProcessor
    {
        /// <summary>
        /// The code buffer where the emitted C# code will go that this class "Generates".
        /// </summary>
        private StringBuilder codeBuffer;
        
        /// <summary>
        /// The provider for the code (We are always using C# but is being passed our to us.)
        /// </summary>
        private CodeDomProvider codeDomProvider;

        /// <summary>
        /// The template content being processed.
        /// </summary>
        private String templateContents;

        /// <summary>
        /// Stores the Compilation Errors
        /// </summary>
        public CompilerErrorCollection Errors { get { return this.errorsValue; } }

        /// <summary>
        /// Private storage for the Errors property.
        /// </summary>
        private CompilerErrorCollection errorsValue;

        /// <summary>
        /// The directive count (number of directivies processed)
        /// </summary>
        private int directiveCount;

        /// <summary>
        /// A empty constructor (does nothing)
        /// </summary>
        public AomHelpersBrandingDirectiveProcessor()
            : base()
        {
        }

        /// <summary>
        /// Initializes by doing nothing
        /// </summary>
        /// <param name="host">The host.</param>
        public override void Initialize(Microsoft.VisualStudio.TextTemplating.ITextTemplatingEngineHost host)
        {
        }

        /// <summary>
        /// Starts the processing run.
        /// </summary>
        /// <param name="languageProvider">The language provider.</param>
        /// <param name="templateContents">The template contents.</param>
        /// <param name="errors">The errors.</param>
        public override void StartProcessingRun(CodeDomProvider languageProvider, String templateContents, CompilerErrorCollection errors)
        {
            this.codeDomProvider = languageProvider;
            this.templateContents = templateContents;
            this.errorsValue = errors;
            this.codeBuffer = new StringBuilder();
        }

        /// <summary>
        /// Determines whether the specified directive is supported.
        /// </summary>
        /// <param name="directiveName">Name of the directive.</param>
        /// <returns>
        ///   <c>true</c> if the specified directive is supported; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsDirectiveSupported(string directiveName)
        {
            // Only "ModelDirective" is accepted, in any letter case.
            return (String.Compare(directiveName, "ModelDirective", StringComparison.OrdinalIgnoreCase) == 0);
        }


        /// <summary>
        /// Processes the directive.
        /// </summary>
        /// <param name="directiveName">Name of the directive.</param>
        /// <param name="arguments">The arguments.</param>
        public override void ProcessDirective(String directiveName, IDictionary<String, String> arguments)
        {
            if (String.Compare(directiveName, "ModelDirective", StringComparison.OrdinalIgnoreCase) == 0)
            {
                String productModelFile = String.Empty;
                String productModelRootTargetDirectory = String.Empty;
                String productName = String.Empty;

                // All three arguments are required; a missing one throws before any code is
                // emitted, so no partial members are written.
                if (!arguments.TryGetValue("FullModelPath", out productModelFile))
                {
                    throw new Microsoft.VisualStudio.TextTemplating.DirectiveProcessorException("Required argument 'FullModelPath' not specified.");
                }

                if (!arguments.TryGetValue("RootTargetDirectory", out productModelRootTargetDirectory))
                {
                    throw new Microsoft.VisualStudio.TextTemplating.DirectiveProcessorException("Required argument 'RootTargetDirectory' not specified.");
                }

                if (!arguments.TryGetValue("ProductName", out productName))
                {
                    throw new Microsoft.VisualStudio.TextTemplating.DirectiveProcessorException("Required argument 'ProductName' not specified.");
                }
                
                    // The members below are appended to the shared buffer; a second ModelDirective
                    // in one template would emit duplicate member names.
                    StringWriter writer = new StringWriter(this.codeBuffer, System.Globalization.CultureInfo.InvariantCulture);
                    
                    writer.WriteLine("private TELVANO.Configuration m_model;");
                    writer.WriteLine("public virtual TELVANO.Configuration Model");
                    writer.WriteLine("{");
                    writer.WriteLine("get");
                    writer.WriteLine("{");
                    // The path goes into a regular string literal here, so it relies on its
                    // backslashes already being doubled by the placeholder replacement.
                    writer.WriteLine("if(m_model == null) { m_model = TELVANO.Configuration.ManufactureInstance(); m_model.ParseXmlFromUrl(\"" + productModelFile + "\"); } return m_model; ");
                    writer.WriteLine("}");
                    writer.WriteLine("}");
                    writer.WriteLine("public String FullModelPath");
                    // These getters use verbatim literals, so a doubled backslash stays doubled in
                    // the returned value, and a quote in a value would end the literal.
                    writer.WriteLine("{ get { return @\"" + productModelFile + "\"; } }");
                    writer.WriteLine("public String RootTargetDirectory");
                    writer.WriteLine("{ get { return @\"" + productModelRootTargetDirectory + "\"; } }");
                    writer.WriteLine("public String ProductName");
                    writer.WriteLine("{ get { return @\"" + productName + "\"; } }");
                
            }
                       
            ++this.directiveCount;
        }

        /// <summary>
        /// Finishes the processing run by cleaning up any unused resources (sets Code Provider to null).
        /// </summary>
        public override void FinishProcessingRun()
        {
            this.codeDomProvider = null;
        }

        /// <summary>
        /// Gets the pre-initialization code for processing run.
        /// </summary>
        /// <returns></returns>
        public override string GetPreInitializationCodeForProcessingRun()
        {
            return String.Empty;
        }

        /// <summary>
        /// Gets the post-initialization code for processing run.
        /// </summary>
        /// <returns></returns>
        public override string GetPostInitializationCodeForProcessingRun()
        {
            return String.Empty;
        }

        /// <summary>
        /// Gets the class code for processing run.
        /// </summary>
        /// <returns></returns>
        public override string GetClassCodeForProcessingRun()
        {
            return this.codeBuffer.ToString();
        }

        /// <summary>
        /// Gets the references for processing run.
        /// </summary>
        /// <returns></returns>
        public override string[] GetReferencesForProcessingRun()
        {
            // The template's compiled code must reference this assembly so that types in the TELVANO
            // namespace resolve.
            return new[] { "System.Xml", this.GetType().Assembly.Location };
        }

        /// <summary>
        /// Gets the imports for processing run.
        /// </summary>
        /// <returns></returns>
        public override string[] GetImportsForProcessingRun()
        {
            return new[] { "System.Xml", "TELVANO" };
        }
    }
}
