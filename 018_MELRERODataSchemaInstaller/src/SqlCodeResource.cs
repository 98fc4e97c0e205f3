/*
 * Wraps a static method as an installation step. The constructor finds the method once by
 * reflection, and InvokeAsync later calls it and returns its Task, so a bad type or method name
 * fails when the resource list is built rather than partway through an install.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.SchemaInstaller.Properties;

namespace MELRERO.Data.SchemaInstaller
{
    internal sealed class SqlCodeResource : SqlResource
    {
        private readonly MethodInfo _methodInfo;

        internal SqlCodeResource(int cost, Type codeType, string methodName, int messageId) : base(cost, messageId)
        {
            // Matches only static methods, public or not, whose parameters are exactly Connection,
            // SqlParameter[] and CancellationToken; the return type is not checked here.
            _methodInfo = codeType.GetMethod(
                methodName,
                BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static,
                null,
                new[]
                {
                    typeof (Connection),
                    typeof (SqlParameter[]),
                    typeof (CancellationToken)
                },
                null);

            if (_methodInfo == null)
            {
                throw new ArgumentException(string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.InvalidSqlCodeResource_2,
                    codeType,
                    methodName));
            }
        }

        internal Task InvokeAsync(
            Connection connection, 
            SqlParameter[] parameters, 
            CancellationToken cancellationToken)
        {
            // The target is null because the method is static. The method must return a Task for
            // the cast to work, and an exception it throws synchronously arrives wrapped in a
            // TargetInvocationException.
            return (Task)_methodInfo.Invoke(
                null, 
                new object[]
                    {
                        connection,
                        parameters,
                        cancellationToken
                    });
        }
    }
}
