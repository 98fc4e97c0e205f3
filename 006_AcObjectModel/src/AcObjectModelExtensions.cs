using System;
using System.Collections.Generic;
using System.Linq;

namespace AcObjectModel
{
    /// <summary>
    /// Extensions to the Application Control object model.
    /// </summary>
    public static class AcObjectModelExtensions
    {
        /// <summary>
        /// Indicates whether any options are enabled on the <see cref="FileMetadata"/>.
        /// </summary>
        /// <param name="x">The <see cref="FileMetadata"/> to test.</param>
        /// <returns>True if the object has any enabled options; otherwise, false.</returns>
        public static bool AnyEnabled(this FileMetadata x)
        {
            // Metadata counts as enabled when at least one of these eight strings is non-null and
            // non-empty. Any other metadata fields are ignored here.
            return !string.IsNullOrEmpty(x.ProductVersionMaximum)
                || !string.IsNullOrEmpty(x.ProductVersionMinimum)
                || !string.IsNullOrEmpty(x.FileVersionMaximum)
                || !string.IsNullOrEmpty(x.FileVersionMinimum)
                || !string.IsNullOrEmpty(x.VendorName)
                || !string.IsNullOrEmpty(x.ProductName)
                || !string.IsNullOrEmpty(x.CompanyName)
                || !string.IsNullOrEmpty(x.FileDescription);
        }

        /// <summary>
        /// Retrieves a <see cref="string"/> key for the file.
        /// </summary>
        /// <param name="x">A <see cref="FileBase"/>-derived object.</param>
        /// <returns>A string key.</returns>
        public static string GetKey(this FileBase x)
        {
            // Files without enabled metadata are keyed by path and arguments alone. Two entries
            // that differ only in disabled metadata therefore get the same key.
            if (x.FileMetadata == null || !x.FileMetadata.AnyEnabled())
            {
                return $"path='{x.Path}', command_line_arguments='{x.CommandLineArguments}'";
            }
            // With enabled metadata, the instance guid is appended. Such entries stay distinct
            // even when their path and arguments are the same.
            return $"path='{x.Path}', command_line_arguments='{x.CommandLineArguments}', metadata='{x._guid}'";
        }

        /// <summary>
        /// Retrieves a <see cref="string"/> key for the folder.
        /// </summary>
        /// <param name="x">A <see cref="FolderBase"/>-derived object.</param>
        /// <returns>A string key.</returns>
        public static string GetKey(this FolderBase x)
        {
            // Folders carry no command-line arguments, so the key is just the path, plus the guid
            // when metadata is enabled.
            if (x.FileMetadata == null || !x.FileMetadata.AnyEnabled())
            {
                return $"path='{x.Path}'";
            }
            return $"path='{x.Path}', metadata='{x._guid}'";
        }

        /// <summary>
        /// Retrieves a <see cref="string"/> key for the file.
        /// </summary>
        /// <param name="x">An <see cref="PrivilegedProcessTerminationByFile"/>-derived object.</param>
        /// <returns>A string key.</returns>
        public static string GetKey(this PrivilegedProcessTerminationByFile x)
        {
            // This follows the same pattern as the folder key: path only, with the guid added when
            // metadata is enabled.
            if (x.FileMetadata == null || !x.FileMetadata.AnyEnabled())
            {
                return $"path='{x.Path}'";
            }
            return $"path='{x.Path}', metadata='{x._guid};";
        }
        
        /// <summary>
        /// Retrieves a <see cref="string"/> key for the file.
        /// </summary>
        /// <param name="x">An <see cref="PrivilegedProcessTerminationByFolder"/>-derived object.</param>
        /// <returns>A string key.</returns>
        public static string GetKey(this PrivilegedProcessTerminationByFolder x)
        {
            if (x.FileMetadata == null || !x.FileMetadata.AnyEnabled())
            {
                return $"path='{x.Path}'";
            }
            return $"path='{x.Path}', metadata='{x._guid}'";
        }
        
        /// <summary>
        /// Populate the hash of the provided <see cref="FileHashBase"/>.
        /// </summary>
        /// <remarks>
        /// <see cref="FileHashBase.Hash"/> will be populated from the file at <see cref="FileBase.OriginalPath"/>.
        /// </remarks>
        /// <param name="x">The <see cref="FileHashBase"/> instance.</param>
        /// <param name="configuration">The <see cref="Configuration"/> context.</param>
        public static void PopulateHash(this FileHashBase x, Configuration configuration)
        {
            // The hash is read from OriginalPath, not Path, using the algorithm in the
            // configuration's settings. Any failure from opening or hashing the file propagates to
            // the caller.
            x.Hash = AcObjectModelFunctions.CalculateFileHash(x.OriginalPath, configuration.ConfigurationSettings.HashAlgorithm);
        }

        /// <summary>
        /// Gets the name of the rule set.
        /// </summary>
        /// <param name="x">The <see cref="RuleSet"/>.</param>
        /// <returns>The name, or account name, of the rule set.</returns>
        public static string GetName(this RuleSet x)
        {
            // User and group rule sets are named by account; the other kinds use Name. Any rule
            // set type not listed throws.
            switch (x)
            {
                case UserRuleSet u:
                    return u.AccountName;
                case GroupRuleSet g:
                    return g.AccountName;
                case ScriptedRuleSet s:
                    return s.Name;
                case DeviceRuleSet d:
                    return d.Name;
                case ProcessRuleSet p:
                    return p.Name;
                default:
                    throw new ApplicationException($"Unexpected rule set type '{x.GetType()}'");
            }
        }

        /// <summary>
        /// Hashes a list by its items in order, as the SequenceEqual tests in Equals compare it.
        /// A null list hashes to 0.
        /// </summary>
        internal static int SequenceHash<T>(this IEnumerable<T> items)
        {
            if (items == null) { return 0; }
            unchecked
            {
                int hash = 17;
                foreach (T item in items)
                {
                    hash = hash * 31 + (item == null ? 0 : item.GetHashCode());
                }
                return hash;
            }
        }
    }
}
