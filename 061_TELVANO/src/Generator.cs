namespace TELVANO
{
	using System;
	using System.Text;
    using System.IO;
    using System.Reflection;
    using TELVANO.TextTemplating;
    using Microsoft.VisualStudio.TextTemplating;

	/// <summary>
	/// Code Generation Engine
	/// </summary>
	public static class Generator
	{
        /// <summary>
        /// Transforms the given Product Model file into a branding header file and a WiX branding merge module.
        /// </summary>
        /// <param name="productModelPath">The path to the Product .schema file</param>
        /// <param name="productName">The name of the product, as it appears listed in the Product .schema file</param>
        /// <param name="outputDirectory">The directory the transformed files will be written to</param>
        /// <returns>True if the filse are transformed successfully, otherwise False</returns>
        public static bool Transform(string productModelPath, string productName, string outputDirectory)
		{
            return Transform(productModelPath, productName, outputDirectory, new NullLogger());
		}


        /// <summary>
        /// Transforms the given Product Model file into a branding header file and a WiX branding merge module.
        /// </summary>
        /// <param name="productModelPath">The path to the Product .schema file</param>
        /// <param name="productName">The name of the product, as it appears listed in the Product .schema file</param>
        /// <param name="outputDirectory">The directory the transformed files will be written to</param>
        /// <param name="logger">The logger that receives progress and error messages.</param>
        /// <returns>True if the filse are transformed successfully, otherwise False</returns>
        public static bool Transform(string productModelPath, string productName, string outputDirectory, ILogger logger)
        {
            // A relative model path is resolved against the current working directory; an absolute
            // path passes through Path.Combine unchanged.
            string schemaPath = Path.Combine(Environment.CurrentDirectory, productModelPath);

            if (!File.Exists(schemaPath))
            {
                logger.WriteLine("ERROR: Unable to find product model path at: '" + schemaPath + "'.");
                return false;
            }
            
            Application appApplication = new Application();

            try
            {
                appApplication.Configuration.ParseXmlFromUrl(schemaPath);
            }
            catch(Exception ex)
            {
                logger.WriteLine("ERROR: Unable to load product file: '" + productModelPath + "'.");
                logger.WriteLine(ex.Message);
                return false;
            }

            // On a missing product, every product name is listed, quoted, so the caller can see
            // which names are valid.
            if (appApplication.Configuration.Products.Exists(productName) == false)
            {
                logger.WriteLine("ERROR: Unable to find product '" + productName + "' in product file '" + productModelPath + "'.");

                logger.WriteLine("Available products are: ");
                foreach(TELVANO.Product product in appApplication.Configuration.Products)
                {
                    logger.WriteLine("\"" + product.Name + "\"");
                }
                return false;
            }

            if (Directory.Exists(outputDirectory) == false)
            {
                Directory.CreateDirectory(outputDirectory);
                logger.WriteLine("Note: Created directory '" + outputDirectory +"'.");
            }


            logger.WriteLine("Products File: " + productModelPath);
            logger.WriteLine("Output Directory: " + outputDirectory);
            logger.WriteLine("Product: " + productName);

            string headerFile = Path.Combine(outputDirectory, "AomHelpersBrand.h");
            string headerTTFile = Path.ChangeExtension(headerFile, ".tt");

            string wixFile = Path.Combine(outputDirectory, "AomHelpersModule.wxs");
            string wixTTFile = Path.ChangeExtension(wixFile, ".tt");

            logger.WriteLine("Output Branding File: " + headerFile);
            logger.WriteLine("Output Wix Module:    " + wixFile);

            // The ".tt" copies sit beside their outputs, e.g. "AomHelpersBrand.h" gets
            // "AomHelpersBrand.tt", and all four are checked before anything is written.
            string [] filesToWrite = {headerFile, headerTTFile, wixFile, wixTTFile};

            foreach(string fileToWrite in filesToWrite)
            {
                if (File.Exists(fileToWrite))
                {
                    // A read-only existing file stops the run before any transform, so no partial
                    // set of outputs is written for this reason.
                    if ((File.GetAttributes(fileToWrite) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        logger.WriteLine("ERROR: The file '" + fileToWrite + "' is Read-Only. Please make the file writeable. ");
                        return false;
                    }                    
                }
            }

            // Templates are looked up in a "Templates" folder next to this assembly, not next to
            // the model file.
            string templateDir = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Templates");
            string headerTemplatePath = Path.Combine(templateDir, "AomHelpersBrand.tt");
            string wixTemplatePath = Path.Combine(templateDir, "AomHelpersBrandMergeModule.tt");

            if ((File.Exists(headerTemplatePath) == false) ||
                (File.Exists(wixTemplatePath) == false))
            {
                logger.WriteLine("ERROR: Unable to find one (or both) of the template files");
                logger.WriteLine("    Header : " + headerTemplatePath);
                logger.WriteLine("    Wix : " + wixTemplatePath);

                return false;
            }

            logger.WriteLine("TT File to be used for Header transformation: " + headerTemplatePath);
            logger.WriteLine("TT File to be used for Wix transformation: " + wixTemplatePath);

            logger.WriteLine("Transforming Header File...");
            // The header is produced first; if it fails the WiX file is never generated, but a
            // header already written stays on disk.
            if (!InternalTransform(headerTemplatePath, headerFile, headerTTFile, productModelPath, outputDirectory, productName, logger))
            {
                return false;
            }
            logger.WriteLine("DONE: The branding file '" + headerFile + "' has been created. ");

            logger.WriteLine("Transforming WiX File...");
            if (!InternalTransform(wixTemplatePath, wixFile, wixTTFile, productModelPath, outputDirectory, productName, logger))
            {
                return false;
            }
            logger.WriteLine("DONE: The WiX file '" + wixFile + "' has been created. ");

            logger.WriteLine("SUCCESS: All of the following files have been created: ");
            foreach (string fileToWrite in filesToWrite)
            {
                logger.WriteLine(fileToWrite);
            }

            return true;
        }

        /// <summary>
        /// Transforms the .TT template file denoted by ttFullyQualifiedFilename and writes the results to outputFilename. Writes the transformed version of the .TT to outputTTFilename.
        /// </summary>
        /// <param name="ttFullyQualifiedFilename">The location of the template file</param>
        /// <param name="outputFilename">The file the transformed template is written out to</param>
        /// <param name="outputTTFilename">The file to write the .TT file out to with it's replacements done</param>
        /// <param name="modelFilename">The location of the Product Model File</param>
        /// <param name="rootTargetDirectory">The root location for any pak content</param>
        /// <param name="product">The name of the product in the product model file</param>
        /// <param name="logger">The logger that receives any transformation errors</param>
        /// <returns>True if it is successful. False if there was a problem with the template file through the write file (such as read only files, etc)</returns>
        internal static bool InternalTransform(
            string        ttFullyQualifiedFilename, 
            string        outputFilename,
            string        outputTTFilename,
            string        modelFilename,
            string        rootTargetDirectory,
            string        product,
            ILogger       logger)
        {
            TELVANO.TextTemplating.Host host = new TELVANO.TextTemplating.Host();
            Engine engine = new Engine();

            host.TemplateFileValue = ttFullyQualifiedFilename;

            string outputFile = null;
            
            string inputFile = File.ReadAllText(ttFullyQualifiedFilename);

            // Backslashes are doubled because the placeholders land inside template text that is
            // read as string literals, e.g. C:\a becomes C:\\a.
            inputFile = inputFile.Replace("%%MODELFULLPATH%%", modelFilename.Replace("\\", @"\\")); 
            inputFile = inputFile.Replace("%%ROOTTARGETDIRECTORY%%", rootTargetDirectory.Replace("\\", @"\\"));
            inputFile = inputFile.Replace("%%PRODUCTNAME%%", product.Replace("\\", @"\\"));

            // Errors are collected on the host through LogErrors, so the host's Errors collection
            // decides success, not the returned text.
            outputFile = engine.ProcessTemplate(inputFile, host);

            // On any error, even one marked as a warning, neither file is written and false is
            // returned.
            if (host.Errors.Count > 0)
            {
                StringBuilder builder = new StringBuilder();
                foreach(System.CodeDom.Compiler.CompilerError error in host.Errors)
                {
                    builder.AppendLine("************************");
                    builder.AppendLine("ERROR TRANSFORMING FILE:");
                    builder.AppendLine("************************");
                    builder.AppendLine("      Column: " + error.Column.ToString());
                    builder.AppendLine(" Line Number: " + error.Line.ToString());
                    builder.AppendLine("Error Number: " + error.ErrorNumber);
                    builder.AppendLine("  Error Test: " + error.ErrorText);
                    builder.AppendLine("    Filename: " + error.FileName);
                    builder.AppendLine("   IsWarning: " + error.IsWarning.ToString());
                    builder.AppendLine("-----");

                }
                logger.WriteLine(builder.ToString());
            }
            else
            {
                using(StreamWriter output = File.CreateText(outputFilename))
                {
                    output.WriteLine(outputFile);
                    output.Flush();
                    output.Close();
                    output.Dispose();
                }

                using (StreamWriter output = File.CreateText(outputTTFilename))
                {
                    // The saved ".tt" copy holds the template after placeholder replacement, not
                    // the original template.
                    output.WriteLine(inputFile);
                    output.Flush();
                    output.Close();
                    output.Dispose();
                }

            }
            
            return (host.Errors.Count == 0);
        }

        
	}
}
