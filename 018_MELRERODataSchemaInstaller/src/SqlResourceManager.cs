using System.Data.SqlClient;
using System;
using System.Dynamic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using MELRERO.Core.Diagnostics;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.SchemaInstaller
{
    // Utility class to handle Sql resources like scripts or embedded cs scripts.
    internal static class SqlResourceManager
    {
        /// <summary>
        /// Ids 11 to 100 inclusive belong to the create-database sequence; ids above 100 are
        /// upgrade steps. Ids 1 to 6 and 12 are single scripts fetched by id.
        /// </summary>
        private const int MinCreateDbResourceId = 11;
        
        private const int MaxCreateDbResourceId = 100;

        internal const int CreateDbResourceId = 1;

        internal const int UpdateDatabaseResourceId = 2;

        internal const int ApplyVersionResourceId = 3;

        internal const int ApplyDatabaseVersionResourceId = 4;

        internal const int LinkConsoleResourceId = 5;

        internal const int DropProgrammabilityResourceId = 6;

        /// <summary>
        /// Falls inside the 11 to 100 create range, so BuildCreateScripts also includes this script
        /// in its id order.
        /// </summary>
        internal const int CreateProgrammabilityResourceId = 12;

        // Builds a SqlScriptResource that will apply a version to a database.
        internal static SqlScriptResource BuildApplyVersionScripts()
        {
            return ExtractSqlResource(ApplyVersionResourceId);
        }

        // Builds a SqlScriptResource that will apply a version based on db fields.
        internal static SqlScriptResource BuildApplyDatabaseVersionScripts()
        {
            return ExtractSqlResource(ApplyDatabaseVersionResourceId);
        }

        // Builds a SqlScriptResource that contains the scripts to create a new db.
        internal static SqlScriptResource BuildCreateDbScripts()
        {
            return ExtractSqlResource(CreateDbResourceId);
        }

        // Gets the cost, in update steps, that must be applied by using this resource.
        internal static int GetBaseInstallCost(int resourceId)
        {
            // Example: the chosen resource plus ids 3, 6 and 12 with costs 5, 1, 1 and 2 give 9.
            // If resourceId is one of those three ids it is counted only once.
            return LoadSqlResourceAttributes()
                .Where(attr => attr.Id == resourceId || attr.Id == ApplyVersionResourceId || attr.Id == DropProgrammabilityResourceId || attr.Id == CreateProgrammabilityResourceId)
                .Sum(attr => attr.Cost);
        }

        // Gets an ordered set of scripts required to create a db with the CreateDbResource.
        internal static SqlResource[] BuildCreateScripts()
        {
            // Ordering by Id alone sets execution order, so a new create step needs an id placed
            // where it must run.
            return
                LoadSqlResourceAttributes()
                .Where(attr => attr.Id >= MinCreateDbResourceId && attr.Id <= MaxCreateDbResourceId)
                .OrderBy(attr => attr.Id)
                .Select(SqlResourceAttributeToSqlResource)
                .ToArray(); 
        }

        // Builds a SqlScriptResource that will link the console to a db.
        internal static SqlScriptResource BuildLinkConsoleScripts()
        {
            return ExtractSqlResource(LinkConsoleResourceId);
        }

        // Builds a SqlScriptResource that will upgrade the versiontable to the current build.
        internal static SqlScriptResource BuildUpdateDatabaseScripts()
        {
            return ExtractSqlResource(UpdateDatabaseResourceId);
        }

        // Builds an ordered set of scripts required to upgrade a database.
        internal static SqlResource[] BuildUpgradeScripts(Version currentVersion, Version targetVersion)
        {
            return
                LoadSqlResourceAttributes()
                .Where(attr => attr.Id > MaxCreateDbResourceId && attr.From >= currentVersion && attr.To <= targetVersion)
                .OrderBy(attr => attr.Id)
                .Select(SqlResourceAttributeToSqlResource)
                .Concat(new[]
                                {
                                    ExtractSqlResource(DropProgrammabilityResourceId), 
                                    ExtractSqlResource(CreateProgrammabilityResourceId)
                                })
                .ToArray(); 
        }

        /// <summary>
        /// Returns the next GO-separated batch, or an empty string once the reader is exhausted.
        /// Callers loop until they get an empty string.
        /// </summary>
        internal static string ReadNextBatch(StringReader sqlResource)
        {
            var batch = new StringBuilder();
            for (var line = sqlResource.ReadLine(); line != null; line = sqlResource.ReadLine())
            {
                // ignore starting comment lines.
                if (batch.Length == 0)
                {
                    var trimmed = line.Trim();
                    // Blank and "--" lines are skipped only before the first content line;
                    // comments inside a batch are kept.
                    if (trimmed.Length == 0 || (trimmed.Length >= 2 && trimmed[0] == '-' && trimmed[1] == '-'))
                        continue;
                }
                
                // GO must stand alone on its line, in any case; "GO 5" or GO followed by a comment
                // is not treated as a separator.
                if (string.Equals(line.Trim(), "GO", StringComparison.OrdinalIgnoreCase))
                {
                    if (batch.Length == 0)
                        continue;
                    break;
                }

                batch.AppendLine(line);
            }
            // TrimEnd removes the trailing newline added by AppendLine; a batch made only of GO
            // is skipped, so an empty string means the reader is exhausted.
            return batch.ToString().TrimEnd();
        }

        // Gets all SqlResourceAttributes, registered and compiled with the assembly.
        private static SqlResourceAttribute[] LoadSqlResourceAttributes()
        {
            // Every call reflects over the assembly attributes again; nothing is cached.
            return (SqlResourceAttribute[])typeof (SqlResourceManager).Assembly.GetCustomAttributes(typeof (SqlResourceAttribute), inherit: true);
        }

        // Loads a SqlScriptResource based on its id.
        private static SqlScriptResource ExtractSqlResource(int resourceId)
        {
            var attr =
                (SqlScriptResourceAttribute)Array.Find(LoadSqlResourceAttributes(), 
                                                       _ => _ is SqlScriptResourceAttribute && _.Id == resourceId);
            if (attr == null)
            {
                throw new InvalidOperationException(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        "Invalid SQL Script resource id '{0}'",
                        resourceId));
            }
            
            // If several script attributes share the id, Array.Find takes the first in attribute
            // order.
            return new SqlScriptResource(attr.Cost, ExtractSqlResource(attr.SqlScriptResource), attr.MessageId);
        }

        // Loads an embedded sql script.
        private static string ExtractSqlResource(string resourceName)
        {
            var assembly = typeof (SqlResourceManager).Assembly;
            // The manifest name must be "<assembly name>.Resources.<resourceName>"; a mismatch
            // yields a null stream.
            using (var stream = assembly.GetManifestResourceStream(assembly.GetName().Name + ".Resources." + resourceName))
            {
                if (stream == null)
                {
                    throw new InvalidOperationException(
                        string.Format(
                            CultureInfo.CurrentCulture,
                            "Invalid SQL Script resource name '{0}'",
                            resourceName));
                }
                // Each embedded script is stored gzip-compressed. StreamReader detects the
                // encoding from a BOM and otherwise reads UTF-8.
                using (var gzipResource = new GZipStream(stream, CompressionMode.Decompress))
                {
                    using (var sr = new StreamReader(gzipResource))
                        return sr.ReadToEnd();
                }
            }
        }

        // Converts a SqlResourceAttribute to its corresponding SqlResource, based on type.
        private static SqlResource SqlResourceAttributeToSqlResource(SqlResourceAttribute attr)
        {
            var scriptAttr = attr as SqlScriptResourceAttribute;
            if (scriptAttr != null)
            {
                return new SqlScriptResource(
                    scriptAttr.Cost,
                    ExtractSqlResource(scriptAttr.SqlScriptResource),
                    scriptAttr.MessageId);
            }

            // Anything that is not a script attribute is assumed to be a code attribute; any other
            // subtype would fail this cast.
            var codeAttr = (SqlCodeResourceAttribute)attr;
            return new SqlCodeResource(codeAttr.Cost, codeAttr.CodeType, codeAttr.MethodName, codeAttr.MessageId);
        }
    }
}
