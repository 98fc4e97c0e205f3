/*
 * Lets a WCF service instance be built with a result sink passed in, instead of through a
 * parameterless constructor. The behavior, added to a service description, installs a provider on
 * every non-system endpoint. The provider calls the supplied factory with a new local sink for
 * each instance WCF requests. When WCF releases an instance that implements IDisposable, the
 * provider disposes it.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using MELRERO.Console.Client.Results;
using MELRERO.Core;
using MELRERO.Engines;

namespace MELRERO.Services.Engines.Protect
{
	internal sealed class LocalResultSinkInstanceProvider : IInstanceProvider
	{
		private readonly Func<IResultSink, object> _createInstance;

		internal LocalResultSinkInstanceProvider(Func<IResultSink, object> createInstance)
		{
			_createInstance = createInstance;
		}

		public object GetInstance(InstanceContext instanceContext, Message message)
		{
			return GetInstance(instanceContext);
		}

		public object GetInstance(InstanceContext instanceContext)
		{
			// ResultSink.CreateLocal is called once for each instance request.
			return _createInstance.Invoke(ResultSink.CreateLocal());
		}

		public void ReleaseInstance(InstanceContext instanceContext, object instance)
		{
			(instance as IDisposable)?.Dispose();
		}
	}

	internal sealed class LocalResultSinkInstanceProviderBehavior : IServiceBehavior
	{
		private readonly Func<IResultSink, object> _createInstance;

		internal LocalResultSinkInstanceProviderBehavior(Func<IResultSink, object> createInstance)
		{
			_createInstance = createInstance;
		}

		/// <summary>
		/// No binding parameters or validation are needed; only dispatch is changed.
		/// </summary>
		public void AddBindingParameters(
			ServiceDescription serviceDescription,
			ServiceHostBase serviceHostBase,
			Collection<ServiceEndpoint> endpoints,
			BindingParameterCollection bindingParameters)
		{
		}

		public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
		{
			Argument.NotNull(serviceHostBase, "serviceHostBase");

			// System endpoints, such as metadata exchange, are skipped so they keep WCF's default
			// instance provider.
			foreach (var endpointDispatcher in serviceHostBase.ChannelDispatchers.OfType<ChannelDispatcher>()
															  .SelectMany(channelDispatcher => channelDispatcher.Endpoints.Where(endpoint => !endpoint.IsSystemEndpoint)))
			{
				endpointDispatcher.DispatchRuntime.InstanceProvider = new LocalResultSinkInstanceProvider(_createInstance);
			}
		}

		public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
		{
		}
	}
}
