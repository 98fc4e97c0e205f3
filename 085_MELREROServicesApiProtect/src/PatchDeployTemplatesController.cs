/*
 * Exposes administrator-only HTTP endpoints for patch deploy templates: create, query, fetch by
 * Guid, delete, read a template's custom actions, and list the policies that reference it. Every
 * public action loads data through private helpers, and each helper opens its own repository
 * connection from the connection string captured when the controller was built. The loaded data
 * object is then mapped to an API model. Creation first checks that any requested default
 * distribution server exists, copies the request's option groups onto a new data-layer template
 * and saves it. Unexpected exceptions are traced and rethrown, while specific data-layer
 * exceptions become 400, 404 or 409 responses.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;

using JetBrains.Annotations;

using MELRERO.BusinessObjects.Scans;
using MELRERO.CA;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.DistributionServers;
using MELRERO.Data.Protect.Policies;
using MELRERO.Services.Api.Protect.Models;

using CustomAction = MELRERO.Services.Api.Protect.Models.CustomAction;
using PatchDeployTemplate = MELRERO.Data.Protect.Deployments.PatchDeployTemplate;

namespace MELRERO.Services.Api.Protect
{
    using DistributionServer = MELRERO.Data.Protect.DistributionServers.DistributionServer;
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
  /// <remarks>
  /// This controller is a configuration controller. Do not add
  /// with AllowStatusRemediation or Auditor authorization unless it is read-only.
  /// </remarks>
  [WindowsBuiltInRoleAuthorize(WindowsBuiltInRole.Administrator)]
  [RoutePrefix("v1.0/patch/deploytemplates")]
  public sealed class PatchDeployTemplatesController : ApiController
  {
    /// <summary>
    /// Route names let links be built to the GET routes below; AddAsync uses IdRouteName to build
    /// the Location header of a created template.
    /// </summary>
    internal const string CustomActionIdRouteName = "v1.0_PatchDeployTemplates_CustomAction_Id";
    internal const string CustomActionRouteName = "v1.0_PatchDeployTemplates_CustomAction";
    internal const string IdRouteName = "v1.0_PatchDeployTemplates_Id";
    internal const string RouteName = "v1.0_PatchDeployTemplates";
    internal const string UsedByRouteName = "v1.0_PatchDeployTemplates_UsedBy";
    /// <summary>
    /// Read once per controller instance and reused by every helper that opens a connection.
    /// </summary>
    private readonly string _connectionString = DatabaseConfiguration.ConnectionString;

    [HttpPost]
    [Route]
    public async Task<IHttpActionResult> AddAsync([FromBody] Models.PatchDeployTemplate template, CancellationToken cancellationToken)
    {
      try
      {
        if (template == null)
          return BadRequest(Properties.Resources.NoInputWasProvided);
        if (!ModelState.IsValid)
          return BadRequest(ModelState);

        // Note: Localized template name may be send for inbox template. Convert to inbox(non translated) template name during save.
        template.Name = DataLocalizedResources.FromLocalizedWindowsDeployTemplateName(template.Name);
        // A null template means the requested default distribution server was not found. For
        // example, DefaultId 7 with no such server yields (null, 7) and a 400 that names
        // "DefaultId" and 7.
        var (newPatchDeployTemplate, missingId) = await AddInternalAsync(template, cancellationToken).ConfigureAwait(true);
        if (newPatchDeployTemplate == null)
          return BadRequest(String.Format(CultureInfo.CurrentCulture, Properties.Resources.IdsNotFound_2, "DefaultId", missingId));

        // The link uses the template's Guid Uid, because the {id} routes bind a Guid, not the
        // integer database Id.
        var url = Url.Link(IdRouteName, new { Id = newPatchDeployTemplate.Uid });
        return Created(url, Models.PatchDeployTemplate.ToModel(newPatchDeployTemplate, this));
      }
      catch (DuplicateKeyException)
      {
        // A duplicate key raised while saving means a template with the same identity already
        // exists, so the result is 409.
        return Conflict();
      }
      catch (Exception ex)
      {
        // Logged and rethrown, so the framework still produces the error response.
        Trace.Out().Error(ex);
        throw;
      }
    }

    [HttpDelete]
    [Route("{id}")]
    public async Task<IHttpActionResult> DeleteAsync(Guid id, CancellationToken cancellationToken)
    {
      try
      {
        var template = await FindInternalAsync(id, cancellationToken).ConfigureAwait(true);
        if (template == null)
          return NotFound();

        // Policy references are looked up by the integer database Id of the template just loaded,
        // not by the route Guid.
        var usedBy = await FindUsedByInternalAsync(template.Id, cancellationToken).ConfigureAwait(true);
        // Only a non-system template that is referenced by at least one policy is refused here. A
        // system template falls through to the delete call, where a NonUpdatableEntityException is
        // turned into a 400.
        if (usedBy.Length > 0 && !template.IsSystem)
          return Conflict();

        await DeleteInternalAsync(template, cancellationToken).ConfigureAwait(true);
        return StatusCode(HttpStatusCode.NoContent);
      }
      catch (NonUpdatableEntityException)
      {
        return BadRequest(Properties.Resources.EntityIsSystem);
      }
      catch (NoRowsAffectedException)
      {
        // No row deleted is treated the same as the template not existing.
        return NotFound();
      }
      catch (StatementConflictException)
      {
        return Conflict();
      }
      catch (Exception ex)
      {
        Trace.Out().Error(ex);
        throw;
      }
    }

    [HttpGet]
    [Route(Name = RouteName)]
    public async Task<IHttpActionResult> FindAsync([FromUri] QueryInput query, CancellationToken cancellationToken)
    {
      // Validation runs before the try block, so an invalid query returns 400 without being
      // traced.
      if (!ModelState.IsValid)
        return BadRequest(ModelState);

      try
      {
        // When no query-string values were bound, the query is null, so a default QueryInput is
        // used to give paging and filters their default values.
        var actualQuery = query ?? new QueryInput();

        // Note: Localized template name may be send for inbox template. Convert to inbox(non translated) template name.
        actualQuery.Name = DataLocalizedResources.FromLocalizedWindowsDeployTemplateName(actualQuery.Name);

        var templates = await FindInternalAsync(actualQuery, cancellationToken).ConfigureAwait(true);
        var results = Models.PatchDeployTemplate.ToResults(templates, actualQuery, this);
        return Ok(results);
      }
      catch (Exception ex)
      {
        Trace.Out().Error(ex);
        throw;
      }
    }

    [HttpGet]
    [Route("{id}", Name = IdRouteName)]
    public async Task<IHttpActionResult> FindAsync(Guid id, CancellationToken cancellationToken)
    {
      try
      {
        var template = await FindInternalAsync(id, cancellationToken).ConfigureAwait(true);
        if (template == null)
          return NotFound();

        var model = Models.PatchDeployTemplate.ToModel(template, this);
        return Ok(model);
      }
      catch (Exception ex)
      {
        Trace.Out().Error(ex);
        throw;
      }
    }

    [HttpGet]
    [Route("{id}/customactions", Name = CustomActionRouteName)]
    public async Task<IHttpActionResult> FindCustomActionsAsync(Guid id, CancellationToken cancellationToken)
    {
      try
      {
        var template = await FindInternalAsync(id, cancellationToken).ConfigureAwait(true);
        if (template == null)
          return NotFound();

        var results = CustomAction.ToResults(this, template);
        return Ok(results);
      }
      catch (Exception ex)
      {
        Trace.Out().Error(ex);
        throw;
      }
    }

    [HttpGet]
    [Route("{id}/customactions/{actionId}", Name = CustomActionIdRouteName)]
    public async Task<IHttpActionResult> FindCustomActionsAsync(Guid id, int actionId, CancellationToken cancellationToken)
    {
      try
      {
        var template = await FindInternalAsync(id, cancellationToken).ConfigureAwait(true);
        if (template == null)
          return NotFound();

        // The custom action is matched by its integer Id within the template already loaded, with
        // no extra database call. An unknown actionId gives 404 even though the template exists.
        var customAction = template.CustomActions.FirstOrDefault(item => item.Id == actionId);
        if (customAction == null)
          return NotFound();

        // The parent template's Uid is passed so that the model can be tied to its template.
        var model = CustomAction.ToCustomAction(this, template.Uid, customAction);
        return Ok(model);
      }
      catch (Exception ex)
      {
        Trace.Out().Error(ex);
        throw;
      }
    }

    [HttpGet]
    [Route("{id}/usedby", Name = UsedByRouteName)]
    public async Task<IHttpActionResult> FindUsedByAsync(Guid id, CancellationToken cancellationToken)
    {
      try
      {
        var template = await FindInternalAsync(id, cancellationToken).ConfigureAwait(true);
        if (template == null)
          return NotFound();

        // A template no policy uses gives an empty array and a 200 with empty results, not a 404.
        var usedBy = await FindUsedByInternalAsync(template.Id, cancellationToken).ConfigureAwait(true);
        var results = UsedBy.ToResults(usedBy);
        return Ok(results);
      }
      catch (Exception ex)
      {
        Trace.Out().Error(ex);
        throw;
      }
    }

    [ItemNotNull]
    private async Task<(PatchDeployTemplate template, int? missingId)> AddInternalAsync([NotNull] Models.PatchDeployTemplate template, CancellationToken cancellationToken)
    {
      // The property pattern matches only when distribution server options are present and
      // DefaultId is non-null, and it binds that value. A missing DefaultId skips the existence
      // check entirely.
      if (template.DistributionServerOptions is { DefaultId: { } distributionServerId })
      {
        var server = await FindDistributionServerAsync(distributionServerId, cancellationToken).ConfigureAwait(false);
        if (server == null)
          return (null, template.DistributionServerOptions.DefaultId);
      }

      // Name and Description are trimmed and null stays null. The creator is recorded as the
      // caller's identity name.
      var newTemplate = new PatchDeployTemplate(template.Name?.Trim(), template.Description?.Trim())
      {
        CreatorName = User.Identity.Name,
      };
      newTemplate.SetPath(template.Path?.Trim());
      if (template.GeneralOptions is { } generalOptions)
      {
        // The API takes hours and the template stores minutes; for example, 2 hours becomes 120.
        newTemplate.TimeUntilEmailNotify = generalOptions.HoursUntilEmailsSent * 60;
        newTemplate.ShutdownIis = generalOptions.ShutdownIis;
        newTemplate.ShutdownSql = generalOptions.ShutdownSql;
        newTemplate.TrackerMessages = generalOptions.SendTrackerMessages;
        newTemplate.RemoveTempFiles = generalOptions.RemoveTempFiles;
        // The remote dialog is enabled exactly when a dialog config is supplied; otherwise its
        // caption and title are left null.
        newTemplate.ShowDialog = generalOptions.RemoteDialogConfig != null;
        newTemplate.DialogDescription = generalOptions.RemoteDialogConfig?.Caption;
        newTemplate.DialogTitle = generalOptions.RemoteDialogConfig?.Title;
      }
      if (template.DistributionServerOptions is { } distributionServerOptions)
      {
        // Supplying the options group at all turns distribution servers on. The specific-server
        // flag and the stagger flag follow whether DefaultId and StaggerStartTime have values; for
        // example, StaggerStartTime 15 sets RSStaggerStarts true and StaggerStartupMinutes to 15.
        newTemplate.UseDistributionServers = true;
        newTemplate.UseDistributionServerByIPRange = distributionServerOptions.ByIpRange;
        newTemplate.DefaultRelayId = distributionServerOptions.DefaultId;
        newTemplate.UseSpecificDistributionServer = distributionServerOptions.DefaultId.HasValue;
        newTemplate.RSStaggerStarts = distributionServerOptions.StaggerStartTime.HasValue;
        newTemplate.StaggerStartupMinutes = distributionServerOptions.StaggerStartTime;
        newTemplate.RelayErrorRetry = distributionServerOptions.ErrorRetry;
        newTemplate.UseVendorSite = distributionServerOptions.FallbackToVendorSite;
      }
      // An omitted reboot section leaves those settings as the new template's constructor set
      // them.
      if (template.PreDeploymentReboot != null)
        SetRebootBeforeOptions(template.PreDeploymentReboot, newTemplate);
      if (template.PostDeploymentReboot != null)
        SetRebootAfterOptions(template.PostDeploymentReboot, newTemplate);
      if (template.VirtualOptions is { } virtualOptions)
      {
        // Both snapshot limits are narrowed to byte?, so a null value stays null and other values
        // must fit in a byte to be stored unchanged.
        newTemplate.MaxSnapshotCount = (byte?) virtualOptions.MaxSnapshotCount;
        newTemplate.OldestSnapshotInDays = (byte?) virtualOptions.OldestSnapshotInDays;
        newTemplate.TakePostDeploymentSnapshot = virtualOptions.TakePostDeploymentSnapshots;
        newTemplate.TakePreDeploymentSnapshot = virtualOptions.TakePreDeploymentSnapshots;
      }

      // Save runs synchronously. A DuplicateKeyException raised here reaches AddAsync's catch and
      // becomes 409.
      newTemplate.Save();
      return (newTemplate, null);
    }

    /// <summary>
    /// Returns the data object's delete task directly, so any exception it raises surfaces where
    /// DeleteAsync awaits it.
    /// </summary>
    private static Task DeleteInternalAsync(PatchDeployTemplate template, CancellationToken cancellationToken)
    {
      // Note: template to be deleted is inbox(non translated) template name
      return template.DeleteAsync(cancellationToken);
    }

    private async Task<DistributionServer> FindDistributionServerAsync(int id, CancellationToken cancellationToken)
    {
      // The repository call is awaited inside the using block, so the connection stays open until
      // the query finishes and is disposed afterwards.
      using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
      {
        await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
        var distributionServerRepository = RepositoryFactory.Current.CreateInstance<IDistributionServerRepository>(conn);
        return await distributionServerRepository.FindAsync(id, cancellationToken).ConfigureAwait(false);
      }
    }

    private async Task<IReadOnlyList<PatchDeployTemplate>> FindInternalAsync(QueryInput query, CancellationToken cancellationToken)
    {
      using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
      {
        await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
        var deployTemplateRepository = RepositoryFactory.Current.CreateInstance<IPatchDeployTemplateRepository>(conn);
        // CreatedByMe limits the query to templates recorded under the caller's identity name;
        // otherwise null is passed for the creator. Name and Path filters are trimmed before the
        // query.
        return await deployTemplateRepository.FindAsync(query.Count, query.Start, query.CreatedByMe ? User.Identity.Name : null, query.Name?.Trim(), query.Path?.Trim(), cancellationToken).ConfigureAwait(false);
      }
    }

    private async Task<PatchDeployTemplate> FindInternalAsync(Guid id, CancellationToken cancellationToken)
    {
      using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
      {
        await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
        var deployTemplateRepository = RepositoryFactory.Current.CreateInstance<IPatchDeployTemplateRepository>(conn);
        return await deployTemplateRepository.FindAsync(id, cancellationToken).ConfigureAwait(false);
      }
    }

    /// <summary>
    /// Policies are fetched while the connection is open, then mapped after it closes. Each policy
    /// becomes a UsedBy entry with its name and the Deploy summary type.
    /// </summary>
    private async Task<UsedBy[]> FindUsedByInternalAsync(int id, CancellationToken cancellationToken)
    {
      IReadOnlyList<Policy> usedBy;
      using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
      {
        await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
        var deployTemplateRepository = RepositoryFactory.Current.CreateInstance<IPatchDeployTemplateRepository>(conn);
        usedBy = await deployTemplateRepository.FindRelatedPoliciesAsync(id, cancellationToken).ConfigureAwait(false);
      }

      return usedBy.Select(policy => new UsedBy(policy.Name, SummaryType.Deploy)).ToArray();
    }

    private static void SetRebootAfterOptions(PostDeployReboot model, PatchDeployTemplate deployTemplate)
    {
      // A missing power state falls back to DoNotPowerOff, and missing user options fall back to
      // None.
      deployTemplate.TargetPowerState = model.Options.PowerState ?? TargetPowerState.DoNotPowerOff;
      deployTemplate.RebootAfterDialogSeconds = model.Options.SystemDialogSeconds;
      deployTemplate.RebootAfterExtendMinutes = model.Options.ExtendMinutes;
      deployTemplate.RebootAfterInitialMinutes = model.Options.CountdownMinutes;
      // At most one force limit is kept, chosen by LoggedOnUserAction. For example,
      // ForceActionAfterMinutes with 30 stores 30 max minutes and a null latest time, while
      // ForceActionOn stores only the latest time.
      deployTemplate.RebootAfterMaxMinutes = model.Options.LoggedOnUserAction == LoggedOnUserAction.ForceActionAfterMinutes ? model.Options.ForceActionAfterMinutes : null;
      deployTemplate.DeployRebootAfterLatestTime = model.Options.LoggedOnUserAction == LoggedOnUserAction.ForceActionOn ? model.Options.ForceActionOnLatestTime : null;
      deployTemplate.RebootAfterSafeOptions = model.Options.UserOptions ?? RebootInteractionOptions.None;
      deployTemplate.RebootAfterWhen = model.When;
      deployTemplate.DeployRebootAfterEarliestTime = model.Options.EarliestTime;
    }

    private static void SetRebootBeforeOptions(PreDeployReboot model, PatchDeployTemplate deployTemplate)
    {
      deployTemplate.RebootBeforeWhen = model.When;

      // && binds tighter than ||, so this reads as None, or OnLoggedInUserOnly together with
      // SendWarningAndSkip. With None, Options is never read, so it may be null. In both cases
      // every pre-deploy timing value is cleared and the interaction options are reset.
      if (model.When == RebootWhenOption.None || model.When == RebootWhenOption.OnLoggedInUserOnly && model.Options.LoggedOnUserAction == LoggedOnUserAction.SendWarningAndSkip)
      {
        deployTemplate.RebootBeforeDialogSeconds = null;
        deployTemplate.RebootBeforeExtendMinutes = null;
        deployTemplate.RebootBeforeInitialMinutes = null;
        deployTemplate.RebootBeforeMaxMinutes = null;
        deployTemplate.DeployRebootBeforeLatestTime = null;
        deployTemplate.RebootBeforeSafeOptions = RebootInteractionOptions.None;
        return;
      }

      // Any other When value copies the countdown settings. As after deployment, only one of the
      // max-minutes or latest-time limits survives, depending on LoggedOnUserAction.
      deployTemplate.RebootBeforeDialogSeconds = model.Options.SystemDialogSeconds;
      deployTemplate.RebootBeforeExtendMinutes = model.Options.ExtendMinutes;
      deployTemplate.RebootBeforeInitialMinutes = model.Options.CountdownMinutes;
      deployTemplate.RebootBeforeMaxMinutes = model.Options.LoggedOnUserAction == LoggedOnUserAction.ForceActionAfterMinutes ? model.Options.ForceActionAfterMinutes : null;
      deployTemplate.DeployRebootBeforeLatestTime = model.Options.LoggedOnUserAction == LoggedOnUserAction.ForceActionOn ? model.Options.ForceActionOnLatestTime : null;
      deployTemplate.RebootBeforeSafeOptions = model.Options.UserOptions ?? RebootInteractionOptions.None;
    }
  }
}
