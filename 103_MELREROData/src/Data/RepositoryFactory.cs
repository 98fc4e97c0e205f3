using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data
{
    /// <summary>
    /// Makes repositories by their interface. The implementation of an interface is the one
    /// concrete public class, in the loaded assemblies, that implements it; when there are several,
    /// the one with a constructor taking a <see cref="Connection"/> (the database-backed one) wins,
    /// then the one in the interface's own assembly. Without a connection the implementation's
    /// parameterless constructor is used (it connects through
    /// <see cref="Configuration.DatabaseConfiguration.ConnectionString"/>); with a connection the
    /// constructor that takes a <see cref="Connection"/>, so the repository works on that connection
    /// and its transaction; with an argument of another type, the constructor that takes that type
    /// (e.g. a connection string).
    /// </summary>
    public sealed class RepositoryFactory
    {
        private static readonly RepositoryFactory _current = new RepositoryFactory();

        private readonly ConcurrentDictionary<Type, Type> _implementations = new ConcurrentDictionary<Type, Type>();

        private RepositoryFactory()
        {
        }

        public static RepositoryFactory Current => _current;

        public IRepositoryConnection CreateConnection(string connectionString)
        {
            return new Connection(connectionString);
        }

        public T CreateInstance<T>()
            where T : IRepository
        {
            Type implementation = GetImplementation(typeof(T));
            ConstructorInfo constructor = implementation.GetConstructor(Type.EmptyTypes);
            if (constructor == null)
            {
                throw new InvalidOperationException(implementation.FullName + " has no parameterless constructor.");
            }

            return (T)Invoke(constructor, new object[0]);
        }

        public T CreateInstance<T>(IRepositoryConnection connection)
            where T : IRepository
        {
            if (connection == null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            var dbConnection = connection as Connection;
            if (dbConnection == null)
            {
                throw new ArgumentException("The connection was not made by RepositoryFactory.CreateConnection.", nameof(connection));
            }

            Type implementation = GetImplementation(typeof(T));
            ConstructorInfo constructor = implementation.GetConstructor(new[] { typeof(Connection) });
            if (constructor == null)
            {
                throw new InvalidOperationException(implementation.FullName + " cannot be made on an existing connection.");
            }

            return (T)Invoke(constructor, new object[] { dbConnection });
        }

        /// <summary>
        /// Makes the repository with its constructor that takes one <typeparamref name="TArgument"/>,
        /// e.g. a connection string or a <see cref="Connection"/>.
        /// </summary>
        public T CreateInstance<T, TArgument>(TArgument argument)
            where T : IRepository
        {
            Type implementation = GetImplementation(typeof(T));
            ConstructorInfo constructor = implementation.GetConstructor(new[] { typeof(TArgument) });
            if (constructor == null)
            {
                throw new InvalidOperationException(implementation.FullName + " has no constructor that takes a " + typeof(TArgument).Name + ".");
            }

            return (T)Invoke(constructor, new object[] { argument });
        }

        private static object Invoke(ConstructorInfo constructor, object[] arguments)
        {
            try
            {
                return constructor.Invoke(arguments);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        private Type GetImplementation(Type repositoryType)
        {
            return _implementations.GetOrAdd(repositoryType, FindImplementation);
        }

        private static Type FindImplementation(Type repositoryType)
        {
            if (!repositoryType.IsInterface)
            {
                if (!repositoryType.IsAbstract)
                {
                    return repositoryType;
                }

                throw new InvalidOperationException(repositoryType.FullName + " is abstract.");
            }

            var candidates = AppDomain.CurrentDomain.GetAssemblies()
                                      .Where(assembly => !assembly.IsDynamic)
                                      .SelectMany(assembly => assembly.GetLoadableTypes())
                                      .Where(type => type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters &&
                                                     (type.IsPublic || type.IsNestedPublic) && Implements(type, repositoryType))
                                      .OrderByDescending(type => type.GetConstructor(new[] { typeof(Connection) }) != null)
                                      .ThenByDescending(type => type.Assembly == repositoryType.Assembly)
                                      .ThenBy(type => type.FullName, StringComparer.Ordinal)
                                      .ToList();
            if (candidates.Count == 0)
            {
                throw new InvalidOperationException("No implementation of " + repositoryType.FullName + " is loaded.");
            }

            return candidates[0];
        }

        /// <summary>A type whose fields or bases cannot be loaded (a missing framework assembly) implements nothing.</summary>
        private static bool Implements(Type type, Type repositoryType)
        {
            try
            {
                return repositoryType.IsAssignableFrom(type);
            }
            catch (TypeLoadException)
            {
                return false;
            }
        }
    }
}
