/*
 * Creates T inside a fresh AppDomain and hands back a proxy to it, so the object runs with its own
 * configuration and can be torn down by unloading that domain. The domain copies the current setup
 * but points the configuration file and the application base at T's assembly. After Dispose has
 * unloaded the domain, Value's proxy can no longer be used.
 */
using System.Diagnostics.CodeAnalysis;

namespace MELRERO.PSModule.Protect
{
    internal sealed class Isolated<T> : System.IDisposable where T : System.MarshalByRefObject
    {
        private readonly T _value;
        private System.AppDomain _domain;

        internal Isolated()
        {
            var type = typeof(T);
            var typeInfo = System.Reflection.IntrospectionExtensions.GetTypeInfo(type);
            var setup = System.AppDomain.CurrentDomain.SetupInformation;
            // Example: an assembly at Foo.dll is configured from Foo.dll.config beside it, not
            // from the host's configuration file.
            setup.ConfigurationFile = typeInfo.Assembly.Location + ".config";
            setup.ApplicationBase = System.IO.Path.GetDirectoryName(type.Assembly.Location);
            // A new Guid in the name keeps each domain's name distinct.
            _domain = System.AppDomain.CreateDomain("Isolated:" + System.Guid.NewGuid(), null, setup);
            // T needs a public parameterless constructor; because T derives from
            // MarshalByRefObject, the result is a proxy into the new domain.
            _value = (T)_domain.CreateInstanceAndUnwrap(typeInfo.Assembly.FullName, type.FullName);
        }

        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "_domain", Justification = "Dispose is disposed with Unload call.")]
        public void Dispose()
        {
            if (_domain != null)
            {
                System.AppDomain.Unload(_domain);
                // Nulling the field makes later Dispose calls do nothing.
                _domain = null;
            }
        }

        internal T Value
        {
            get { return _value; }
        }
    }
}
