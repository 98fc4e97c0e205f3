/*
 * Service registry implementing IHost, with one lazily created process-wide instance. Services are
 * kept per registered type in insertion order behind a reader-writer lock, so registrations and
 * lookups can come from several threads.
 */
namespace MELRERO.Host
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using MELRERO.Core;

    public sealed class HostRuntime : IHost
    {
        public static HostRuntime DefaultHost
        {
            get
            {
                return _defaultHostInstance.Value;
            }
        }

        readonly ReaderWriterLock _lock = new ReaderWriterLock();

        readonly Dictionary<Type, List<object>> _services = new Dictionary<Type, List<object>>();

        /// <summary>
        /// Lazy&lt;T&gt; with default settings creates the instance once, thread-safely, the first
        /// time DefaultHost is read.
        /// </summary>
        static readonly Lazy<HostRuntime> _defaultHostInstance = new Lazy<HostRuntime>(() => new HostRuntime());

        /// <summary>
        /// Registers under typeof(T), the type argument rather than the runtime type, so
        /// GetService&lt;T&gt; must use the same T to find it. Adding an instance already in the
        /// list for that T throws, as judged by List.Contains.
        /// </summary>
        public void AddService<T>(T service)
            where T : class
        {
            Argument.NotNull(service, nameof(service));

            var serviceType = typeof(T);

            _lock.AcquireWriterLock(Timeout.Infinite);

            try
            {
                if (_services.ContainsKey(serviceType) && _services[serviceType].Contains(service))
                {
                    throw new ArgumentException(Properties.Resources.CannotAddServiceTwice, nameof(service));
                }

                List<object> services;

                if (!_services.TryGetValue(serviceType, out services))
                {
                    services = new List<object>();

                    _services.Add(serviceType, services);
                }

                services.Add(service);
            }
            finally
            {
                _lock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Returns the first service registered for exactly T, or null when there is none.
        /// </summary>
        public T GetService<T>() where T : class
        {
            _lock.AcquireReaderLock(Timeout.Infinite);

            try
            {
                if (_services.ContainsKey(typeof(T)))
                {
                    return (T)_services[typeof(T)][0];
                }
            }
            finally
            {
                _lock.ReleaseReaderLock();
            }

            return null;
        }
    }
}
