/*
 * Stores and queries deployment seats in the database for the IDeploymentSeatRepository contract.
 * Every operation follows the same path: acquire a connection from the shared dispenser, open it,
 * wrap it in a fresh DeploymentSeatPersistManager, make one persist-manager call, then leave the
 * using block so the acquired connection is disposed. The dispenser field is the only state the
 * methods share. It is fixed at construction, either from a connection string (the parameterless
 * constructor takes it from DatabaseConfiguration) or from a caller's existing connection. Seats
 * travel in and out as DeploymentSeat objects wrapping their accessor, and lookups turn accessors
 * back into seats through DeploymentSeat.Bind.
 */
#pragma warning disable 1591

namespace MELRERO.Data.Protect.Console {

    public sealed class DbDeploymentSeatRepository : global::MELRERO.Data.Protect.Console.IDeploymentSeatRepository
    {
        /// <summary>
        /// Source of a Connection for every call. It is readonly, so the connection or connection
        /// string the repository uses cannot change after construction.
        /// </summary>
        private readonly global::MELRERO.Data.DbAccessLayer.ConnectionDispenser _conn;

        /// <summary>
        /// Initializes a new instance of the DbDeploymentSeatRepository class.
        /// </summary>
        public DbDeploymentSeatRepository() : this(global::MELRERO.Data.Configuration.DatabaseConfiguration.ConnectionString)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DbDeploymentSeatRepository class.
        /// </summary>
        public DbDeploymentSeatRepository(string connectionString) 
        {
            // Builds the dispenser from a connection string. The parameterless constructor chains
            // here with the configured default.
            _conn = new global::MELRERO.Data.DbAccessLayer.ConnectionDispenser(connectionString);
        }

        /// <summary>
        /// Initializes a new instance of the DbDeploymentSeatRepository class.
        /// </summary>
        /// <param name="existingConnection">
        /// Preexisting connection to be used by the repository. The caller owns this connection and it will not be closed when the repository is disposed.
        /// </param>
        public DbDeploymentSeatRepository(global::MELRERO.Data.DbAccessLayer.Connection existingConnection)
        {
            // Wraps the caller's connection in the same dispenser type, so all methods below run
            // unchanged whichever constructor was used.
            _conn = new global::MELRERO.Data.DbAccessLayer.ConnectionDispenser(existingConnection);
        }

        public async global::System.Threading.Tasks.Task 
        AddAsync(global::MELRERO.Data.Protect.Console.DeploymentSeat deploymentSeat, global::System.Threading.CancellationToken cancellationToken)
        {
            // Arguments are validated before any connection is acquired, so a bad argument never
            // opens a database connection.
            global::MELRERO.Core.Argument.NotNull(deploymentSeat, "deploymentSeat");
            using (global::MELRERO.Data.DbAccessLayer.Connection conn = _conn.AcquireConnection()) {
              // The connection must be open before the persist manager uses it.
              // ConfigureAwait(false) keeps continuations off any captured synchronization
              // context, and the same token cancels both the open and the insert.
              await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
              global::MELRERO.Data.Protect.Console.DbAccess.DeploymentSeatPersistManager persistMgr = new global::MELRERO.Data.Protect.Console.DbAccess.DeploymentSeatPersistManager(conn);
              // Inserts the seat's underlying accessor, so whatever was set through the
              // DeploymentSeat (name, type, thumbprint, date, validation key) is what gets
              // written.
              await persistMgr.InsertObjectAsync(deploymentSeat.Accessor, cancellationToken).ConfigureAwait(false);
            }
        }

        public async 
        global::System.Threading.Tasks.Task<global::MELRERO.Data.Protect.Console.DeploymentSeat>
        FindAsync(string name, int seatType, byte[] licenseThumbprint, global::System.Threading.CancellationToken cancellationToken)
        {
            global::MELRERO.Core.Argument.NotNull(name, "name");
            // The thumbprint must be supplied and non-empty, while seatType is not checked here
            // and goes to the query as given.
            global::MELRERO.Core.Argument.NotNullOrEmpty(licenseThumbprint, "licenseThumbprint");
            
            MELRERO.Data.Protect.Console.DbAccess.DeploymentSeatAccessor accessor;
            using (global::MELRERO.Data.DbAccessLayer.Connection conn = _conn.AcquireConnection()) {
              await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
              global::MELRERO.Data.Protect.Console.DbAccess.DeploymentSeatPersistManager persistMgr = new global::MELRERO.Data.Protect.Console.DbAccess.DeploymentSeatPersistManager(conn);
              // The accessor is read inside the using block, but converting it to a DeploymentSeat
              // waits until the connection has been released.
              accessor = await persistMgr.SelectByNameTypeLicenseThumbprintAsync(name, seatType, licenseThumbprint,  cancellationToken).ConfigureAwait(false);
            }
            // Bind returns null for a null accessor, so a lookup that yields no accessor gives the
            // caller null rather than an exception.
            return DeploymentSeat.Bind(accessor);
        }

