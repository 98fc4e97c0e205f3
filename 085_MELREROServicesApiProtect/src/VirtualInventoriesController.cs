/*
 * Serves HTTP endpoints under v1.0/virtual that list, inspect, add, refresh, update and remove
 * hypervisors, VCenter servers and hosted virtual images. Each action first resolves a
 * CredentialUser for the caller and answers 400 when there is none. It then loads that caller's
 * virtual infrastructure through the repository factory and picks the requested item out of it in
 * memory, answering 404 when it is absent. Adds and refreshes go through StartAddServerAsync,
 * which registers a VirtualManager with the OperationsMonitor and starts it, so the client gets
 * 202 and an operation link. Removals and updates write inside a committable transaction, and
 * removals also delete machine-group filters that reference the server's name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using MELRERO.BusinessObjects.Security;
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Virtual;
using MELRERO.Data.Services.Credentials;
using MELRERO.Services.Api.Protect.Models;
using MELRERO.Services.Api.Protect.Properties;
using MELRERO.Services.Api.Protect.Virtual;
using Hypervisor = MELRERO.Services.Api.Protect.Models.Hypervisor;
using VCenterServer = MELRERO.Services.Api.Protect.Models.VCenterServer;
using VirtualImage = MELRERO.Services.Api.Protect.Models.VirtualImage;

namespace MELRERO.Services.Api.Protect
{
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
	/// <summary>
	/// Both attributes apply to every action below, so each route is relative to v1.0/virtual and
	/// each request carries the administrator role check.
	/// </summary>
	[RoutePrefix("v1.0/virtual")]
	[WindowsBuiltInRoleAuthorize(WindowsBuiltInRole.Administrator)]
	public sealed class VirtualInventoriesController : ApiController
	{
		/// <summary>
		/// Route names given to the Route attributes below, so that links to those routes can be
		/// produced by name; they are internal so other code in the assembly can refer to them.
		/// </summary>
		internal const string HypervisorIdImageIdRouteName = "v1.0_Hypervisors_Id_VirtualImage_Id";
		internal const string HypervisorIdImagesRouteName = "v1.0_Hypervisors_Id_VirtualImages";
		internal const string HypervisorIdRouteName = "v1.0_Hypervisors_Id";
		internal const string HypervisorIdUsedByRouteName = "v1.0_Hypervisors_Id_UsedBy";
		internal const string VCenterIdHypervisorsRouteName = "v1.0_VCenters_Id_Hypervisors";
		internal const string VCenterIdRouteName = "v1.0_VCenters_Id";
		internal const string VCenterIdUsedByRouteName = "v1.0_VCenters_Id_UsedBy";
		/// <summary>
		/// Read once per controller instance. Every repository connection opened here and every
		/// VirtualManager started here uses this value.
		/// </summary>
		private readonly string _connectionString = DatabaseConfiguration.ConnectionString;

		/// <summary>
		/// Lists every hypervisor in the caller's infrastructure, loaded through the overload that
		/// skips virtual images.
		/// </summary>
		[HttpGet]
		[Route("hypervisors")]
		public async Task<IHttpActionResult> FindAsync(CancellationToken cancellationToken)
		{
			try
			{
				// Not concerned that this might be stale - with the functionality as is today
				CredentialUser credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken)
					.ConfigureAwait(true);

				// A null CredentialUser means the caller could not be matched to a credential
				// user. Every action in this controller answers that case with a bare 400 rather
				// than 401.
				if (credentialUser == null)
				{
					return BadRequest();
				}

				// This is a hard cast, so the actions depend on Windows authentication. Any other
				// identity type throws InvalidCastException, which the catch below logs and
				// rethrows.
				var currentIdentity = (WindowsIdentity)User.Identity;

				VirtualInfrastructure info = await FindInternalAsync(credentialUser, currentIdentity, cancellationToken)
					.ConfigureAwait(true);

				return Ok(Hypervisor.ToResults(info.Hypervisors.ToArray(), this));
			}
			catch (Exception ex)
			{
				// The exception is logged and then rethrown with a bare throw, which keeps the
				// stack trace and leaves Web API to produce the 500 response.
				Trace.Out().Error(ex);
				throw;
			}
		}

		/// <summary>
		/// Looks up a hypervisor by id across the full hypervisor list. The usedby, refresh and
		/// delete routes instead search only SelectUnmanagedHypervisors, so an id found here can
		/// still give 404 there.
		/// </summary>
		[HttpGet]
		[Route("hypervisors/{id}", Name = HypervisorIdRouteName)]
		public async Task<IHttpActionResult> FindAsync(int id, CancellationToken cancellationToken)
		{
			try
			{
				// Not concerned that this might be stale - with the functionality as is today
				CredentialUser credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken)
					.ConfigureAwait(true);

				if (credentialUser == null)
				{
					return BadRequest();
				}

				var currentIdentity = (WindowsIdentity)User.Identity;

				HypervisorFacade hypervisorFacade = await FindHypervisorAsync(id, credentialUser, currentIdentity, cancellationToken)
					.ConfigureAwait(true);

				// The lookup only covers the infrastructure loaded for this caller, so an id
				// hidden from the caller gives the same 404 as one that does not exist.
				if (hypervisorFacade == null)
				{
					return NotFound();
				}

				return Ok(Hypervisor.ToModel(hypervisorFacade, this));
			}
			catch (Exception ex)
			{
				Trace.Out().Error(ex);
				throw;
			}
		}

		[HttpGet]
		[Route("hypervisors/{id}/images/{imageid}", Name = HypervisorIdImageIdRouteName)]
		public async Task<IHttpActionResult> FindAsync(int id, int imageId, CancellationToken cancellationToken)
		{
			try
			{
				// Not concerned that this might be stale - with the functionality as is today
				CredentialUser credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken)
					.ConfigureAwait(true);

				if (credentialUser == null)
				{
					return BadRequest();
				}

				var currentWindowsIdentity = (WindowsIdentity)User.Identity;

				// Uses the image overload of FindInternalAsync, which passes 1 and imageId in the
				// count and start positions of the repository's FindAsync.
				VirtualInfrastructure infrastructure = await FindInternalAsync(id, imageId, credentialUser, currentWindowsIdentity, cancellationToken)
					.ConfigureAwait(true);

				// The hypervisor is picked out of the returned infrastructure by id. If it is
				// absent, the null-conditional on the next check carries the null through to the
				// 404.
				HypervisorFacade hypervisorFacade = infrastructure.Hypervisors.FirstOrDefault(hyp => hyp.Hypervisor.Id == id);

				// One check covers both misses. A null hypervisor makes the ?. expression null,
				// and an unknown image id makes FirstOrDefault return null, so either case gives
				// 404.
				if (hypervisorFacade?.HostedImages.FirstOrDefault(image => image.Id == imageId) == null)
				{
					return NotFound();
				}

				return Ok(VirtualImage.ToModel(hypervisorFacade.HostedImages.FirstOrDefault(), this));
			}
			catch (Exception ex)
			{
				Trace.Out().Error(ex);
				throw;
			}
		}

		[HttpGet]
		[Route("hypervisors/{id}/images", Name = HypervisorIdImagesRouteName)]
		public async Task<IHttpActionResult> FindAsync(
			int id,
			[FromUri] QueryInput query,
			CancellationToken cancellationToken)
		{
			// Model validation runs before the try and before any credential lookup, so invalid
			// query-string values give 400 without touching the repository.
			if (!ModelState.IsValid)
			{
				return BadRequest(ModelState);
			}

			try
			{
				var currentWindowsIdentity = (WindowsIdentity)User.Identity;

				// Not concerned that this might be stale - with the functionality as is today
				CredentialUser credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken)
					.ConfigureAwait(true);

				if (credentialUser == null)
				{
					return BadRequest();
				}

				// With no query-string values the bound QueryInput can be null. A default instance
				// is used instead, so both the repository call and ToResults get a Count and a
				// Start.
				QueryInput actualQuery = query ?? new QueryInput();

				VirtualInfrastructure infrastructure = await FindInternalAsync(id, actualQuery, credentialUser, currentWindowsIdentity, cancellationToken)
					.ConfigureAwait(true);

				HypervisorFacade hypervisorFacade = infrastructure.Hypervisors.FirstOrDefault(hyp => hyp.Hypervisor.Id == id);

				if (hypervisorFacade == null)
				{
					return NotFound();
				}

				// actualQuery is passed again, so ToResults receives the same Count and Start that
				// shaped the repository query.
				return Ok(VirtualImage.ToResults(hypervisorFacade.HostedImages.ToArray(), actualQuery, this));
			}
			catch (Exception ex)
			{
				Trace.Out().Error(ex);
				throw;
			}
		}

		[HttpGet]
		[Route("hypervisors/{id}/usedby", Name = VirtualInventoriesController.HypervisorIdUsedByRouteName)]
		public async Task<IHttpActionResult> FindUsedByAsync(int id, CancellationToken cancellationToken)
		{
			try
			{
				// Not concerned that this might be stale - with the functionality as is today
				CredentialUser credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken)
					.ConfigureAwait(true);

				if (credentialUser == null)
				{
					return BadRequest();
				}

				var currentIdentity = (WindowsIdentity)User.Identity;

				// Only unmanaged hypervisors are searched here, so an id that the GET-by-id route
				// finds can still give 404 on this route.
				HypervisorFacade hypervisorFacade = await FindUnmanagedHypervisorAsync(id, credentialUser, currentIdentity, cancellationToken)
						.ConfigureAwait(true);

				if (hypervisorFacade == null)
				{
					return NotFound();
				}

				// Turns the machine groups that reference this hypervisor's name and server type
				// into UsedBy entries. An empty list still returns 200.
				IReadOnlyList<UsedBy> usedBy = await FindInternalUsedByAsync(hypervisorFacade, cancellationToken)
					.ConfigureAwait(true);

				return Ok(UsedBy.ToResults(usedBy));
			}
			catch (Exception ex)
			{
				Trace.Out().Error(ex);
				throw;
			}
		}

		/// <summary>
		/// Performs the same image-free infrastructure load as the hypervisor list and returns only
		/// its VCenterServers part.
		/// </summary>
		[HttpGet]
		[Route("vcenters")]
		public async Task<IHttpActionResult> FindVCenterAsync(CancellationToken cancellationToken)
		{
			try
			{
				// Not concerned that this might be stale - with the functionality as is today
				CredentialUser credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken)
					.ConfigureAwait(true);

				if (credentialUser == null)
				{
					return BadRequest();
				}

				var currentIdentity = (WindowsIdentity)User.Identity;

				VirtualInfrastructure info = await FindInternalAsync(credentialUser, currentIdentity, cancellationToken)
					.ConfigureAwait(true);

				return Ok(VCenterServer.ToResults(info.VCenterServers.ToArray(), this));
			}
			catch (Exception ex)
			{
				Trace.Out().Error(ex);
				throw;
			}
		}

		[HttpGet]
		[Route("vcenters/{id}", Name = VCenterIdRouteName)]
		public async Task<IHttpActionResult> FindVCenterAsync(int id, CancellationToken cancellationToken)
		{
			try
			{
				// Not concerned that this might be stale - with the functionality as is today
				CredentialUser credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken)
					.ConfigureAwait(true);

				if (credentialUser == null)
				{
					return BadRequest();
				}

				var currentIdentity = (WindowsIdentity)User.Identity;

				VCenterFacade vCenterFacade = await FindVCenterInternalAsync(id, credentialUser, currentIdentity, cancellationToken)
					.ConfigureAwait(true);

				if (vCenterFacade == null)
				{
					return NotFound();
				}

				return Ok(VCenterServer.ToModel(vCenterFacade, this));
			}
			catch (Exception ex)
			{
				Trace.Out().Error(ex);
				throw;
			}
		}

		/// <summary>
		/// The hypervisors returned here come from the VCenter facade's ManagedHypervisors, not
		/// from the top-level hypervisor list.
		/// </summary>
		[HttpGet]
		[Route("vcenters/{id}/hypervisors", Name = VCenterIdHypervisorsRouteName)]
		public async Task<IHttpActionResult> FindVCenterHypervisorsAsync(int id, CancellationToken cancellationToken)
		{
			try
			{
				// Not concerned that this might be stale - with the functionality as is today
				CredentialUser credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken)
					.ConfigureAwait(true);

				if (credentialUser == null)
				{
					return BadRequest();
				}

				var currentIdentity = (WindowsIdentity)User.Identity;

				VCenterFacade vCenterFacade = await FindVCenterInternalAsync(id, credentialUser, currentIdentity, cancellationToken)
					.ConfigureAwait(true);

				if (vCenterFacade == null)
				{
					return NotFound();
				}

				return Ok(Hypervisor.ToResults(vCenterFacade.ManagedHypervisors.ToArray(), this));
			}
			catch (Exception ex)
			{
				Trace.Out().Error(ex);
				throw;
			}
		}

		[HttpGet]
		[Route("vcenters/{id}/usedby", Name = VirtualInventoriesController.VCenterIdUsedByRouteName)]
		public async Task<IHttpActionResult> FindVCenterUsedByAsync(int id, CancellationToken cancellationToken)
		{
			try
			{
				// Not concerned that this might be stale - with the functionality as is today
				CredentialUser credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken)
					.ConfigureAwait(true);

				if (credentialUser == null)
				{
					return BadRequest();
				}

				var currentIdentity = (WindowsIdentity)User.Identity;

				VCenterFacade vCenterFacade= await FindVCenterInternalAsync(id, credentialUser, currentIdentity, cancellationToken)
						.ConfigureAwait(true);

				if (vCenterFacade == null)
				{
					return NotFound();
				}

				IReadOnlyList<UsedBy> usedBy = await FindInternalUsedByAsync(vCenterFacade, cancellationToken)
					.ConfigureAwait(true);

				return Ok(UsedBy.ToResults(usedBy));
			}
			catch (Exception ex)
			{
				Trace.Out().Error(ex);
				throw;
			}
		}

		/// <summary>
		/// Queues the addition of a server. The 202 response carries a link to the operation, not
		/// to the added server.
		/// </summary>
		[HttpPost]
		[Route]
		public async Task<IHttpActionResult> QueueAddVirtualInventory([FromBody] VirtualInfrastructureServer server, CancellationToken cancellationToken)
		{
			// A missing body gets its own message before any model-state errors are considered.
			if (server == null)
			{
				return BadRequest(Resources.NoInputWasProvided);
			}

			if (!ModelState.IsValid)
			{
				return BadRequest(ModelState);
			}

			try
			{
				// Not concerned that this might be stale - with the functionality as is today
				CredentialUser credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken)
					.ConfigureAwait(true);

				if (credentialUser == null)
				{
					return BadRequest();
				}

				// The credential is looked up by the id in the request body. A missing credential
				// gives 400 naming the CredentialId field and its value, and a credential the
				// caller may not use gives 401.
				EnvelopedCmsUserCredential userCredential = await FindCredentialAsync(server.CredentialId, cancellationToken)
					.ConfigureAwait(true);

				if (userCredential == null)
				{
					return BadRequest(
						String.Format(
							CultureInfo.CurrentCulture,
							Resources.IdsNotFound_2,
							nameof(VirtualInfrastructureServer.CredentialId),
							server.CredentialId));
				}

				if (!userCredential.AccessGrantedTo(credentialUser))
				{
					return Unauthorized();
				}

				var currentWindowsIdentity = (WindowsIdentity)User.Identity;

				// Execute the action and keep track of it as if a background service had done so
				VirtualManager manager = await StartAddServerAsync(_connectionString, server.Name,
						server.GetDecodedCertificateThumbprint(), server.Port, userCredential, credentialUser, currentWindowsIdentity, Request.IsLocal(),
						cancellationToken)
					.ConfigureAwait(true);

				// 202 = accepted
				string statusUri = Url.Link("v1.0_Operations_Id", new { id = manager.Id });
				// statusUri is built from the operations route and the manager's Id, and it is
				// sent back with the 202.
				return this.Accepted(statusUri);
			}
			catch (ArgumentException ex)
			{
				// Only this action turns an ArgumentException into 400, with the exception message
				// returned as the response body.
				return BadRequest(ex.Message);
			}
			catch (Exception ex)
			{
				Trace.Out().Error(ex);
				throw;
			}
		}

		[HttpPost]
		[Route("hypervisors/{id}/refresh")]
		public async Task<IHttpActionResult> QueueRefreshHypervisorAsync(int id, CancellationToken cancellationToken)
		{
			try
			{
				// Not concerned that this might be stale - with the functionality as is today
				CredentialUser credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken)
					.ConfigureAwait(true);

				if (credentialUser == null)
				{
					return BadRequest();
				}

				var currentWindowsIdentity = (WindowsIdentity)User.Identity;

				HypervisorFacade hypervisorFacade = await FindUnmanagedHypervisorAsync(id, credentialUser, currentWindowsIdentity, cancellationToken)
					.ConfigureAwait(true);

				if (hypervisorFacade == null)
				{
					return NotFound();
				}

				// A refresh reuses the stored name, thumbprint, port and credential of the
				// existing entry. An entry saved without a credential therefore cannot be
				// refreshed and gives 400.
				if (hypervisorFacade.ServerCredential == null)
				{
					return BadRequest(Resources.CredentialsMustBeSpecifiedOnRefresh);
				}

				// Execute the action and keep track of it as if a background service had done so
				VirtualManager manager =
					await StartAddServerAsync(
							_connectionString, hypervisorFacade.Name, hypervisorFacade.GetCertificateThumbprint(), hypervisorFacade.Port, hypervisorFacade.ServerCredential
								?.EnvelopedCmsUserCredential, credentialUser, currentWindowsIdentity,
							Request.IsLocal(), cancellationToken)
						.ConfigureAwait(true);

				// 202 = accepted
				string statusUri = Url.Link("v1.0_Operations_Id", new { id = manager.Id });
				return this.Accepted(statusUri);
			}
			catch (Exception ex)
			{
				Trace.Out().Error(ex);
				throw;
			}
		}

		[HttpPost]
		[Route("vcenters/{id}/refresh")]
		public async Task<IHttpActionResult> QueueRefreshVCenterAsync(int id, CancellationToken cancellationToken)
		{
			try
			{
				// Not concerned that this might be stale - with the functionality as is today
				CredentialUser credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken)
					.ConfigureAwait(true);

				if (credentialUser == null)
				{
					return BadRequest();
				}

				var currentWindowsIdentity = (WindowsIdentity)User.Identity;

				VCenterFacade vC = await FindVCenterInternalAsync(id, credentialUser, currentWindowsIdentity, cancellationToken)
					.ConfigureAwait(true);

				if (vC == null)
				{
					return NotFound();
				}

				// Same rule as the hypervisor refresh: the VCenter's stored credential drives the
				// new operation, so without one the refresh gives 400.
				if (vC.ServerCredential == null)
				{
					return BadRequest(Resources.CredentialsMustBeSpecifiedOnRefresh);
				}

				// Execute the action and keep track of it as if a background service had done so
				VirtualManager manager =
					await StartAddServerAsync(_connectionString, vC.Name, vC.GetCertificateThumbprint(), vC.Port, vC.ServerCredential?.EnvelopedCmsUserCredential, credentialUser, currentWindowsIdentity,
							Request.IsLocal(), cancellationToken)
						.ConfigureAwait(true);

				// 202 = accepted
				string statusUri = Url.Link("v1.0_Operations_Id", new { id = manager.Id });
				return this.Accepted(statusUri);
			}
			catch (Exception ex)
			{
				Trace.Out().Error(ex);
				throw;
			}
		}

		[HttpDelete]
		[Route("vcenters/{id}")]
		public Task<IHttpActionResult> RemoveAsync(int id, CancellationToken cancellationToken)
		{
			// Delegates with forceDelete set to false, so any machine group that references the
			// VCenter blocks the removal with 409.
			return RemoveAsync(id, false, cancellationToken);
		}

		[HttpDelete]
		[Route("vcenters/{id}")]
		public async Task<IHttpActionResult> RemoveAsync(int id, [FromUri] bool forceDelete, CancellationToken cancellationToken)
		{
			try
			{
				// Not concerned that this might be stale - with the functionality as is today
				CredentialUser credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken)
					.ConfigureAwait(true);

				if (credentialUser == null)
				{
					return BadRequest();
				}

				var currentWindowsIdentity = (WindowsIdentity)User.Identity;

				VirtualInfrastructure vI = await FindInternalAsync(credentialUser, currentWindowsIdentity, cancellationToken)
					.ConfigureAwait(true);

				// Filtering the loaded VCenterServers by VCenter.Id yields the same facade that
				// FindVCenterInternalAsync would return.
				VCenterFacade facade = vI.VCenterServers.FirstOrDefault(vCenter => vCenter.VCenter.Id == id);

				if (facade == null)
				{
					return NotFound();
				}

				IReadOnlyList<ManagedGroupSummary> relatedGroups = await FindRelatedMachineGroupsAsync(facade, cancellationToken)
					.ConfigureAwait(true);
				// Example: with two machine groups referencing the VCenter's name and forceDelete
				// false, this gives 409. With forceDelete true the removal proceeds, and the
				// groups' filters for that name are deleted in the same transaction.
				if (relatedGroups.Count > 0 && !forceDelete)
				{
					return Conflict();
				}

				// Execute the action 
				await RemoveInternalAsync(facade, currentWindowsIdentity, cancellationToken)
					.ConfigureAwait(true);

				return StatusCode(HttpStatusCode.NoContent);
			}
			catch (NoRowsAffectedException)
			{
				// A NoRowsAffectedException from the removal maps to 404, the same answer as a
				// failed lookup.
				return NotFound();
			}
			catch (StatementConflictException)
			{
				// A StatementConflictException from the removal maps to 409, matching the
				// related-group check above.
				return Conflict();
			}
			catch (Exception ex)
			{
				Trace.Out().Error(ex);
				throw;
			}
		}

		[HttpDelete]
		[Route("hypervisors/{id}")]
		public Task<IHttpActionResult> RemoveHypervisorAsync(int id, CancellationToken cancellationToken)
		{
			// Delegates with forceDelete set to false, so any machine group that references the
			// hypervisor blocks the removal with 409.
			return RemoveHypervisorAsync(id, false, cancellationToken);
		}

		[HttpDelete]
		[Route("hypervisors/{id}")]
		public async Task<IHttpActionResult> RemoveHypervisorAsync(int id, [FromUri] bool forceDelete, CancellationToken cancellationToken)
		{
			try
			{
				// Not concerned that this might be stale - with the functionality as is today
				CredentialUser credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken)
					.ConfigureAwait(true);

				if (credentialUser == null)
				{
					return BadRequest();
				}

				var currentWindowsIdentity = (WindowsIdentity)User.Identity;

				// Only unmanaged hypervisors can be removed through this route. Any other id gives
				// 404 before the related-group check runs.
				HypervisorFacade facade = await FindUnmanagedHypervisorAsync(id, credentialUser, currentWindowsIdentity, cancellationToken)
					.ConfigureAwait(true);

				if (facade == null)
				{
					return NotFound();
				}

				IReadOnlyList<ManagedGroupSummary> relatedGroups = await FindRelatedMachineGroupsAsync(facade, cancellationToken)
					.ConfigureAwait(true);
				if (relatedGroups.Count > 0 && !forceDelete)
				{
					return Conflict();
				}

				// Execute the action 
				await RemoveInternalAsync(facade, currentWindowsIdentity, cancellationToken)
					.ConfigureAwait(true);

				return StatusCode(HttpStatusCode.NoContent);
			}
			catch (NoRowsAffectedException)
			{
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

		/// <summary>
		/// Only the certificate thumbprint from the input is applied. The stored hypervisor is
		/// otherwise written back as it was loaded.
		/// </summary>
		[HttpPatch]
		[Route("hypervisors/{id}")]
		public async Task<IHttpActionResult> UpdateHypervisorAsync(
			int id,
			VirtualServerUpdateInput input,
			CancellationToken cancellationToken)
		{
			if (input == null)
			{
				return BadRequest(Resources.NoInputWasProvided);
			}

			if (!ModelState.IsValid)
			{
				return BadRequest(ModelState);
			}

			try
			{
				CredentialUser credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken)
					.ConfigureAwait(true);

				if (credentialUser == null)
				{
					return BadRequest();
				}

				var currentWindowsIdentity = (WindowsIdentity)User.Identity;
				// FindHypervisorAsync searches all hypervisors, so unlike delete and refresh, this
				// update works for any hypervisor the caller can see.
				HypervisorFacade hypervisorFacade = await FindHypervisorAsync(id, credentialUser, currentWindowsIdentity, cancellationToken)
						.ConfigureAwait(true);

				if (hypervisorFacade == null)
				{
					return NotFound();
				}

				// Enable update to happen
				hypervisorFacade.Hypervisor.SetCertificateThumbprint(input.GetBinaryCertificateThumbprint());

				await UpdateHypervisorAsync(hypervisorFacade.Hypervisor, cancellationToken)
					.ConfigureAwait(true);

				// Answers 200 with no body rather than returning the updated model.
				return StatusCode(HttpStatusCode.OK);
			}
			catch (Exception ex)
			{
				Trace.Out().Error(ex);
				throw;
			}
		}

		[HttpPatch]
		[Route("vcenters/{id}")]
		public async Task<IHttpActionResult> UpdateVCenterAsync(
			int id,
			VirtualServerUpdateInput input,
			CancellationToken cancellationToken)
		{
			if (input == null)
			{
				return BadRequest(Resources.NoInputWasProvided);
			}

			if (!ModelState.IsValid)
			{
				return BadRequest(ModelState);
			}

			try
			{
				CredentialUser credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken)
					.ConfigureAwait(true);

				if (credentialUser == null)
				{
					return BadRequest();
				}

				var currentWindowsIdentity = (WindowsIdentity)User.Identity;
				VCenterFacade vCenterFacade = await FindVCenterInternalAsync(id, credentialUser, currentWindowsIdentity, cancellationToken)
						.ConfigureAwait(true);

				if (vCenterFacade == null)
				{
					return NotFound();
				}

				// Enable update to happen
				vCenterFacade.SetCertificateThumbprint(input.GetBinaryCertificateThumbprint());

				await UpdateVCenterAsync(vCenterFacade.VCenter, cancellationToken)
					.ConfigureAwait(true);

				return StatusCode(HttpStatusCode.OK);
			}
			catch (Exception ex)
			{
				Trace.Out().Error(ex);
				throw;
			}
		}

		/// <summary>
		/// A new credential facade is created for each lookup. A null result is turned into 400 by
		/// QueueAddVirtualInventory.
		/// </summary>
		private static Task<EnvelopedCmsUserCredential> FindCredentialAsync(Guid id, CancellationToken cancellationToken)
		{
			ICredentialFacade credentialFacade = CredentialFacade.Create();

			return credentialFacade.FindAsync(id, cancellationToken);
		}

		/// <summary>
		/// Loads the caller's whole infrastructure and scans it in memory, so each lookup costs a
		/// full load however small the result.
		/// </summary>
		private async Task<HypervisorFacade> FindHypervisorAsync(int id, CredentialUser credentialUser, WindowsIdentity windowsIdentity, CancellationToken cancellationToken)
		{
			// Not concerned that this might be stale - with the functionality as is today
			VirtualInfrastructure inventory = await FindInternalAsync(credentialUser, windowsIdentity, cancellationToken)
				.ConfigureAwait(false);

			return inventory.Hypervisors.FirstOrDefault(facade => facade.Hypervisor.Id == id);
		}

		/// <summary>
		/// Each call opens its own connection. The awaited result is complete before the using
		/// block disposes that connection.
		/// </summary>
		private async Task<VirtualInfrastructure> FindInternalAsync(
			CredentialUser credentialUser,
			WindowsIdentity windowsIdentity,
			CancellationToken cancellationToken)
		{
			using (IRepositoryConnection conn = RepositoryFactory.Current.CreateConnection(_connectionString))
			{
				await conn.OpenAsync(cancellationToken)
					.ConfigureAwait(false);

				var repo = RepositoryFactory.Current.CreateInstance<IVirtualInfrastructureRepository>(conn);
				// windowsIdentity.User is the caller's SecurityIdentifier. It is passed with
				// credentialUser to scope the repository query to this caller.
				return await repo.FindWithoutVirtualImagesAsync(credentialUser, windowsIdentity.User, cancellationToken)
					.ConfigureAwait(false);
			}
		}

		private async Task<VirtualInfrastructure> FindInternalAsync(
			int id,
			int imageId,
			CredentialUser credentialUser,
			WindowsIdentity owner,
			CancellationToken cancellationToken)
		{
			using (IRepositoryConnection conn = RepositoryFactory.Current.CreateConnection(_connectionString))
			{
				await conn.OpenAsync(cancellationToken)
					.ConfigureAwait(false);

				var repo = RepositoryFactory.Current.CreateInstance<IVirtualInfrastructureRepository>(conn);
				// Argument order matches the paging overload below: hypervisor id, then count,
				// then start. This call asks for a count of 1 with imageId in the start position.
				return await repo
					.FindAsync(id, 1, imageId, credentialUser, owner.User, cancellationToken)
					.ConfigureAwait(false);
			}
		}

		private async Task<VirtualInfrastructure> FindInternalAsync(int id, QueryInput query, CredentialUser credentialUser, WindowsIdentity owner,
			CancellationToken cancellationToken)
		{
			using (IRepositoryConnection conn = RepositoryFactory.Current.CreateConnection(_connectionString))
			{
				await conn.OpenAsync(cancellationToken)
					.ConfigureAwait(false);

				var repo = RepositoryFactory.Current.CreateInstance<IVirtualInfrastructureRepository>(conn);
				// Example: a query with Start 20 and Count 10 forwards the hypervisor id, then 10,
				// then 20.
				return await repo
					.FindAsync(id, query.Count, query.Start, credentialUser, owner.User, cancellationToken)
					.ConfigureAwait(false);
			}
		}

		/// <summary>
		/// Every related group becomes a UsedBy of kind MachineGroup named after the group. ToArray
		/// materialises the lazy Select before the list is returned.
		/// </summary>
		private async Task<IReadOnlyList<UsedBy>> FindInternalUsedByAsync(IVirtualServerDefinition serverDefinition, CancellationToken cancellationToken)
		{
			IReadOnlyList<ManagedGroupSummary> usedByMachineGroups = await FindRelatedMachineGroupsAsync(serverDefinition, cancellationToken)
				.ConfigureAwait(false);

			return usedByMachineGroups.Select(usedBy => new UsedBy(usedBy.Name, SummaryType.MachineGroup)).ToArray();
		}

		/// <summary>
		/// Related machine groups are matched by the server's Name and ServerType, not by its id.
		/// Any group referencing a server with that name and type counts as related.
		/// </summary>
		private async Task<IReadOnlyList<ManagedGroupSummary>> FindRelatedMachineGroupsAsync(IVirtualServerDefinition server, CancellationToken cancellationToken)
		{
			using (IRepositoryConnection connection = RepositoryFactory.Current.CreateConnection(_connectionString))
			{
				await connection.OpenAsync(cancellationToken)
					.ConfigureAwait(false);

				var repo = RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>(connection);
				return await repo.FindByVirtualServerReferenceAsync(server.Name, server.ServerType, cancellationToken)
					.ConfigureAwait(false);
			}
		}

		/// <summary>
		/// SelectUnmanagedHypervisors narrows the full list. Ids of hypervisors it leaves out are
		/// reported as not found by every caller of this method.
		/// </summary>
		private async Task<HypervisorFacade> FindUnmanagedHypervisorAsync(int id, CredentialUser credentialUser, WindowsIdentity windowsIdentity, CancellationToken cancellationToken)
		{
			// Not concerned that this might be stale - with the functionality as is today
			VirtualInfrastructure inventory = await FindInternalAsync(credentialUser, windowsIdentity, cancellationToken)
				.ConfigureAwait(false);

			IEnumerable<HypervisorFacade> unmanagedHyps = inventory.SelectUnmanagedHypervisors();

			return unmanagedHyps.FirstOrDefault(facade => facade.Hypervisor.Id == id);
		}

		/// <summary>
		/// Uses the image-free infrastructure load and matches on VCenter.Id. A null return becomes
		/// 404 in the calling action.
		/// </summary>
		private async Task<VCenterFacade> FindVCenterInternalAsync(int id, CredentialUser credentialUser, WindowsIdentity windowsIdentity, CancellationToken cancellationToken)
		{
			// Not concerned that this might be stale - with the functionality as is today
			VirtualInfrastructure inventory = await FindInternalAsync(credentialUser, windowsIdentity, cancellationToken)
				.ConfigureAwait(false);

			return inventory.VCenterServers.FirstOrDefault(facade => facade.VCenter.Id == id);
		}

		/// <summary>
		/// The VCenter row and the machine-group filters referencing its name are removed on one
		/// connection opened inside one transaction. CommitAsync is reached only when both calls
		/// finish, so an exception leaves the transaction uncommitted when it is disposed.
		/// </summary>
		private async Task RemoveInternalAsync(VCenterFacade facade, WindowsIdentity currentWindowsIdentity, CancellationToken cancellationToken)
		{
			using (var tx = TransactionFactory.CreateCommittableTransaction())
			{
				using (IRepositoryConnection conn = RepositoryFactory.Current.CreateConnection(_connectionString))
				{
					await conn.OpenAsync(tx, cancellationToken)
						.ConfigureAwait(false);

					await RepositoryFactory.Current.CreateInstance<IVCenterServerRepository>(conn)
						.RemoveAsync(facade.VCenter, currentWindowsIdentity.User, cancellationToken)
						.ConfigureAwait(false);

					//Remove the old virtual server filter from the machine group that may be using the VCenter that is going to be removed
					await RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>(conn).DeleteVirtualServerFilterAsync(
							facade.VCenter.Name, cancellationToken)
						.ConfigureAwait(false);

					await tx.CommitAsync()
						.ConfigureAwait(false);
				}
			}
		}

		/// <summary>
		/// Performs the same two steps as the VCenter overload, using the hypervisor repository and
		/// the hypervisor's name for the filter delete.
		/// </summary>
		private async Task RemoveInternalAsync(HypervisorFacade facade, WindowsIdentity currentWindowsIdentity, CancellationToken cancellationToken)
		{
			using (var tx = TransactionFactory.CreateCommittableTransaction())
			{
				using (IRepositoryConnection conn = RepositoryFactory.Current.CreateConnection(_connectionString))
				{
					await conn.OpenAsync(tx, cancellationToken)
						.ConfigureAwait(false);

					await RepositoryFactory.Current.CreateInstance<IHypervisorRepository>(conn)
						.RemoveAsync(facade.Hypervisor, currentWindowsIdentity.User, cancellationToken)
						.ConfigureAwait(false);

					//Remove the old virtual server filter from the machine group that may be using the hypervisor that is going to be removed
					await RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>(conn).DeleteVirtualServerFilterAsync(
							facade.Hypervisor.Name, cancellationToken)
						.ConfigureAwait(false);

					await tx.CommitAsync()
						.ConfigureAwait(false);
				}
			}
		}

		/// <summary>
		/// Static, so it works only from its arguments. The connection string and the caller's
		/// identity are passed in rather than read from the controller.
		/// </summary>
		private static async Task<VirtualManager> StartAddServerAsync(string connectionString, string name, byte[] certificateThumbprint,
			int port, EnvelopedCmsUserCredential userCredential, CredentialUser credentialUser, WindowsIdentity currentWindowsIdentity, bool isLocal,
			CancellationToken cancellationToken)
		{
			var manager = new VirtualManager(currentWindowsIdentity);

			var monitor = ApiServiceComponent.GetService<OperationsMonitor>();

			// The manager is registered with the monitor under its Id before Start runs, so the
			// monitor knows the operation before any of its work begins.
			await monitor.QueuedAsync(manager.Id, manager, cancellationToken)
				.ConfigureAwait(false);

			// start a thread to carry out the operation
			manager.Start(connectionString, name, certificateThumbprint, port, userCredential, credentialUser, isLocal);

			// Start is called without await. The returned manager's Id is what the calling action
			// puts into the status link.
			return manager;
		}

		/// <summary>
		/// Writes the whole hypervisor entity through AddOrUpdateAsync, attributed to the caller's
		/// SecurityIdentifier, and commits only after that call finishes.
		/// </summary>
		private async Task UpdateHypervisorAsync(MELRERO.Data.Protect.Virtual.Hypervisor hypervisor, CancellationToken cancellationToken)
		{
			using (var tx = TransactionFactory.CreateCommittableTransaction())
			{
				using (IRepositoryConnection connection = RepositoryFactory.Current.CreateConnection(_connectionString))
				{
					await connection.OpenAsync(tx, cancellationToken)
						.ConfigureAwait(false);

					await RepositoryFactory.Current.CreateInstance<IHypervisorRepository>(connection)
						.AddOrUpdateAsync(hypervisor, ((WindowsIdentity)User.Identity).User, cancellationToken)
						.ConfigureAwait(false);

					await tx.CommitAsync()
						.ConfigureAwait(false);
				}
			}
		}

		/// <summary>
		/// Performs the same transactional write as UpdateHypervisorAsync, using the VCenter
		/// repository and the VCenter entity taken from the facade.
		/// </summary>
		private async Task UpdateVCenterAsync(MELRERO.Data.Protect.Virtual.VCenterServer vCenter, CancellationToken cancellationToken)
		{
			using (var tx = TransactionFactory.CreateCommittableTransaction())
			{
				using (IRepositoryConnection connection = RepositoryFactory.Current.CreateConnection(_connectionString))
				{
					await connection.OpenAsync(tx, cancellationToken)
						.ConfigureAwait(false);

					await RepositoryFactory.Current.CreateInstance<IVCenterServerRepository>(connection)
						.AddOrUpdateAsync(vCenter, ((WindowsIdentity)User.Identity).User, cancellationToken)
						.ConfigureAwait(false);

					await tx.CommitAsync()
						.ConfigureAwait(false);
				}
			}
		}
	}
}
