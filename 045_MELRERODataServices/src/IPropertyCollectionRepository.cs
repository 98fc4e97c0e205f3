/*
 * Declares asynchronous lookup and replacement of property collections, by collection id alone or
 * by group and collection.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Services
{
    public interface IPropertyCollectionRepository : IRepository
    {
        Task<IReadOnlyList<PropertyCollection>> FindAsync(Guid collectionId, CancellationToken cancellationToken);

        Task<PropertyCollection> FindAsync(Guid groupId, Guid collectionId, CancellationToken cancellationToken);

        Task ReplaceAsync(PropertyCollection entity, CancellationToken cancellationToken);
    }
}
