/*
 * Contract for registering services and retrieving them by type.
 */
namespace MELRERO.Host
{
    public interface IHost
    {
        void AddService<T>(T service) where T : class;

        T GetService<T>() where T : class;
    }
}
