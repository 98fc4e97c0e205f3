#pragma warning disable 1591

namespace MELRERO.Data.Protect.Patches.DbAccess
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Data.DbAccessLayer;
    using System.Data.SqlClient;
    using System.Data;
    using Microsoft.SqlServer.Server;
    
    
    /// <summary>
    /// <para>Persists ProductsAccessor objects.</para>
    /// </summary>
    /// <remarks>
    /// Persister for objects backed by the database object dbo.Products.
    /// </remarks>
    [System.CodeDom.Compiler.GeneratedCodeAttribute(@"DbalGenerator", @"2.19.34467.0")]
    internal sealed class ProductsPersistManager : PersistManagerBase
    {
        private const string BulkMergeAndSelectQuery = "[dbo].[Products_InsertAndSelect]";

        private const string SelectAllQuery = "SELECT [prodID], [prodName], [prodIsCustom], [vendorId], [endOfLife], [endOfLifeUrl], [uid], [lastRevisedOn] FROM [dbo].[Products]";

        private const string SelectByprodNameQuery = "SELECT [prodID], [prodName], [prodIsCustom], [vendorId], [endOfLife], [endOfLifeUrl], [uid], [lastRevisedOn] FROM [dbo].[Products] WHERE [prodName] = @pprodName";

        internal ProductsPersistManager(Connection connection) : base(connection) { }

        internal async Task<IList<ProductsAccessor>> BulkMergeAndSelectAsync(
            IEnumerable<ProductsAccessor> products,
            CancellationToken cancellationToken)
        {
            if (null == products) { throw new System.ArgumentNullException("products"); }

            using(var binder = CreateBulkMergeAndSelectCommand(products))
            {
                return await this.PopulateListAsync<ProductsAccessor>(binder, cancellationToken)
                    .ConfigureAwait(false);
            }
        }

        internal async Task<IList<ProductsAccessor>> SelectAllAsync(CancellationToken cancellationToken)
        {
            using(var binder = CreateSelectAllCommand())
            {
                return await this.PopulateListAsync<ProductsAccessor>(binder, cancellationToken)
                    .ConfigureAwait(false);
            }
        }

        internal async Task<ProductsAccessor> SelectByprodNameAsync(string prodName, CancellationToken cancellationToken)
        {
            Validation.ValidateParameter(prodName, "prodName", ProductsAccessor.ProdNameLength);

            using(var binder = CreateSelectByprodNameCommand(prodName))
            {
                return await this.PopulateObjectAsync<ProductsAccessor>(binder, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Creates a SqlCommand for the BulkMergeAndSelect API method.
        /// </summary>
        /// <param name="products"></param>
        /// <returns>The caller is responsible for disposing the command.</returns>
        private static SqlCommand CreateBulkMergeAndSelectCommand(IEnumerable<ProductsAccessor> products)
        {
            SqlCommand command = null;

            try
            {
                command = DbCommandFactory.Create(BulkMergeAndSelectQuery);
                command.CommandType = CommandType.StoredProcedure;
                SqlParameter parameter;
                parameter = command.Parameters.Add(new SqlParameter("@pProducts", SqlDbType.Structured) {TypeName = "[dbo].[Products]"});
                parameter.Value = products.Any() ? products.Select(acc => acc.ToSqlDataRecord()) : null;
                return command;
            }
            catch (Exception)
            {
                if (null != command) { command.Dispose(); }
                throw;
            }
        }

        /// <summary>
        /// Creates a SqlCommand for the SelectAll API method.
        /// </summary>
        /// <returns>The caller is responsible for disposing the command.</returns>
        private static SqlCommand CreateSelectAllCommand()
        {
            SqlCommand command = null;

            try
            {
                command = DbCommandFactory.Create(SelectAllQuery);
                command.CommandType = CommandType.Text;
                return command;
            }
            catch (Exception)
            {
                if (null != command) { command.Dispose(); }
                throw;
            }
        }

        /// <summary>
        /// Creates a SqlCommand for the SelectByprodName API method.
        /// </summary>
        /// <param name="prodName"></param>
        /// <returns>The caller is responsible for disposing the command.</returns>
        private static SqlCommand CreateSelectByprodNameCommand(string prodName)
        {
            SqlCommand command = null;

            try
            {
                command = DbCommandFactory.Create(SelectByprodNameQuery);
                command.CommandType = CommandType.Text;
                command.Parameters.Add("@pprodName", SqlDbType.NVarChar, 255).Value = prodName;
                return command;
            }
            catch (Exception)
            {
                if (null != command) { command.Dispose(); }
                throw;
            }
        }
    }
}
#pragma warning restore 1591
