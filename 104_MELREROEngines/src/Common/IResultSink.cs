using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Engines
{
    /// <summary>Takes a result stream (a <see cref="BinaryHeader"/> followed by its payload) for import.</summary>
    public interface IResultSink
    {
        Task AddAsync(Stream result, CancellationToken cancellationToken);
    }
}
