/*
 * Brings the script and module repositories in line with the catalogs held in the versioned
 * container at ProtectCatalog.ScriptCatalogPath, and imports single signed scripts supplied by
 * users. ImportAsync reads scriptCatalog.xml and adds scripts with an unknown Uid, updates those
 * with a newer catalog version, and marks non-user scripts missing from the catalog as deleted
 * together with their templates. It then reads moduleCatalog.xml and adds or refreshes modules
 * keyed by name and version. Each script text is signature-checked before it is parsed, and
 * UpdatePowerShellScript copies the parsed fields onto repository records.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.BusinessObjects.Properties;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.PowerShell;
using MELRERO.Engines.Catalog;
using MELRERO.Engines.PowerShell;
using PowerShellModule = MELRERO.Data.Protect.PowerShell.PowerShellModule;
using ScriptLicenseLevel = MELRERO.Data.Protect.PowerShell.ScriptLicenseLevel;

namespace MELRERO.BusinessObjects.PowerShell
{
    public static class PowerShellScriptImporter
    {
        /// <summary>
        /// Scripts are synchronized before modules. A catalog that is missing or fails to
        /// deserialize comes back null, and only that half is skipped; other exceptions from
        /// opening the container are not caught here and end the import. Cancellation is checked
        /// before each half and again for each catalog entry inside the update methods.
        /// </summary>
        public static async Task ImportAsync(CancellationToken cancellationToken)
        {
            ScriptCatalog scriptCatalog = LoadScriptCatalog();
            if (scriptCatalog != null)
            {
                cancellationToken.ThrowIfCancellationRequested();
                await UpdateScriptRepositoryAsync(scriptCatalog, cancellationToken).ConfigureAwait(false);
            }

            ModuleCatalog moduleCatalog = LoadModuleCatalog();
            if (moduleCatalog != null)
            {
                cancellationToken.ThrowIfCancellationRequested();
                await UpdateModuleRepositoryAsync(moduleCatalog, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Throws CalmeRiosException when the file is unsigned, cannot be parsed, holds invalid
        /// fields, conflicts with an existing script's signer, is not newer, or hits a duplicate
        /// key.
        /// </summary>
        public static async Task<PowerShellScript> ImportUserScriptAsync(string filePath)
        {
            // The signature is checked on the text that was read, before it is parsed, so an
            // unsigned file never reaches the parser.
            string rawScript = File.ReadAllText(filePath);
            ScriptSignatureInfo importingSignature = ScriptSigning.GetSignatureInfo(rawScript, false);
            if (!importingSignature.IsSigned)
            {
                // The signature checker's own message becomes the exception text, so the caller
                // sees why the file was rejected.
                throw new CalmeRiosException(importingSignature.Message);
            }

            Engines.PowerShell.Script importScript;
            // Three kinds of parse failure are folded into CalmeRiosException, so callers of this
            // method need to catch only one exception type.
            try
            {
                importScript = ScriptFile.GetScriptFromString(rawScript);
            }
            catch (ArgumentException e)
            {
                throw new CalmeRiosException(e.Message, e);
            }
            catch (FormatException e)
            {
                throw new CalmeRiosException(e.Message, e);
            }
            catch (XmlException e)
            {
                throw new CalmeRiosException(e.Message, e);
            }

            PowerShellScript newScript;
            try
            {
                // The record is built even when a script with this Uid already exists, because its
                // DisplayVersion is compared against the stored version below.
                // UpdatePowerShellScript converts its own ArgumentException, so this catch reports
                // constructor failures and names the file path.
                newScript = new PowerShellScript(importScript.Name, importScript.Uid, importScript.Version,
                    importScript.SchemaVersion, importScript.Author, rawScript);
                UpdatePowerShellScript(newScript, importScript, rawScript);
            }
            catch (ArgumentException e)
            {
                throw new CalmeRiosException(
                    string.Format(CultureInfo.CurrentCulture, Resources.ScriptImportError_2, filePath, e.Message), e);
            }

            IPowerShellScriptRepository repository =
                RepositoryFactory.Current.CreateInstance<IPowerShellScriptRepository>();
            // All scripts are loaded and matched by Uid in memory, and CancellationToken.None
            // means this import cannot be cancelled once it has started.
            var scripts = await repository.FindAsync(CancellationToken.None).ConfigureAwait(false);
            PowerShellScript existingScript = scripts.FirstOrDefault(scr => scr.Uid == importScript.Uid);

            if (existingScript != null)
            {
                // verify certificate is the same as the existing script
                ScriptSignatureInfo verifyCertificate =
                    ScriptSigning.GetSignatureInfo(existingScript.RawScript, false);
                // The stored script's signature is re-read from its saved raw text, and a file
                // signed by a different certificate is refused rather than replacing it.
                if (!importingSignature.Signature.SignerCertificate.Equals(verifyCertificate.Signature.SignerCertificate))
                {
                    throw new CalmeRiosException(string.Format(CultureInfo.CurrentCulture, Resources.PSExistingScriptWithDifferentAuthority_1,
                        existingScript.Name));
                }

                // The import must be strictly newer: a file at version 1.3 over a stored 1.2
                // proceeds, while 1.2 over 1.2 or 1.1 throws.
                if (existingScript.DisplayVersion >= newScript.DisplayVersion)
                {
                    throw new CalmeRiosException(string.Format(CultureInfo.CurrentCulture, Resources.PSScriptAlreadyUpToDate, filePath));
                }

                // UpdatePowerShellScript clears IsUserScript and takes IsDeleted and LicenseLevel
                // from the script. The three assignments after it must therefore stay after it, so
                // that the record ends up as an undeleted user script. The existing record is
                // updated in place.
                UpdatePowerShellScript(existingScript, importScript, rawScript);
                existingScript.IsUserScript = true;
                existingScript.LicenseLevel = ScriptLicenseLevel.ServerTools;
                existingScript.IsDeleted = false;
                // A duplicate key reported by the repository is turned into a message naming the
                // script and its author.
                try
                {
                    await repository.UpdateAsync(existingScript, CancellationToken.None).ConfigureAwait(false);
                }
                catch (DuplicateKeyException e)
                {
                    throw new CalmeRiosException(string.Format(CultureInfo.CurrentCulture, Resources.PSScriptDuplicateKey,
                        existingScript.Name, existingScript.Author), e);
                }

                return existingScript;
            }

            // These are the same overrides as for an existing script, because the
            // UpdatePowerShellScript call above reset these flags.
            newScript.IsUserScript = true;
            newScript.LicenseLevel = ScriptLicenseLevel.ServerTools;
            newScript.IsDeleted = false;
            try
            {
                await repository.AddAsync(newScript, CancellationToken.None).ConfigureAwait(false);
            }
            catch (DuplicateKeyException e)
            {
                throw new CalmeRiosException(string.Format(CultureInfo.CurrentCulture, Resources.PSScriptDuplicateKey,
                    newScript.Name, newScript.Author), e);
            }

            return newScript;
        }

        /// <summary>
        /// Returns null when the container has no moduleCatalog.xml part or its content cannot be
        /// deserialized; those errors are logged, not thrown.
        /// </summary>
        public static ModuleCatalog LoadModuleCatalog()
        {
            try
            {
                using (VersionedContainerAccessor zip = VersionedContainerAccessor.Create(ProtectCatalog.ScriptCatalogPath))
                {
                    using (Stream stream = zip.OpenPart("moduleCatalog.xml"))
                    {
                        if (stream == null)
                        {
                            return null;
                        }

                        // With XmlResolver set to null, the reader resolves no external resources
                        // such as DTD or entity references.
                        using (XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings { XmlResolver = null }))
                        {
                            var serializer = new XmlSerializer(typeof(ModuleCatalog));
                            return (ModuleCatalog)serializer.Deserialize(reader);
                        }
                    }
                }
            }
            catch (XmlException e)
            {
                Trace.Out().Error(e);
            }
            catch (InvalidOperationException e)
            {
                // XmlSerializer reports content errors as InvalidOperationException, including
                // exceptions thrown by property setters such as VersionSurrogate.
                Trace.Out().Error(e);
            }

            return null;
        }

        /// <summary>
        /// The catalog entry's Date is not carried over; the module record gets name, version,
        /// size, download address and update time.
        /// </summary>
        private static Task AddModuleAsync(IPowerShellModuleRepository repository, ModuleCatalogModule catalogModule, CancellationToken cancellationToken)
        {
            var psm = new PowerShellModule(catalogModule.Name, catalogModule.Version, catalogModule.Size, catalogModule.DownloadUrl, catalogModule.Updated);
            return repository.AddAsync(psm, cancellationToken);
        }

        /// <summary>
        /// Catalog scripts that fail signature verification are skipped without an exception; parse
        /// and argument errors are rethrown as CalmeRiosException.
        /// </summary>
        private static async Task AddScriptAsync(IPowerShellScriptRepository repository, ScriptCatalogScript catalogScript)
        {
            // Each call opens the container again to read the part named by the catalog path.
            string rawScript = GetRawScript(catalogScript.Path);
            if (!VerifyScript(rawScript, catalogScript.Path))
            {
                return;
            }

            Engines.PowerShell.Script scr = null;
            try
            {
                scr = ScriptFile.GetScriptFromString(rawScript);
                // The schema version comes from the catalog entry's attribute, not from the parsed
                // script.
                var psScript = new PowerShellScript(scr.Name, scr.Uid, scr.Version, Version.Parse(catalogScript.SchemaVersion),
                    scr.Author, rawScript);
                UpdatePowerShellScript(psScript, scr, rawScript);
                // The add is not tied to the import's cancellation token.
                await repository.AddAsync(psScript, CancellationToken.None).ConfigureAwait(false);
            }
            catch (XmlException e)
            {
                throw new CalmeRiosException(e.Message, e);
            }
            catch (ArgumentException e)
            {
                // scr is still null when parsing itself threw, so the message then names no
                // script.
                throw new CalmeRiosException(
                    string.Format(CultureInfo.CurrentCulture, Resources.ScriptImportError_2,
                        scr == null ? string.Empty : scr.Name, e.Message), e);
            }
        }

        /// <summary>
        /// Removes every template whose script id matches and logs a warning for each one. Remove
        /// is synchronous, and the loop does not check cancellation between removals.
        /// </summary>
        private static async Task DeleteRelatedTemplatesAsync(int scriptId, CancellationToken cancellationToken)
        {
            IPowerShellTemplateRepository repository =
                RepositoryFactory.Current.CreateInstance<IPowerShellTemplateRepository>();
            var templates = await repository.FindByScriptIdAsync(scriptId, cancellationToken).ConfigureAwait(false);
            foreach (PowerShellTemplate template in templates)
            {
                Trace.Out().Warning("Deleting template '{0}' using decommissioned script.", template.Name);
                repository.Remove(template.Id);
            }
        }

        /// <summary>
        /// Returns null when the container has no part at the given path. Otherwise it returns the
        /// whole part as text, using StreamReader's default UTF-8 decoding, which honors a byte
        /// order mark.
        /// </summary>
        private static string GetRawScript(string path)
        {
            using (VersionedContainerAccessor zip = VersionedContainerAccessor.Create(ProtectCatalog.ScriptCatalogPath))
            {
                using (Stream stream = zip.OpenPart(path))
                {
                    if (stream == null)
                    {
                        return null;    
                    }

                    using (var reader = new StreamReader(stream))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors LoadModuleCatalog for scriptCatalog.xml: a missing part, malformed XML or a
        /// deserialization error all yield null, and the error is logged.
        /// </summary>
        private static ScriptCatalog LoadScriptCatalog()
        {
            try
            {
                using (VersionedContainerAccessor zip = VersionedContainerAccessor.Create(ProtectCatalog.ScriptCatalogPath))
                {
                    using (Stream stream = zip.OpenPart("scriptCatalog.xml"))
                    {
                        if (stream == null)
                        {
                            return null;
                        }

                        var serializer = new XmlSerializer(typeof(ScriptCatalog));
                        using (XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings { XmlResolver = null }))
                        {
                            return (ScriptCatalog)serializer.Deserialize(reader);
                        }
                    }
                }
            }
            catch (XmlException e)
            {
                Trace.Out().Error(e);
            }
            catch (InvalidOperationException e)
            {
                Trace.Out().Error(e);
            }

            return null;
        }

        /// <summary>
        /// Name and version are the match key, so only the download address, size and update time
        /// are refreshed.
        /// </summary>
        private static Task UpdateModuleAsync(IPowerShellModuleRepository repository, PowerShellModule module, ModuleCatalogModule catalogModule, CancellationToken cancellationToken)
        {
            module.DownloadUrl = catalogModule.DownloadUrl;
            module.Size = catalogModule.Size;
            module.Updated = catalogModule.Updated;
            return repository.UpdateAsync(module, cancellationToken);
        }

        /// <summary>
        /// Catalog entries pair with stored modules on both name and version, compared by value.
        /// For example, if the catalog holds Foo 1.0 and Foo 2.0 while the repository holds Foo
        /// 1.0, the 1.0 record is refreshed and 2.0 is added. Stored modules absent from the
        /// catalog are left untouched.
        /// </summary>
        private static async Task UpdateModuleRepositoryAsync(ModuleCatalog moduleCatalog, CancellationToken cancellationToken)
        {
            IPowerShellModuleRepository repository =
                RepositoryFactory.Current.CreateInstance<IPowerShellModuleRepository>();
            var modules = await repository.FindAsync(cancellationToken).ConfigureAwait(false);

            foreach (ModuleCatalogModule catalogModule in moduleCatalog.Modules)
            {
                cancellationToken.ThrowIfCancellationRequested();

                PowerShellModule module = modules.FirstOrDefault(psm => psm.Name == catalogModule.Name && psm.Version == catalogModule.Version);
                if (module == null)
                {
                    await AddModuleAsync(repository, catalogModule, cancellationToken).ConfigureAwait(false);
                }
                else
                {
                    await UpdateModuleAsync(repository, module, catalogModule, cancellationToken).
                        ConfigureAwait(continueOnCapturedContext: false);
                }
            }
        }

        /// <summary>
        /// Copies every parsed field onto the target and stamps Updated with the current UTC time.
        /// It always clears IsUserScript and takes IsDeleted and LicenseLevel from the script, so
        /// user imports must reapply their own flags afterwards.
        /// </summary>
        private static void UpdatePowerShellScript(PowerShellScript target, Engines.PowerShell.Script source, string rawScript)
        {
            try
            {
                target.Author = source.Author;
                target.Category = source.Category;
                target.DisplayVersion = source.Version;
                // Both enum casts map by numeric value, so the engine enums and the data enums
                // must keep matching numbering.
                target.ExecutionTypes = (MELRERO.Data.Protect.PowerShell.ScriptExecutionTypes)source.SupportedExecutionTypes;
                target.Inputs = source.InputDescription;
                target.IsDeleted = source.IsDeleted;
                target.IsInteractive = source.IsInteractive;
                target.IsUserScript = false;
                target.LicenseLevel = (ScriptLicenseLevel)source.LicenseLevel;
                target.MinimumEngineVersion = source.MinimumEngineVersion;
                target.ModifiesTarget = source.ModifiesTarget;
                target.Name = source.Name;
                target.Outputs = source.OutputDescription;
                target.Purpose = source.Purpose;
                target.RawScript = rawScript;
                target.SchemaVersion = source.SchemaVersion;
                target.Updated = DateTime.UtcNow;
            }
            catch (ArgumentException e)
            {
                throw new CalmeRiosException(
                    string.Format(CultureInfo.CurrentCulture, Resources.ScriptImportError_2, source.Name,
                        e.Message), e);
            }
        }

        /// <summary>
        /// Skips the entry when signature verification fails. Parse errors are not wrapped here and
        /// reach the caller as thrown.
        /// </summary>
        private static async Task UpdateScriptAsync(IPowerShellScriptRepository repository, PowerShellScript pss, ScriptCatalogScript catalogScript, CancellationToken cancellationToken)
        {
            string rawScript = GetRawScript(catalogScript.Path);
            if (!VerifyScript(rawScript, catalogScript.Path))
            {
                return;
            }

            Engines.PowerShell.Script scr = ScriptFile.GetScriptFromString(rawScript);
            UpdatePowerShellScript(pss, scr, rawScript);
            // Runs after UpdatePowerShellScript, so the catalog's schema version replaces the one
            // copied from the script.
            pss.SchemaVersion = Version.Parse(catalogScript.SchemaVersion);
            await repository.UpdateAsync(pss, cancellationToken).ConfigureAwait(false);
        }

        private static async Task UpdateScriptRepositoryAsync(ScriptCatalog scriptCatalog, CancellationToken cancellationToken)
        {
            IPowerShellScriptRepository repository =
                RepositoryFactory.Current.CreateInstance<IPowerShellScriptRepository>();
            // scripts is a snapshot taken before any adds, and both passes below work on it.
            var scripts = await repository.FindAsync(cancellationToken).ConfigureAwait(false);

            foreach (ScriptCatalogScript catalogScript in scriptCatalog.Scripts)
            {
                cancellationToken.ThrowIfCancellationRequested();

                PowerShellScript pss = scripts.FirstOrDefault(scr => scr.Uid == catalogScript.Uid);
                // An unknown Uid is added, and a known one is updated only when the catalog
                // version is strictly greater. For example, catalog 2.1 over stored 2.0 updates,
                // while 2.0 over 2.0 does nothing. A malformed ScriptVersion makes the Version
                // constructor throw and ends the pass.
                if (pss == null)
                {
                    await AddScriptAsync(repository, catalogScript).ConfigureAwait(false);
                }
                else if (new Version(catalogScript.ScriptVersion) > pss.DisplayVersion)
                {
                    await UpdateScriptAsync(repository, pss, catalogScript, cancellationToken).ConfigureAwait(false);
                }
            }

            // Only catalog-managed scripts are considered, so user-imported scripts are never
            // marked deleted by a catalog sync.
            foreach (PowerShellScript pss in scripts.Where(powerShellScript => !powerShellScript.IsUserScript))
            {
                cancellationToken.ThrowIfCancellationRequested();

                // Mark script deleted if not found in scriptCatalog.xml
                if (scriptCatalog.Scripts.FirstOrDefault(
                        scriptCatalogScript => scriptCatalogScript.Uid == pss.Uid) == null)
                {
                    // Scripts already marked deleted are skipped, so the warning, the approval
                    // reset and the template removal happen once per script. The script is saved
                    // before its templates are removed.
                    if (!pss.IsDeleted)
                    {
                        Trace.Out().Warning("Setting IsDeleted to true for script '{0} - {1}' not in scriptCatalog.xml.", pss.Name, pss.Uid.ToString());
                        pss.IsDeleted = true;
                        pss.IsApproved = false;
                        await repository.UpdateAsync(pss, cancellationToken).ConfigureAwait(false);
                        await DeleteRelatedTemplatesAsync(pss.Id, cancellationToken).ConfigureAwait(false);
                    }
                }
            }
        }

        /// <summary>
        /// Logs and returns false instead of throwing, which lets the catalog passes continue with
        /// the next entry.
        /// </summary>
        private static bool VerifyScript(string rawScript, string scriptPath)
        {
            // verify signature of new script
            ScriptSignatureInfo sig = ScriptSigning.GetSignatureInfo(rawScript, false);
            if (!sig.IsSigned)
            {
                Trace.Out().Error("Error verifying script '{0} - {1}'.", scriptPath, sig.Message);
                return false;
            }

            return true;
        }
    }
}
