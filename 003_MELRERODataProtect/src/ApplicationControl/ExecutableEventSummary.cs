using System.Collections.Generic;
using System.Linq;
using MELRERO.Data.Protect.ApplicationControl.DbAccess;

namespace MELRERO.Data.Protect.ApplicationControl
{
    /// <summary>
    /// Encapsulate Executable Event summary information.
    /// </summary>
    public sealed class ExecutableEventSummary
    {
        /// <summary>
        /// Every property passes straight through to this accessor, and none checks for null, so a
        /// summary built on a null accessor throws on its first read.
        /// </summary>
        readonly ExecutableEventSummaryAccessor _accessor;

        /// <summary>
        /// The summary only reads through the accessor and never changes it, so its values are
        /// whatever the accessor holds when each property is read.
        /// </summary>
        internal ExecutableEventSummary(ExecutableEventSummaryAccessor accessor)
        {
            _accessor = accessor;
        }

        /// <summary>
        /// Gets the common path.
        /// </summary>
        public string CommonPath
        {
            get { return _accessor.CommonPath; }
        }

        /// <summary>
        /// Gets the name of the company.
        /// </summary>
        public string CompanyName
        {
            get { return _accessor.CompanyName; }
        }

        /// <summary>
        /// Gets the environment variable base path.
        /// </summary>
        public string EnvironmentVariableBasePath
        {
            get { return _accessor.EnvironmentVariableBasePath; }
        }
        
        /// <summary>
        /// Gets the event id.
        /// </summary>
        public short EventId
        {
            get { return _accessor.EventId; }
        }

        /// <summary>
        /// Gets the file description.
        /// </summary>
        public string FileDescription
        {
            get { return _accessor.FileDescription; }
        }

        /// <summary>
        /// Gets the file hash.
        /// </summary>
        public byte[] FileHash
        {
            // Returns the accessor's own array rather than a copy, so changing its bytes changes
            // the summary.
            get { return _accessor.FileHash; }
        }

        /// <summary>
        /// Gets the file version.
        /// </summary>
        public string FileVersion
        {
            get { return _accessor.FileVersion; }
        }

        /// <summary>
        /// Gets the name of the product.
        /// </summary>
        public string ProductName
        {
            get { return _accessor.ProductName; }
        }

        /// <summary>
        /// Gets the product version.
        /// </summary>
        public string ProductVersion
        {
            get { return _accessor.ProductVersion; }
        }

        /// <summary>
        /// Gets the resolved base path.
        /// </summary>
        public string ResolvedBasePath
        {
            get { return _accessor.ResolvedBasePath; }
        }

        /// <summary>
        /// Gets the size.
        /// </summary>
        public long? Size
        {
            // Stays nullable because the accessor may have no size. A caller should test HasValue
            // before using it.
            get { return _accessor.Size; }
        }

        /// <summary>
        /// Gets the total.
        /// </summary>
        public int? Total
        {
            // Nullable because a summary row may carry no total. A missing value comes back as
            // null, not zero.
            get { return _accessor.Total; }
        }

        /// <summary>
        /// Gets the user count.
        /// </summary>
        public int? UserCount
        {
            get { return _accessor.UserCount; }
        }

        /// <summary>
        /// Gets the vendor.
        /// </summary>
        public string Vendor
        {
            get { return _accessor.Vendor; }
        }

        /// <summary>
        /// Gets the windows installer file.
        /// </summary>
        public string WindowsInstallerFile
        {
            get { return _accessor.WindowsInstallerFile; }
        }

        /// <summary>
        /// Gets the windows installer vendor.
        /// </summary>
        public string WindowsInstallerVendor
        {
            get { return _accessor.WindowsInstallerVendor; }
        }

        /// <summary>
        /// Binds the specified accessors.
        /// </summary>
        /// <param name="accessors">The accessors.</param>
        /// <returns></returns>
        internal static ExecutableEventSummary[] Bind(IEnumerable<ExecutableEventSummaryAccessor> accessors)
        {
            // Wraps each accessor without copying, so every summary reads live from its accessor.
            // An empty sequence gives an empty array, and a null sequence throws.
            return accessors
                .Select(accessor => new ExecutableEventSummary(accessor))
                .ToArray();
        }
    }
}
