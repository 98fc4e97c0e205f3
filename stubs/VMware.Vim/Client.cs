// Stand-in for VMware.Vim (the VMware vSphere SDK client library), which no package registry
// serves. A plain stand-in: the types and members the callers use, no SOAP client. There is no
// vSphere web service behind it, so Connect fails with a WebException (as an unreachable server
// does) and the views it would have returned are never reached; calls that would need the server
// throw the same way.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;

namespace VMware.Vim
{
    /// <summary>Stand-in: an error reported by the server, carrying its fault.</summary>
    [Serializable]
    public class VimException : Exception
    {
        public VimException()
        {
        }

        public VimException(string message) : base(message)
        {
        }

        public VimException(string message, MethodFault methodFault) : base(message)
        {
            MethodFault = methodFault;
        }

        public MethodFault MethodFault { get; private set; }
    }

    /// <summary>Stand-in: a client session with a vSphere server.</summary>
    public interface VimClient
    {
        ServiceContent ServiceContent { get; }

        int ServiceTimeout { get; set; }

        ServiceContent Connect(string serviceUrl);

        void Login(string serviceUrl, string userName, string password);

        void Disconnect();

        ViewBase GetView(ManagedObjectReference moRef, string[] properties);

        List<ViewBase> GetViews(IEnumerable<ManagedObjectReference> moRefs, string[] properties);

        EntityViewBase FindEntityView(Type viewType, ManagedObjectReference beginEntity, NameValueCollection filter, string[] properties);

        List<EntityViewBase> FindEntityViews(Type viewType, ManagedObjectReference beginEntity, NameValueCollection filter, string[] properties);

        object WaitForTask(ManagedObjectReference task);
    }

    /// <summary>Stand-in: the client; it has no web service to reach.</summary>
    public class VimClientImpl : VimClient
    {
        public VimClientImpl()
        {
            ServiceTimeout = 100000;
        }

        /// <summary>Null until connected; this stand-in never connects.</summary>
        public ServiceContent ServiceContent { get; private set; }

        public int ServiceTimeout { get; set; }

        public ServiceContent Connect(string serviceUrl)
        {
            var uri = new Uri(serviceUrl);
            throw new WebException(
                string.Format("Cannot reach the vSphere web service at '{0}': this build has no VMware vSphere SDK client.", uri),
                WebExceptionStatus.ConnectFailure);
        }

        public void Login(string serviceUrl, string userName, string password)
        {
            throw NotConnected();
        }

        public void Disconnect()
        {
            ServiceContent = null;
        }

        public ViewBase GetView(ManagedObjectReference moRef, string[] properties)
        {
            throw NotConnected();
        }

        public List<ViewBase> GetViews(IEnumerable<ManagedObjectReference> moRefs, string[] properties)
        {
            throw NotConnected();
        }

        public EntityViewBase FindEntityView(Type viewType, ManagedObjectReference beginEntity, NameValueCollection filter, string[] properties)
        {
            throw NotConnected();
        }

        public List<EntityViewBase> FindEntityViews(Type viewType, ManagedObjectReference beginEntity, NameValueCollection filter, string[] properties)
        {
            throw NotConnected();
        }

        public object WaitForTask(ManagedObjectReference task)
        {
            throw NotConnected();
        }

        internal static WebException NotConnected()
        {
            return new WebException("Not connected to a vSphere web service.", WebExceptionStatus.ConnectFailure);
        }
    }
}
