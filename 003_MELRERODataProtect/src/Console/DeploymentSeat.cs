#pragma warning disable 1591

namespace MELRERO.Data.Protect.Console {
    
    /// <summary>
    /// DeploymentSeats are named by the console or external executable performing an action on deployments or updates on the server. 
    /// </summary>
    public sealed class DeploymentSeat: object
    {
        /// <summary>
        /// All state is kept in the accessor, so changes made through this wrapper are what
        /// AddAsync and UpdateAsync write.
        /// </summary>
        private readonly global::MELRERO.Data.Protect.Console.DbAccess.DeploymentSeatAccessor _accessor;

        /// <summary>
        /// Creates a new DeploymentSeat. Use this to specify your DeploymentSeat and submit with IDeploymentSeatRepository.AddAsync()
        /// </summary>
        /// <param name="name">Name of the DeploymentSeat. Typically the name of the application or invoker.</param>
        /// <param name="seatType">Unique application type, for example: console or notification executable.</param>
        /// <param name="licenseThumbprint">A byte array for the license associated with this deployment</param>
        public DeploymentSeat(string name, int seatType, byte[] licenseThumbprint)
        {
            // Arguments are not validated here; a null name or thumbprint is rejected only later,
            // by the repository methods.
            _accessor = new global::MELRERO.Data.Protect.Console.DbAccess.DeploymentSeatAccessor() {
                Name = name,
                Type = seatType,
                LicenseThumbprint = licenseThumbprint
            };
        }

        /// <summary>
        /// Creates a DeploymentSeat based upon the corresponding accessor. This is created via reading an accessor in from the database.
        /// </summary>
        /// <param name="accessor">The accessor being bound by this model object.</param>
        private DeploymentSeat(global::MELRERO.Data.Protect.Console.DbAccess.DeploymentSeatAccessor accessor) 
        {
            _accessor = accessor;
        }

        /// <summary>
        /// Accessor that is wrapped by this model object.
        /// </summary>
        internal global::MELRERO.Data.Protect.Console.DbAccess.DeploymentSeatAccessor Accessor
        {
            get 
            {
               return _accessor;
            }
        }

        /// <summary>
        /// Date/Time of the last time a deployment was performed under the specified seat name. This can be used in determining how long a seat has been inactive.
        /// </summary>
        public System.DateTime Date
        {
            get {
               return _accessor.Date;
            }
            set {
               _accessor.Date = value;
            }
        }

        /// <summary>
        /// Name of the DeploymentSeat. Typically the name of the application or invoker.
        /// </summary>
        public string Name
        {
            get {
               return _accessor.Name;
            }
        }

        /// <summary>
        /// Unique application type, for example: console or notification executable.
        /// </summary>
        public int SeatType
        {
            get {
               return _accessor.Type;
            }
        }

        /// <summary>
        /// License Thumbprint
        /// </summary>
        public byte[] GetLicenseThumbprint()
        {
            // Returns the stored array itself rather than a copy, so changing it changes the seat.
            return _accessor.LicenseThumbprint;
        }

        /// <summary>
        /// Gets the validation key
        /// </summary>
        /// <returns></returns>
        public byte[] GetValidationKey()
        {
            return _accessor.ValidationKey;
        }

        /// <summary>
        /// Sets the validation key
        /// </summary>
        /// <param name="key"></param>
        public void SetValidationKey(byte[] key)
        {
            _accessor.ValidationKey = key;
        }

        internal static DeploymentSeat Bind(global::MELRERO.Data.Protect.Console.DbAccess.DeploymentSeatAccessor accessor)
        {
            // Null in gives null out, so a missing row stays null instead of becoming an empty
            // seat.
            return accessor == null ? null : new DeploymentSeat(accessor);
        }
    }
}
#pragma warning restore 1591