        /// <summary>
        /// Counts seats for a thumbprint and seat type with an extra date cutoff. This is the only
        /// count overload that passes a DateTime to the persist manager.
        /// </summary>
        public async
        global::System.Threading.Tasks.Task<int> 
        FindCountAsync(byte[] licenseThumbprint, int seatType, global::System.DateTime cutoff, global::System.Threading.CancellationToken cancellationToken)
        {
            global::MELRERO.Core.Argument.NotNullOrEmpty(licenseThumbprint, "licenseThumbprint");
            using (global::MELRERO.Data.DbAccessLayer.Connection conn = _conn.AcquireConnection()) {
              await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
              global::MELRERO.Data.Protect.Console.DbAccess.DeploymentSeatPersistManager persistMgr = new global::MELRERO.Data.Protect.Console.DbAccess.DeploymentSeatPersistManager(conn);
              return await persistMgr.SelectCountByLicenseThumbprintTypeDateAsync(licenseThumbprint, seatType, cutoff, cancellationToken).ConfigureAwait(false);
            }
        }

        public async 
        global::System.Threading.Tasks.Task<int>
        FindCountAsync(byte[] licenseThumbprint, global::System.Threading.CancellationToken cancellationToken)
        {
            global::MELRERO.Core.Argument.NotNullOrEmpty(licenseThumbprint, "licenseThumbprint");
            using (global::MELRERO.Data.DbAccessLayer.Connection conn = _conn.AcquireConnection()) {
              await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
              global::MELRERO.Data.Protect.Console.DbAccess.DeploymentSeatPersistManager persistMgr = new global::MELRERO.Data.Protect.Console.DbAccess.DeploymentSeatPersistManager(conn);
              // Uses the same persist call as the seat-type overload below, with null in place of
              // a seat type.
              return await persistMgr.SelectCountByLicenseThumbprintTypeAsync(licenseThumbprint, null, cancellationToken).ConfigureAwait(false);
            }
        }

        public async
        global::System.Threading.Tasks.Task<int> 
        FindCountAsync(byte[] licenseThumbprint, int seatType, global::System.Threading.CancellationToken cancellationToken)
        {
            global::MELRERO.Core.Argument.NotNullOrEmpty(licenseThumbprint, "licenseThumbprint");
            using (global::MELRERO.Data.DbAccessLayer.Connection conn = _conn.AcquireConnection()) {
              await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
              global::MELRERO.Data.Protect.Console.DbAccess.DeploymentSeatPersistManager persistMgr = new global::MELRERO.Data.Protect.Console.DbAccess.DeploymentSeatPersistManager(conn);
              return await persistMgr.SelectCountByLicenseThumbprintTypeAsync(licenseThumbprint, seatType, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Deletes by thumbprint, seat type and date cutoff, and returns nothing. The seatCount
        /// overload below returns an int instead.
        /// </summary>
        public async
        global::System.Threading.Tasks.Task 
        RemoveAsync(byte[] licenseThumbprint, int seatType, global::System.DateTime cutoff, global::System.Threading.CancellationToken cancellationToken)
        {
            global::MELRERO.Core.Argument.NotNullOrEmpty(licenseThumbprint, "licenseThumbprint");
            using (global::MELRERO.Data.DbAccessLayer.Connection conn = _conn.AcquireConnection()) {
              await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
              global::MELRERO.Data.Protect.Console.DbAccess.DeploymentSeatPersistManager persistMgr = new global::MELRERO.Data.Protect.Console.DbAccess.DeploymentSeatPersistManager(conn);
              await persistMgr.DeleteByLicenseThumbprintTypeDateAsync(licenseThumbprint, seatType, cutoff, cancellationToken).ConfigureAwait(false);
            }
        }

        public async
        global::System.Threading.Tasks.Task<int> 
        RemoveAsync(byte[] licenseThumbprint, int seatType, int seatCount, global::System.Threading.CancellationToken cancellationToken)
        {
            global::MELRERO.Core.Argument.NotNullOrEmpty(licenseThumbprint, "licenseThumbprint");
            // seatCount is checked to be non-negative before the combined delete-and-count call,
            // so zero passes this check.
            global::MELRERO.Core.Argument.Nonnegative(seatCount, "seatCount");
            using (global::MELRERO.Data.DbAccessLayer.Connection conn = _conn.AcquireConnection()) {
              await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
              global::MELRERO.Data.Protect.Console.DbAccess.DeploymentSeatPersistManager persistMgr = new global::MELRERO.Data.Protect.Console.DbAccess.DeploymentSeatPersistManager(conn);
              // A single persist-manager call both deletes and selects a count, and its result is
              // returned unchanged to the caller.
              return await persistMgr.DeleteByLicenseThumbprintTypeAndSelectCountByLicenseThumbprintAsync(licenseThumbprint, seatType, seatCount, cancellationToken).ConfigureAwait(false);
            }
        }

        public async 
        global::System.Threading.Tasks.Task
        UpdateAsync(global::MELRERO.Data.Protect.Console.DeploymentSeat deploymentSeat, global::System.Threading.CancellationToken cancellationToken)
        {
            global::MELRERO.Core.Argument.NotNull(deploymentSeat, "deploymentSeat");
            using (global::MELRERO.Data.DbAccessLayer.Connection conn = _conn.AcquireConnection()) {
              await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
              global::MELRERO.Data.Protect.Console.DbAccess.DeploymentSeatPersistManager persistMgr = new global::MELRERO.Data.Protect.Console.DbAccess.DeploymentSeatPersistManager(conn);
              // The update key is built from the accessor's Id, so the seat passed in must carry
              // the Id of the row to update, such as a seat returned by FindAsync.
              await persistMgr.UpdateObjectAsync(new global::MELRERO.Data.Protect.Console.DbAccess.DeploymentSeatKey(deploymentSeat.Accessor.Id), deploymentSeat.Accessor, cancellationToken).ConfigureAwait(false);
            }
        }
    }
}

#pragma warning restore 1591
