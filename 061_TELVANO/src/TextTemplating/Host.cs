namespace TELVANO.TextTemplating
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq;
    using System.IO;

    /// <summary>
    /// Host class for the text templating engine.
    /// </summary>
    public class Host : MarshalByRefObject, Microsoft.VisualStudio.TextTemplating.ITextTemplatingEngineHost
    {
        public String TemplateFileValue = "";
        private String fileExtensionValue = ".txt";
        private System.Text.Encoding fileEncodingValue = System.Text.Encoding.UTF8;
        private CompilerErrorCollection errorsValue;

        /// <summary>
        /// Gets the templt filename property
        /// </summary>
        /// <value>The name of the template file.</value>
        public string TemplateFile
        {
            get { return this.TemplateFileValue; }
        }

        /// <summary>
        /// Gets the file extension for the file being generated (.txt by default)
        /// </summary>
        public string FileExtension
        {
            get { return this.fileExtensionValue; }
        }

        /// <summary>
        /// Gets the encoding of the output file (UTF8 by default)
        /// </summary>
        public System.Text.Encoding FileEncoding
        {
            get { return this.fileEncodingValue; }
        }

        /// <summary>
        /// Gets a collection of the relevant Compiler Errors
        /// </summary>
        public CompilerErrorCollection Errors
        {
            get { return this.errorsValue; }
        }

        /// <summary>
        /// Gets the standard assembly references.
        /// </summary>
        public IList<string> StandardAssemblyReferences
        {
            get
            {
                // TELVANO's own assembly is the one that holds Application (it is built into the
                // product's library, not a TELVANO.Application.dll of its own).
                return (new[] 
                { 
                    typeof(System.Uri).Assembly.Location, 
                    typeof(System.Xml.ConformanceLevel).Assembly.Location ,
                    typeof(ValroTro.Aom.AomApplicationException).Assembly.Location,
                    typeof(Application).Assembly.Location,
                    typeof(Microsoft.VisualStudio.TextTemplating.TextTransformation).Assembly.Location
                });
            }
        }

        /// <summary>
        /// Gets the standard import strings.
        /// </summary>
        public IList<string> StandardImports
        {
            get
            {
                return (new []{ "System", "System.Xml", "ValroTro.Aom", "TELVANO" });
            }
        }

        /// <summary>
        /// Loads a template file (include text)
        /// </summary>
        /// <param name="requestFileName">Name of the request file.</param>
        /// <param name="content">The content.</param>
        /// <param name="location">The location.</param>
        /// <returns>True if the file was loaded, false if it wasnt' (if it wasn't found or something else)</returns>
        public bool LoadIncludeText(string requestFileName, out string content, out string location)
        {
            content = string.Empty;
            location = string.Empty;

            if (File.Exists(requestFileName))
            {
                content = File.ReadAllText(requestFileName);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the host option (Does nothing other than to respond to CacheAssemblies so nothing is cached.
        /// </summary>
        /// <param name="optionName">Name of the option.</param>
        /// <returns>true if asking for CacheAssemblies, otherwise null.</returns>
        public object GetHostOption(string optionName)
        {
            // Returning true for "CacheAssemblies" makes the engine treat assembly caching as on.
            if (optionName != null && optionName == "CacheAssemblies")
            {
                // Always returning true, as that is what our code generation engine expects (namely thsi "CacheAssemblies" needs to be ignored)
                return true;
            }

            return null;
        }

        /// <summary>
        /// Resolves the assembly reference.
        /// </summary>
        /// <param name="assemblyReference">The assembly reference.</param>
        /// <returns>The path to the specified assembly</returns>
        public string ResolveAssemblyReference(string assemblyReference)
        {
            // NOTE: something, somewhere, someplace is converting the "TELVANO.Application.dll" into "TELVANO"
            // We must undo that here in code.
            if (File.Exists(assemblyReference))
            {
                return assemblyReference;
            }
            else
            {
                // When the name is not found as given, it is tried relative to the template's
                // directory.
                string template = Path.Combine(Path.GetDirectoryName(this.TemplateFile), assemblyReference);
                if (File.Exists(template))
                {
                    return template;
                }
            }

            // Short names "System.Xml", "ValroTro.Aom" and "TELVANO" are mapped to loaded assembly
            // locations; the match is ordinal and case-sensitive.
            if (assemblyReference.CompareTo("System.Xml") == 0)
            {
                return typeof(System.Xml.ConformanceLevel).Assembly.Location;
            }

            if (assemblyReference.CompareTo("ValroTro.Aom") == 0)
            {
                return typeof(ValroTro.Aom.AomApplicationException).Assembly.Location;
            }

            if (assemblyReference.CompareTo("TELVANO") == 0)
            {
                // The bare name "TELVANO" is mapped to the assembly that defines Application.
                return typeof(Application).Assembly.Location;
            }

            // Any other unresolved name yields an empty string, not an exception.
            return "";
        }

        /// <summary>
        /// Resolves the directive processor.
        /// </summary>
        /// <param name="processorName">Name of the processor.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Directive Processor not found</exception>
        public Type ResolveDirectiveProcessor(string processorName)
        {
            // Only the processor named in Constants is known, matched case-insensitively; any
            // other name throws.
            if (String.Compare(processorName, Constants.DirectiveProcessorName, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return typeof(AomHelpersBrandingDirectiveProcessor);
            }

            throw new Exception("Directive Processor not found");
        }

        /// <summary>
        /// Resolves the path of a file, falling back to the directory of the template file when the name alone isn't found.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        public string ResolvePath(string fileName)
        {
            if (fileName == null)
            {
                throw new System.ArgumentNullException("the file name cannot be null");
            }

            if (File.Exists(fileName))
            {
                return fileName;
            }
            else
            {
                string template = Path.Combine(Path.GetDirectoryName(this.TemplateFile), fileName);
                if (File.Exists(template))
                {
                    return template;
                }
            }

            // An unresolved name is returned unchanged, so a missing file fails later when it is
            // opened.
            return fileName;
        }

        /// <summary>
        /// Resolves the parameter value. (Always returns an empty string; throws if any argument is null)
        /// </summary>
        /// <param name="directiveId">The directive id.</param>
        /// <param name="processorName">Name of the processor.</param>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns></returns>
        public string ResolveParameterValue(string directiveId, string processorName, string parameterName)
        {
            if (directiveId == null)
            {
                throw new System.ArgumentNullException("the directiveId cannot be null");
            }

            if (processorName == null)
            {
                throw new System.ArgumentNullException("the processorName cannot be null");
            }

            if (parameterName == null)
            {
                throw new System.ArgumentNullException("the parameterName cannot be null");
            }

            // I don't have anything to return here so I will just return an empty string.
            return string.Empty;
        }

        /// <summary>
        /// Sets the file extension
        /// </summary>
        /// <param name="extension">The extension.</param>
        public void SetFileExtension(string extension)
        {
            this.fileExtensionValue = extension;
        }

        /// <summary>
        /// Sets the file encoding
        /// </summary>
        /// <param name="encoding">The encoding.</param>
        /// <param name="fromOutputDirective">if set to <c>true</c> [from output directive].</param>
        public void SetOutputEncoding(System.Text.Encoding encoding, bool fromOutputDirective)
        {
            this.fileEncodingValue = encoding;
        }

        /// <summary>
        /// Logs the errors.
        /// </summary>
        /// <param name="errors">The errors.</param>
        public void LogErrors(CompilerErrorCollection errors)
        {
            this.errorsValue = errors;
        }

        /// <summary>
        /// Provides a new app domain for the templating run.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <returns>the new App Domain</returns>
        public AppDomain ProvideTemplatingAppDomain(string content)
        {
            // Every call creates a new app domain, so the compiled template code runs outside this
            // program's domain.
            return AppDomain.CreateDomain("Generation App Domain");
        }
    }
}
