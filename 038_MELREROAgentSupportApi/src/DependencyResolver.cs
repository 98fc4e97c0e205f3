/*
 * Plugs into Web API's dependency resolution so the three agent controllers are built with
 * store-backed services, and passes every other type to the resolver it wraps. For a controller
 * type it builds a fresh chain on each call (service, protocol provider, controller), so each
 * resolution gets its own controller while all of them share the three stores given at
 * construction. BeginScope wraps the inner resolver's scope in a DependencyScope that applies the
 * same rules, since Web API resolves controllers through the request scope. Dispose passes on to
 * the inner resolver or scope once.
 */
using MELRERO.Agent.Common;
using System;
using System.Collections.Generic;
using System.Web.Http.Dependencies;

namespace MELRERO.AgentSupport.Api
{
    internal sealed class DependencyResolver : IDependencyResolver
    {
        /// <summary>
        /// The stores are held but never disposed here, so their lifetime stays with whoever passed
        /// them to ConfigureAgentSupportDependencies.
        /// </summary>
        private readonly IRegistrationServiceStore _registrationStore;
        private readonly IResultServiceStore _resultServiceStore;
        private readonly ISupportServiceStore _stateStore;
        /// <summary>
        /// Every use goes through ?., so a null inner resolver is tolerated. Dispose clears it, so
        /// a second Dispose does nothing.
        /// </summary>
        private IDependencyResolver _inner;
        internal DependencyResolver(IDependencyResolver inner, IRegistrationServiceStore registrationStore, ISupportServiceStore stateStore, IResultServiceStore resultServiceStore)
        {
            _inner = inner;
            _registrationStore = registrationStore;
            _stateStore = stateStore;
            _resultServiceStore = resultServiceStore;
        }

        public IDependencyScope BeginScope()
        {
            // With no inner resolver, the scope gets a null inner and resolves only the three
            // controllers.
            return new DependencyScope(_inner?.BeginScope(), _registrationStore, _stateStore, _resultServiceStore);
        }

        public object GetService(Type serviceType)
        {
            // Each request for a controller type builds a new controller, provider and service,
            // and only the store is shared.
            if (serviceType == typeof(AgentRegistrationController))
            {
                return new AgentRegistrationController(new RegistrationProtocolProvider(new MELRERO.AgentSupport.Registration.RegistrationService(_registrationStore)));
            }
            if (serviceType == typeof(AgentResultsController))
            {
                return new AgentResultsController(new ResultsProtocolProvider(_resultServiceStore));
            }
            if (serviceType == typeof(AgentStateController))
            {
                return new AgentStateController(new StateProtocolProvider(new MELRERO.AgentSupport.State.StateService(_stateStore)));
            }
            // Returning null for other types lets Web API fall back to its default services.
            return _inner?.GetService(serviceType);
        }

        public IEnumerable<object> GetServices(Type serviceType)
        {
            // Covers the same three controller types as GetService, each wrapped in a one-element
            // array.
            if (serviceType == typeof(AgentRegistrationController))
            {
                return new[] { new AgentRegistrationController(new RegistrationProtocolProvider(new MELRERO.AgentSupport.Registration.RegistrationService(_registrationStore))) };
            }
            if (serviceType == typeof(AgentResultsController))
            {
                return new[] { new AgentResultsController(new ResultsProtocolProvider(_resultServiceStore)) };
            }
            if (serviceType == typeof(AgentStateController))
            {
                return new[] { new AgentStateController(new StateProtocolProvider(new MELRERO.AgentSupport.State.StateService(_stateStore))) };
            }
            // With no inner resolver this returns an empty array rather than null, because callers
            // of GetServices enumerate the result.
            return _inner?.GetServices(serviceType) ?? Array.Empty<object>();
        }

        public void Dispose()
        {
            // Clearing _inner after disposing makes repeated calls no-ops and keeps later lookups
            // from reaching a disposed resolver.
            if (_inner != null)
            {
                _inner.Dispose();
                _inner = null;
            }
        }

        /// <summary>
        /// The per-request scope made by BeginScope. It repeats the parent's controller rules, so
        /// controllers resolved through the request scope get the same wiring.
        /// </summary>
        private sealed class DependencyScope : IDependencyScope
        {
            private readonly IRegistrationServiceStore _registrationStore;
            private readonly IResultServiceStore _resultServiceStore;
            private readonly ISupportServiceStore _stateStore;
            /// <summary>
            /// The inner resolver's scope, which may be null. This scope owns it and disposes it.
            /// </summary>
            private IDependencyScope _inner;

            internal DependencyScope(IDependencyScope inner, IRegistrationServiceStore registrationStore, ISupportServiceStore stateStore, IResultServiceStore resultServiceStore)
            {
                _inner = inner;
                _registrationStore = registrationStore;
                _stateStore = stateStore;
                _resultServiceStore = resultServiceStore;
            }

            public object GetService(Type serviceType)
            {
                if (serviceType == typeof(AgentRegistrationController))
                {
                    return new AgentRegistrationController(new RegistrationProtocolProvider(new MELRERO.AgentSupport.Registration.RegistrationService(_registrationStore)));
                }
                if (serviceType == typeof(AgentResultsController))
                {
                    return new AgentResultsController(new ResultsProtocolProvider(_resultServiceStore));
                }
                if (serviceType == typeof(AgentStateController))
                {
                    return new AgentStateController(new StateProtocolProvider(new MELRERO.AgentSupport.State.StateService(_stateStore)));
                }

                return _inner?.GetService(serviceType);
            }

            public IEnumerable<object> GetServices(Type serviceType)
            {
                if (serviceType == typeof(AgentRegistrationController))
                {
                    return new[] { new AgentRegistrationController(new RegistrationProtocolProvider(new MELRERO.AgentSupport.Registration.RegistrationService(_registrationStore))) };
                }
                if (serviceType == typeof(AgentResultsController))
                {
                    return new[] { new AgentResultsController(new ResultsProtocolProvider(_resultServiceStore)) };
                }
                if (serviceType == typeof(AgentStateController))
                {
                    return new[] { new AgentStateController(new StateProtocolProvider(new MELRERO.AgentSupport.State.StateService(_stateStore))) };
                }

                return _inner?.GetServices(serviceType) ?? Array.Empty<object>();
            }

            public void Dispose()
            {
                // Disposes only the inner scope and leaves the shared stores alone.
                if (_inner != null)
                {
                    _inner.Dispose();
                    _inner = null;
                }
            }
        }
    }
}
