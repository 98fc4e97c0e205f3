/*
 * Serves administrator-only REST endpoints that create, list, fetch, update and delete patch scan
 * templates, and that list the favorites and policies using one. Add, list and update first
 * convert the incoming name through the localized-name lookup. Each action calls a private helper
 * that opens its own repository connection, maps known data-layer exceptions to HTTP statuses, and
 * traces and rethrows anything else. Delete and update run inside a committable transaction.
 * Update then refreshes related policy versions on a second connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using System.Web.Http;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Scans;
using MELRERO.Services.Api.Protect.Models;
using MELRERO.Services.Api.Protect.Properties;

namespace MELRERO.Services.Api.Protect
{
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
  [RoutePrefix("v1.0/patch/scantemplates")]
  [WindowsBuiltInRoleAuthorize(WindowsBuiltInRole.Administrator)]
  public sealed class PatchScanTemplatesController : ApiController
  {
    /// <summary>
    /// Route names used by the attribute routes below; IdRouteName also builds the Location link in
    /// AddAsync.
    /// </summary>
    internal const string IdRouteName = "v1.0_PatchScanTemplates_Id";
    internal const string RouteName = "v1.0_PatchScanTemplates";
    internal const string UsedByRouteName = "v1.0_PatchScanTemplates_UsedBy";

    /// <summary>
    /// Read once per controller instance and reused by every helper that opens a connection.
    /// </summary>
    private readonly string _connectionString = DatabaseConfiguration.ConnectionString;

    [HttpPost]
    [Route]
    public async Task<IHttpActionResult> AddAsync([FromBody] Models.PatchScanTemplate patchScanTemplate, CancellationToken cancellationToken)
    {
      try
      {
        if (patchScanTemplate == null)
        {
          return BadRequest(Resources.NoInputWasProvided);
        }

        if (!ModelState.IsValid)
        {
          return BadRequest(ModelState);
        }
      
        patchScanTemplate.Name = DataLocalizedResources.FromLocalizedWindowsPatchScanTemplateName(patchScanTemplate.Name?.Trim());

        // ConfigureAwait(true) keeps the request context, so Url and User are still usable after
        // the await.
        var patchScanTemplateData = await AddInternalAsync(patchScanTemplate, cancellationToken).ConfigureAwait(true);
        // The new template's Uid becomes the {id} of the Location URI returned with 201.
        var locationUri = Url.Link(IdRouteName, new {id = patchScanTemplateData.Uid});

        return Created(locationUri, Models.PatchScanTemplate.ToModel(patchScanTemplateData, this));
      }
      catch (DuplicateKeyException)
      {
        return Conflict();
      }
      catch (StatementConflictException exception)
      {
        // On add, a statement conflict is treated as a reference to a patch group that does not
        // exist.
        Trace.Out().Warning("Invalid Patch group identifier specified: {0}", exception);
        return BadRequest(Resources.PatchGroupNotFound);
      }
      catch (Exception exception)
      {
        Trace.Out().Error(exception);
        throw;
      }
    }

    [HttpDelete]
    [Route("{id}")]
    public async Task<IHttpActionResult> DeleteAsync(Guid id, CancellationToken cancellationToken)
    {
      try
      {
        await DeleteInternalAsync(id, cancellationToken).ConfigureAwait(true);

        return StatusCode(HttpStatusCode.NoContent);
      }
      catch (NonUpdatableEntityException)
      {
        // Templates marked non-updatable cannot be deleted; the caller gets 400 instead.
        return BadRequest(Resources.EntityIsSystem);
      }
      catch (NoRowsAffectedException)
      {
        // No row removed means no template had this id.
        return NotFound();
      }
      catch (StatementConflictException)
      {
        // Here, unlike in add and update, a statement conflict is reported as 409.
        return Conflict();
      }
      catch (Exception exception)
      {
        Trace.Out().Error(exception);
        throw;
      }
    }

    [HttpGet]
    [Route(Name = RouteName)]
    public async Task<IHttpActionResult> FindAsync([FromUri] QueryInput query, CancellationToken cancellationToken)
    {
      // Invalid query binding returns 400 before the try, so it is not traced.
      if (!ModelState.IsValid)
      {
        return BadRequest(ModelState);
      }

      try
      {
        // With no query-string values the bound query can be null, so defaults are used.
        var actualQuery = query ?? new QueryInput();
        actualQuery.Name = DataLocalizedResources.FromLocalizedWindowsPatchScanTemplateName(actualQuery.Name?.Trim());

        var patchScanTemplates = await FindInternalAsync(actualQuery, cancellationToken).ConfigureAwait(true);

        return Ok(Models.PatchScanTemplate.ToResults(patchScanTemplates, actualQuery, this));
      }
      catch (Exception exception)
      {
        Trace.Out().Error(exception);
        throw;
      }
    }

    [HttpGet]
    [Route("{id}", Name = IdRouteName)]
    public async Task<IHttpActionResult> FindAsync(Guid id, CancellationToken cancellationToken)
    {
      try
      {
        var patchScanTemplate = await FindInternalAsync(id, cancellationToken).ConfigureAwait(true);

        if (patchScanTemplate == null)
        {
          return NotFound();
        }

        var model = Models.PatchScanTemplate.ToModel(patchScanTemplate, this);
        return Ok(model);
      }
      catch (Exception exception)
      {
        Trace.Out().Error(exception);
        throw;
      }
    }

    [HttpGet]
    [Route("{id}/usedby", Name = UsedByRouteName)]
    public async Task<IHttpActionResult> FindUsedByAsync(Guid id, CancellationToken cancellationToken)
    {
      try
      {
        // The route takes the Guid, but the usage lookup needs the template's integer Id, so the
        // template is fetched first.
        var patchScanTemplate = await FindInternalAsync(id, cancellationToken).ConfigureAwait(true);

        if (patchScanTemplate == null)
        {
          return NotFound();
        }

        return Ok(UsedBy.ToResults(await FindUsedByInternalAsync(patchScanTemplate.Id, cancellationToken).ConfigureAwait(true)));
      }
      catch (Exception exception)
      {
        Trace.Out().Error(exception);
        throw;
      }
    }

    [HttpPut]
    [Route("{id}")]
    public async Task<IHttpActionResult> UpdateAsync(Guid id, [FromBody] Models.PatchScanTemplate detail, CancellationToken cancellationToken)
    {
      if (detail == null)
      {
        return BadRequest(Resources.NoInputWasProvided);
      }

      if (!ModelState.IsValid)
      {
        return BadRequest(ModelState);
      }

      try
      {
        detail.Name = DataLocalizedResources.FromLocalizedWindowsPatchScanTemplateName(detail.Name?.Trim());

        await UpdateInternalAsync(id, detail, cancellationToken).ConfigureAwait(true);

        return StatusCode(HttpStatusCode.NoContent);
      }
      catch (DuplicateKeyException)
      {
        return Conflict();
      }
      catch (NoRowsAffectedException)
      {
        return NotFound();
      }
      catch (NonUpdatableEntityException)
      {
        return BadRequest(Resources.EntityIsSystem);
      }
      catch (StatementConflictException exception)
      {
        Trace.Out().Warning("Invalid Patch group identifier specified: {0}", exception);
        return BadRequest(Resources.PatchGroupNotFound);
      }
      catch (Exception exception)
      {
        Trace.Out().Error(exception);
        throw;
      }
    }

    private Task<MELRERO.Data.Protect.Scans.PatchScanTemplate> AddInternalAsync(Models.PatchScanTemplate patchScanTemplate, CancellationToken cancellationToken)
    {
      // The add runs synchronously through Save; the Task only wraps the finished result.
      cancellationToken.ThrowIfCancellationRequested();

      // The caller's Windows identity name is recorded as the creator.
      var detail = PatchScanTemplateAdapter.Create(patchScanTemplate, User.Identity.Name);
      detail.Save();

      return Task.FromResult(detail);
    }

    private async Task DeleteInternalAsync(Guid id, CancellationToken cancellationToken)
    {
      // Begin transaction.
      using (var tx = TransactionFactory.CreateCommittableTransaction())
      using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
      {
        // Opening on tx enlists the connection; if RemoveAsync throws, CommitAsync is skipped and
        // the transaction is disposed uncommitted.
        await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
        await RepositoryFactory.Current.CreateInstance<IPatchScanTemplateRepository>(conn).RemoveAsync(id, cancellationToken).ConfigureAwait(false);
        await tx.CommitAsync().ConfigureAwait(false);
      } // End transaction.
    }

    private async Task<MELRERO.Data.Protect.Scans.PatchScanTemplate> FindInternalAsync(Guid id, CancellationToken cancellationToken)
    {
      using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
      {
        await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
        return await RepositoryFactory.Current.CreateInstance<IPatchScanTemplateRepository>(conn).FindAsync(id, cancellationToken).ConfigureAwait(false);
      }
    }

    private async Task<IReadOnlyList<MELRERO.Data.Protect.Scans.PatchScanTemplate>> FindInternalAsync(QueryInput query, CancellationToken cancellationToken)
    {
      using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
      {
        await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

        // The caller's name is passed only when CreatedByMe is set, and null otherwise.
        return await RepositoryFactory.Current.CreateInstance<IPatchScanTemplateRepository>(conn)
          .FindAsync(query.Count, query.Start, query.CreatedByMe ? User.Identity.Name : null, query.Name?.Trim(), query.Path?.Trim(),
            cancellationToken).ConfigureAwait(false);
      }
    }

    private async Task<UsedBy[]> FindUsedByInternalAsync(int id, CancellationToken cancellationToken)
    {
      IReadOnlyList<INamedEntity> favorites;
      IReadOnlyList<Policy> policies;

      using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
      {
        await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

        var repository = RepositoryFactory.Current.CreateInstance<IPatchScanTemplateRepository>(conn);
        favorites = await repository.FindEntitiesAffectedByDeleteAsync(id, cancellationToken).ConfigureAwait(false);
        policies = await repository.FindRelatedPoliciesAsync(id, cancellationToken).ConfigureAwait(false);
      }

      // Favorites come first, then policies, each tagged with its summary type.
      return favorites.Select(favorite => new UsedBy(favorite.Name, SummaryType.Favorite)).Concat(policies.Select(policy => new UsedBy(policy.Name, SummaryType.Policy))).ToArray();
    }

    private async Task UpdateInternalAsync(Guid id, Models.PatchScanTemplate patchScanTemplate, CancellationToken cancellationToken)
    {
      // The product filters are built again here because UpdateAsync takes them as a separate
      // argument.
      var vendorFamilyProductIds = ProductHierarchyFilterAdapter.Create(patchScanTemplate.PatchFilter.VendorFamilyProductFilter);
      
      // CreatorName is set to the user performing the update.
      var detail = PatchScanTemplateAdapter.Create(patchScanTemplate, User.Identity.Name);

      using (var tx = TransactionFactory.CreateCommittableTransaction())
      using (var connection = RepositoryFactory.Current.CreateConnection(_connectionString))
      {
        await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

        var repository = RepositoryFactory.Current.CreateInstance<IPatchScanTemplateRepository>(connection);

        // A missing PatchGroupIds list is sent as an empty array.
        await repository.UpdateAsync(id, detail, vendorFamilyProductIds, patchScanTemplate.PatchFilter.PatchGroupIds ?? new int[] { }, cancellationToken)
          .ConfigureAwait(false);

        await tx.CommitAsync().ConfigureAwait(false);
      }

      // This runs after the commit, on its own connection outside the transaction, so a failure
      // here leaves the committed update in place.
      using (var connection = RepositoryFactory.Current.CreateConnection(_connectionString))
      {
        await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
        var repository = RepositoryFactory.Current.CreateInstance<IPatchScanTemplateRepository>(connection);
        // CancellationToken.None keeps a cancelled request from skipping the policy refresh once
        // the update is committed.
        var policies = await repository.FindRelatedPoliciesAsync(detail.Id, CancellationToken.None).ConfigureAwait(false);

        // Only the Uids of the related policies are passed on for their version update.
        await PolicyVersion.UpdatePolicyAsync(policies.Select(policy => policy.Uid).ToArray(), connection).ConfigureAwait(false);
      }
    }
  }
}
