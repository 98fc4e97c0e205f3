using System;
using System.Collections.Generic;
using System.Web.Http.Dependencies;

 
namespace MELRERO.AgentSupport.OpenIdServer
{
    /// <summary>
    /// Dependency Injection Container.
    /// </summary>
    internal sealed class DependencyResolver : IDependencyResolver
    {
        private readonly IClientValidator _clientValidator;
        private readonly bool _dispose;
        private readonly OpenIdConfiguration _openIdConfiguration;
        private IDependencyResolver _inner;

        /// <summary>
        /// Initializes a new instance of the <see cref="DependencyResolver"/> class.
        /// </summary>
        internal DependencyResolver(IDependencyResolver inner, OpenIdConfiguration openIdConfiguration, IClientValidator clientValidator)
        {
            _inner = inner;
            _openIdConfiguration = openIdConfiguration;
            _clientValidator = clientValidator;
            // Only the root resolver owns the wrapped resolver and disposes it; scopes share it
            // and must leave it alive.
            _dispose = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DependencyResolver"/> class.
        /// </summary>
        private DependencyResolver(DependencyResolver toScope)
        {
            _inner = toScope._inner;
            _openIdConfiguration = toScope._openIdConfiguration;
            _clientValidator = toScope._clientValidator;
            // Scopes borrow the root's inner resolver, so disposing a scope must not dispose it.
            _dispose = false;
        }

        /// <summary>
        /// Returns service provider for the current request
        /// </summary>
        public IDependencyScope BeginScope()
        {
            return new DependencyResolver(this);
        }

        /// <summary>
        /// Gets single instance of service specified by its type
        /// </summary>
        public object GetService(Type serviceType)
        {
            // The controller is built by hand so it gets the OpenId settings and validator; every
            // other type falls through to the wrapped resolver.
            if (serviceType == typeof(ConnectController))
            {
                return new ConnectController(_openIdConfiguration, _clientValidator);
            }

            // With no wrapped resolver, unknown types resolve to null, which Web API treats as
            // "use the default".
            return _inner?.GetService(serviceType);
        }

        /// <summary>
        /// Gets collection of instances of service specified by its type
        /// </summary>
        public IEnumerable<object> GetServices(Type serviceType)
        {
            if (serviceType == typeof(ConnectController))
            {
                return new[] { new ConnectController(_openIdConfiguration, _clientValidator) };
            }

            return _inner?.GetServices(serviceType);
        }

        /// <summary>
        /// Releases the resources associated with the dependency container
        /// </summary>
        public void Dispose()
        {
            if (_dispose && _inner != null)
            {
                _inner.Dispose();
                // Cleared so a second Dispose call does nothing.
                _inner = null;
            }
        }
    }
}
