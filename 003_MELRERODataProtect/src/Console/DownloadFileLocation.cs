#pragma warning disable 1591

namespace MELRERO.Data.Protect.Console {
    
    /// <summary>
    /// There are no comments for DownloadFileLocation in the schema.
    /// </summary>
    public sealed class DownloadFileLocation
    {
        /// <summary>
        /// The public properties read from and write to this accessor directly; they keep no copy
        /// of their own.
        /// </summary>
        internal readonly MELRERO.Data.Protect.Console.DbAccess.DownloadFileLocationAccessor _accessor;
        
        /// <summary>
        /// This constructor is provided that allows users to create a new
        /// DownloadFileLocation without needing to provide 0 values for all
        /// not-null members.
        /// </summary>
        /// <param name="downloadSource">Required value for DownloadSource value corresponding to this database row's DflLocationEnum.</param>
        /// <param name="customLocation">Custom download location.</param>
        /// <param name="distributionServerId">Distribution server Foreign Key.</param>
        /// <param name="fileSet">Required value for DownloadFileSet value corresponding to this database row's DflFileType.</param>
        public DownloadFileLocation(MELRERO.Data.Protect.Console.DownloadSourceOption downloadSource, string customLocation, 
                                    int? distributionServerId, MELRERO.Data.Protect.Console.DownloadFileSets fileSet)
        {
            // Enums are stored as their integer values, so renumbering DownloadSourceOption or
            // DownloadFileSets changes the meaning of rows already saved.
            _accessor = new MELRERO.Data.Protect.Console.DbAccess.DownloadFileLocationAccessor() {
                DflLocationEnum = (int)downloadSource,
                DflCustomLocation = customLocation, 
                DflDistServerID = distributionServerId, 
                DflFileType = (int)fileSet
            };
        }
        
        /// <summary>
        /// This constructor provides a convenient wrapper over the accessor class.
        /// </summary>
        internal DownloadFileLocation(MELRERO.Data.Protect.Console.DbAccess.DownloadFileLocationAccessor accessor) 
        {
            _accessor = accessor;
        }

        /// <summary>
        /// Custom download location.
        /// </summary>
        public string CustomDownloadLocation
        {
            get
            {
                return _accessor.DflCustomLocation;
            }
            set
            {
                _accessor.DflCustomLocation = value;
            }
        }

        /// <summary>
        /// Distribution server Foreign Key.
        /// </summary>
        public int? DistributionServerId
        {
            get
            {
                return _accessor.DflDistServerID;
            }
            set
            {
                _accessor.DflDistServerID = value;
            }
        }

        /// <summary>
        /// Enum value corresponding to underlying column DflFileType.
        /// </summary>
        public MELRERO.Data.Protect.Console.DownloadFileSets DownloadFileSet
        {
            get
            {
                // Casts the stored integer back without checking it, so an unknown number comes
                // back as an undefined enum value rather than an error.
                return (MELRERO.Data.Protect.Console.DownloadFileSets)_accessor.DflFileType;
            }
            set
            {
                _accessor.DflFileType = (int)value;
            }
        }

        /// <summary>
        /// Enum value corresponding to underlying column DflLocationEnum.
        /// </summary>
        public MELRERO.Data.Protect.Console.DownloadSourceOption DownloadSource
        {
            get
            {
                return (MELRERO.Data.Protect.Console.DownloadSourceOption)_accessor.DflLocationEnum;
            }
            set
            {
                _accessor.DflLocationEnum = (int)value;
            }
        }

        /// <summary>
        /// Convenience utility method.
        /// </summary>
        /// <param name="accessors">Collection of accessors</param>
        /// <returns>Array of objects.</returns>
        internal static MELRERO.Data.Protect.Console.DownloadFileLocation[] 
        Bind(System.Collections.Generic.IEnumerable<MELRERO.Data.Protect.Console.DbAccess.DownloadFileLocationAccessor> accessors)
        {
            // Wraps the accessors eagerly into a new array. A null sequence throws
            // ArgumentNullException, and an empty one gives an empty array.
            return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(accessors, accessor => { return new MELRERO.Data.Protect.Console.DownloadFileLocation(accessor); }));
        }
    }
}
#pragma warning restore 1591
