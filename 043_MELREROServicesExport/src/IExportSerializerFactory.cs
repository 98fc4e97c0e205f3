using System;
using System.Collections.Generic;
using MELRERO.Data.Services.ImportExport;

namespace MELRERO.Services.Export
{
    /// <summary>
    ///     Abstraction for factory to create <see cref="IExportSerializer" /> according to the instance of
    ///     <see cref="ResultDocumentType" />.
    /// </summary>
    public interface IExportSerializerFactory
    {
        /// <summary>
        ///     Creates and setups an instance of <see cref="IExportSerializer" /> according to specified <paramref name="type" />.
        /// </summary>
        /// <exception cref="ArgumentNullException">At least one of argument is null.</exception>
        /// <param name="type">Type of document to serialize.</param>
        /// <param name="resultsToExport">A list of results to export.</param>
        /// <param name="connectionString">String used to connect to the database.</param>
        /// <returns>New prepared serializer instance.</returns>
        IExportSerializer Create(ResultDocumentType type,
                                 IReadOnlyCollection<ResultImportExport> resultsToExport,
                                 string connectionString);
    }
}
