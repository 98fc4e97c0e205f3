namespace MELRERO.Services.Api.Protect
{
    using CloudActivationKey = MELRERO.Agent.Common.ActivationKey;
    using SecCred = MELRERO.Core.Security.Credential;

    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Runtime.Serialization;
    using System.Security.Cryptography;
    using System.Security.Principal;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Web.Http;
    using MELRERO.Data.Services.Credentials;

    using MELRERO.BusinessObjects.Security;

    using STEnvironment = MELRERO.BusinessObjects.Configuration.STEnvironment;

    /// <summary>
    /// Every action here requires the caller to be in the local Windows Administrators role, which
    /// is also why the actions can cast the caller's identity to WindowsIdentity.
    /// </summary>
    [RoutePrefix("v1.0/cloudsync")]
    [WindowsBuiltInRoleAuthorize(WindowsBuiltInRole.Administrator)]
    public sealed class CloudSyncController : ApiController
    {
        /// <summary>
        /// These route names are used by Created and by the model link builders, so renaming a
        /// route name or its template changes the Location and Href values clients get back.
        /// </summary>
        internal const string ActivationKeyIdRouteName = "v1.0_CloudSyncActivationKeys_Id";
        internal const string CloudSyncConsoleIdPoliciesRouteName = "v1.0_CloudSyncConsole_Id_Policies";
        internal const string CloudSyncConsoleIdPolicyIdRouteName = "v1.0_CloudSyncConsole_ConsoleId_Policies_Id";
        internal const string CloudSyncConsoleIdRouteName = "v1.0_CloudSyncConsole_Id";

        /// <summary>
        /// Create an activation key
        /// </summary>
        /// <param name="keyInfo">The information used to configure the activation key</param>
        /// <param name="cancellationToken">A trigger which can be activated to wrap the operation</param>
        /// <returns>If successful a 201 with the Location header refering to the resource, otherwise an error code with an explaination of the error</returns>
        /// <response code="201">Successfully created a resource and the location can be found in the Location header
        /// <br/><br/>
        ///     <h4>Example Response</h4>
        ///     <h5>Headers</h5>
        ///     <dl class="dl-horizontal">
        ///         <dt> Status Code       </dt><dd> 201                                                                               </dd>
        ///         <dt> Content-Length    </dt><dd> 0                                                                                 </dd>
        ///         <dt> Content-Type      </dt><dd> application/json                                                                  </dd>
        ///         <dt> Date              </dt><dd> Wed, 19 Apr 2017 12:34:56 GMT                                                     </dd>
        ///         <dt> Location          </dt><dd> https://localhost:8282/v1.0/cloudsync/activationkeys/446c7f40-f6bb-4d75-b7bd-63573e595b40 </dd>
        ///     </dl>
        /// </response>
        /// <response code="400">Thrown if there are invalid attributes, or errors in communicating with the cloud service.
        /// <br/><br/>
        ///     <h4>Example Response</h4>
        ///     <h5>Headers</h5>
        ///     <dl class="dl-horizontal">
        ///         <dt> Status Code       </dt><dd> 400                              </dd>
        ///         <dt> Content-Length    </dt><dd> 243                              </dd>
        ///         <dt> Content-Type      </dt><dd> application/json; charset=utf-8  </dd>
        ///         <dt> Date              </dt><dd> Mon, 13 Feb 2017 21:41:51 GMT    </dd>
        ///     </dl>
        ///     <h5>Body</h5>
        ///      An error message indicating the problem
        /// </response>
        /// <response code="401">If the credentials are incorrect or the authentication process breaks down
        /// <br/><br/>
        ///     <h4>Example Response</h4>
        ///     <h5>Headers</h5>
        ///     <dl class="dl-horizontal">
        ///         <dt> Status Code       </dt><dd> 401                    </dd>
        ///         <dt> Content-Length    </dt><dd> 61                     </dd>
        ///         <dt> Content-Type      </dt><dd> application/json      </dd>
        ///         <dt> Date              </dt><dd> Wed, 08 Feb 2017 14:13:40 GMT    </dd>
        ///     </dl>
        ///     <h5>Body</h5>
        ///     {
        ///       "Message": "Authorization has been denied for this request."
        ///     }
        /// </response>
        /// <response code="500">If there has se an issue at the service layer that prevents the request from being fufilled</response>
        [HttpPost]
        [Route("activationkeys")]
        public async Task<IHttpActionResult> CreateActivationKeyAsync(Models.CloudSync.AgentActivationKey keyInfo, CancellationToken cancellationToken)
        {
            // Web API binds a null model when the body is missing or cannot be read, so this check
            // must come before ModelState and before anything reads keyInfo.
            if (keyInfo == null)
            {
                return this.BadRequest(Properties.Resources.NoInputWasProvided);
            }

            // Attribute validation on the model is checked before any credential or cloud work, so
            // an invalid request costs no round trip.
            if (!this.ModelState.IsValid)
            {
                return this.BadRequest(this.ModelState);
            }

            try
            {
                // ConfigureAwait(true) keeps the request context, so this.User and the result
                // helpers can still be used after each await.
                var credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);
                // The cast throws if the principal is not a Windows identity. That error reaches
                // the general catch, is logged and rethrown as a 500.
                var windowsIdentity = (WindowsIdentity)this.User.Identity;
                var client = await CreateClientAsync(credentialUser, windowsIdentity, cancellationToken).ConfigureAwait(true);
                // A null client means the caller has no stored cloud credential of the
                // agent-information kind, so nothing can be sent to the cloud.
                if (client == null)
                {
                    return this.BadRequest(Properties.Resources.CloudCredDoesNotExist);
                }

                // The cloud returns the new key's id. Created then turns it into the Location
                // header through the named route.
                var keyId = await client.CreateActivationKeyAsync(
                    keyInfo.InitialActivationCount,
                    keyInfo.PolicyId,
                    keyInfo.ConsoleId,
                    keyInfo.NotOnOrAfter - DateTime.UtcNow,
                    keyInfo.AdditionalProperties ?? new Dictionary<string, string>(),
                    cancellationToken).ConfigureAwait(true);

                // The key id is the value passed to the route, so the Location ends with
                // activationkeys/{keyId}.
                return this.Created(ActivationKeyIdRouteName, keyId);
            }
            catch (Cloud.Client.CloudClientNotFoundException ex)
            {
                Trace.Out().Error(ex);
                return this.BadRequest(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        Properties.Resources.NotFound_4,
                        new object[] { "ConsoleId", "PolicyId", keyInfo.ConsoleId, keyInfo.PolicyId }));
            }
            catch (Exception ex) when (ex is Cloud.Client.CloudClientException || ex is TimeoutException || ex is CryptographicException)
            {
                Trace.Out().Error(ex);
                return this.BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                // A bare throw keeps the original stack. The error then surfaces as a 500 after
                // logging.
                throw;
            }
        }

        /// <summary>
        /// Find an activation key
        /// </summary>
        /// <param name="id">The id of the activation key</param>
        /// <param name="cancellationToken">A trigger which can be activated to wrap the operation</param>
        /// <returns>If successful a 200 with the content being the requested resource, otherwise an error code with an explaination of the error</returns>
        /// <response status="200">
        /// A successful response containing the entity
        /// <br/><br/>
        ///     <h4>Example Response</h4>
        ///     <h5>Headers</h5>
        ///     <dl class="dl-horizontal">
        ///         <dt>Status Code       </dt><dd>200                                                            </dd>
        ///         <dt>Content-Length    </dt><dd>617                                                            </dd>
        ///         <dt>Content-Type      </dt><dd>application/json; charset=utf-8                                </dd>
        ///         <dt>Date              </dt><dd>Tue, 07 Mar 2017 13:57:34 GMT                                  </dd>
        ///         <dt>Location          </dt><dd>https://localhost:8282/v1.0/cloudsync/activationkeys/123456789 </dd>
        ///     </dl>
        ///     <h5>Body</h5>
        ///     <table>
        ///       <thead>
        ///         <tr><th style="padding-right: 10px;"> Property (*Required)       </th><th>                                  Description                 </th></tr>
        ///       </thead>
        ///       <tbody>
        ///         <tr><td><b>*Id</b>           </td><td>Specifies the id of the return activation key (read only the value is populated from the uri)</td></tr>
        ///         <tr><td><b>*InitialActivationCount</b>     </td><td>Specifies the number of times that the console activation key can be used</td></tr>
        ///         <tr><td><b>*NotOnOrAfter</b> </td><td>Specifies the date/time value which controls the expiration date of the key       </td></tr>
        ///         <tr><td><b>*PolicyId</b>     </td><td>Specifies the policy identifier                                                 </td></tr>
        ///         <tr><td><b>*ConsoleId</b>    </td><td>Specifies the console identifier                                                </td></tr>
        ///         <tr><td><b>AdditionalProperties</b>    </td><td>Specifies any additional parameters used, such as JobSchedule                 </td></tr>
        ///       </tbody>
        ///     </table>
        ///     <h5>Example Body</h5>
        ///   {
        ///     "ConsoleId": "0bf1654b-d325-4ed5-9971-3d0b7e109d71",
        ///     "Id": "999f4ce1da35fc025bd63b0000000000",
        ///     "NotOnOrAfter": "2017-03-07T14:11:24Z",
        ///     "PolicyId": "v1.b3a9d165254c5bd7bee7ab75542d88c6",
        ///     "InitialActivationCount": 999,
        ///     "AdditionalProperties": {
        ///       "JobSchedule": "(& (Mon Tue Wed Thu Fri) (@ 21:00))"
        ///     }
        ///   }
        /// </response>
        /// <response code="400">Thrown if there are invalid attributes, or errors in communicating with the cloud service.
        /// <br/><br/>
        ///     <h4>Example Response</h4>
        ///     <h5>Headers</h5>
        ///     <dl class="dl-horizontal">
        ///         <dt>Status Code       </dt><dd>400                              </dd>
        ///         <dt>Content-Length    </dt><dd>243                              </dd>
        ///         <dt>Content-Type      </dt><dd>application/json; charset=utf-8  </dd>
        ///         <dt>Date              </dt><dd>Mon, 13 Feb 2017 21:41:51 GMT    </dd>
        ///     </dl>
        ///     <h5>Body</h5>
        ///      An error message indicating the problem
        /// </response>
        /// <response code="401">If the credentials are incorrect or the authentication process breaks down
        /// <br/><br/>
        ///     <h4>Example Response</h4>
        ///     <h5>Headers</h5>
        ///     <dl class="dl-horizontal">
        ///         <dt>Status Code       </dt><dd>401                    </dd>
        ///         <dt>Content-Length    </dt><dd>61                     </dd>
        ///         <dt>Content-Type      </dt><dd>application/json      </dd>
        ///         <dt>Date              </dt><dd>Wed, 08 Feb 2017 14:13:40 GMT    </dd>
        ///     </dl>
        ///     <h5>Body</h5>
        ///     {
        ///       "Message": "Authorization has been denied for this request."
        ///     }
        /// </response>
        /// <response code="404">The resource was not found either because it is a non-existant id or the service has been unable to find the information</response>
        /// <response code="500">If there has se an issue at the service layer that prevents the request from being fufilled</response>
        [HttpGet]
        [Route("activationkeys/{id}", Name = ActivationKeyIdRouteName)]
        public async Task<IHttpActionResult> FindActivationKeyAsync(string id, CancellationToken cancellationToken)
        {
            try
            {
                var credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);
                var windowsIdentity = (WindowsIdentity)this.User.Identity;
                var client = await CreateClientAsync(credentialUser, windowsIdentity, cancellationToken).ConfigureAwait(true);
                // Unlike the other actions, a missing cloud credential here returns 404 rather
                // than 400.
                if (client == null)
                {
                    return this.NotFound();
                }

                var activationKeyInfo = await client.FindActivationKeyInfoAsync(id, cancellationToken).ConfigureAwait(true);
                // A null from the cloud means no key has this id.
                if (activationKeyInfo == null)
                {
                    return this.NotFound();
                }

                // The returned info carries no id of its own, so the key is rebuilt with the id
                // from the route.
                var activationKey = new CloudActivationKey(id, activationKeyInfo);

                return this.Ok(Models.CloudSync.AgentActivationKey.ToModel(activationKey, this));
            }
            catch (Exception ex) when (ex is Cloud.Client.CloudClientException || ex is TimeoutException || ex is CryptographicException)
            {
                Trace.Out().Error(ex);
                return this.BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Get a collection of activation keys
        /// </summary>
        /// <param name="cancellationToken">A trigger which can be activated to wrap the operation</param>
        /// <returns>If successful a 200 with the content being the requested resource, otherwise an error code with an explaination of the error</returns>
        /// <response status="200">
        /// A successful response containing the entity
        /// <br/><br/>
        ///     <h4>Example Response</h4>
        ///     <h5>Headers</h5>
        ///     <dl class="dl-horizontal">
        ///         <dt>Status Code       </dt><dd>200                       </dd>
        ///         <dt>Content-Length    </dt><dd>952                       </dd>
        ///         <dt>Content-Type      </dt><dd>application/json; charset=utf-8  </dd>
        ///         <dt>Date              </dt><dd>Thu, 06 Apr 2017 11:08:53 GMT    </dd>
        ///     </dl>
        ///     <h5>Body</h5>
        ///     <table>
        ///       <thead>
        ///         <tr><th style="padding-right: 10px;"> Property (*Required)       </th><th>                                  Description                 </th></tr>
        ///       </thead>
        ///       <tbody>
        ///         <tr><td><b>Results</b>     </td><td>Contains the collection of results                                </td></tr>
        ///         <tr><td><b>Skipped</b>     </td><td>Will only be present if some entities were skipped when enumerating the results            </td></tr>
        ///         <tr><td><b>Total</b>       </td><td>Will only be present if the requesting user has sufficient privileges          </td></tr>
        ///       </tbody>
        ///     </table>
        ///     <h5>Example Body</h5>
        ///     {
        ///       "Results": [
        ///         {
        ///           "Id": "6428d9e690d581847e20d44e0000000b",
        ///           "PolicyId": "v1.b3a9d165254c5bd7bee7ab75542d88c6",
        ///           "AdditionalProperties": { "JobDate": "1234567890" },
        ///           "ConsoleId": "69585828-b85a-4778-bb22-b7e0f7113510",
        ///           "InitialActivationCount": 99,
        ///           "CreationDate": "2017-04-06T11:06:00.6461893Z",
        ///           "NotOnOrAfter": "2017-04-06T11:06:30Z",
        ///           "Links": [
        ///             {
        ///               "Href": "https://localhost:8282/v1.0/cloudsync/activationkeys/648711.0000.0000.0000",
        ///               "Rel": "self"
        ///             }
        ///           ]
        ///         },
        ///         {
        ///           "Id": "648711.0000.0000.0000",
        ///           "PolicyId": "v1.b3a9d165254c5bd7bee7ab75542d88c6",
        ///           "AdditionalProperties": {
        ///             "JobDate": "1234567890",
        ///             "GlacierUsername": "thisaccountisnotvalid",
        ///             "GlacierPassword": "PLACEHOLDER",
        ///             "GlacierRegion": "us-west-2",
        ///             "GlacierRetentionPeriod": "180",
        ///             "GlacierVaultName": "thevaultstheretoo"
        ///           },
        ///           "ConsoleId": "648711.0000.0000.0000",
        ///           "InitialActivationCount": 999,
        ///           "CreationDate": "0001-01-01T00:00:00",
        ///           "NotOnOrAfter": "2017-04-06T11:33:16Z",
        ///           "Links": [
        ///             {
        ///               "Href": "https://localhost:8282/v1.0/cloudsync/activationkeys/648711.0000.0000.0000",
        ///               "Rel": "self"
        ///             }
        ///           ]
        ///         }
        ///       ],
        ///       "Skipped": 0,
        ///       "Total": 5
        ///     }
        ///   </pre>
        /// </response>
        /// <response code="400">Thrown if there are invalid attributes, or errors in communicating with the cloud service.
        /// <br/><br/>
        ///     <h4>Example Response</h4>
        ///     <h5>Headers</h5>
        ///     <dl class="dl-horizontal">
        ///         <dt> Status Code       </dt><dd> 400                              </dd>
        ///         <dt> Content-Length    </dt><dd> 243                              </dd>
        ///         <dt> Content-Type      </dt><dd> application/json; charset=utf-8  </dd>
        ///         <dt> Date              </dt><dd> Mon, 13 Feb 2017 21:41:51 GMT    </dd>
        ///     </dl>
        ///     <h5>Body</h5>
        ///      An error message indicating the problem
        /// </response>
        /// <response code="401">If the credentials are incorrect or the authentication process breaks down
        /// <br/><br/>
        ///     <h4>Example Response</h4>
        ///     <h5>Headers</h5>
        ///     <dl class="dl-horizontal">
        ///         <dt> Status Code       </dt><dd> 401                    </dd>
        ///         <dt> Content-Length    </dt><dd> 61                     </dd>
        ///         <dt> Content-Type      </dt><dd> application/json      </dd>
        ///         <dt> Date              </dt><dd> Wed, 08 Feb 2017 14:13:40 GMT    </dd>
        ///     </dl>
        ///     <h5>Body</h5>
        ///     {
        ///       "Message": "Authorization has been denied for this request."
        ///     }
        /// </response>
        /// <response code="500">If there has se an issue at the service layer that prevents the request from being fufilled</response>
        [HttpGet]
        [Route("activationkeys")]
        public async Task<IHttpActionResult> FindActivationKeysAsync(CancellationToken cancellationToken)
        {
            try
            {
                var credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);
                var windowsIdentity = (WindowsIdentity)this.User.Identity;
                var client = await CreateClientAsync(credentialUser, windowsIdentity, cancellationToken).ConfigureAwait(true);
                if (client == null)
                {
                    return this.BadRequest(Properties.Resources.CloudCredDoesNotExist);
                }

                var activationKeys = await client.FindActivationKeysAsync(cancellationToken).ConfigureAwait(true);

                // ToResults wraps the whole list returned by the cloud. No paging is applied here.
                return this.Ok(Models.CloudSync.AgentActivationKey.ToResults(activationKeys, this));
            }
            catch (Exception ex) when (ex is Cloud.Client.CloudClientException || ex is TimeoutException || ex is CryptographicException)
            {
                Trace.Out().Error(ex);
                return this.BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Find a console
        /// </summary>
        /// <param name="id">The identifier of the console</param>
        /// <param name="cancellationToken">A trigger which can be activated to wrap the operation</param>
        /// <returns>If successful a 200 with the content being the requested resource, otherwise an error code with an explaination of the error</returns>
        /// <response status="200">
        /// A successful response containing the entity
        /// <br/><br/>
        ///     <h4>Example Response</h4>
        ///     <h5>Headers</h5>
        ///     <dl class="dl-horizontal">
        ///         <dt>Status Code       </dt><dd>200                           </dd>
        ///         <dt>Content-Length    </dt><dd>148                           </dd>
        ///         <dt>Content-Type      </dt><dd>application/json; charset=utf-8 </dd>
        ///         <dt>Date              </dt><dd>Thu, 06 Apr 2017 14:41:28 GMT </dd>
        ///         <dt>Location          </dt><dd>https://localhost:8282/v1.0/cloudsync/consoles/69585828-b85a-4778-bb22-b7e0f7113510 </dd>
        ///     </dl>
        ///     <h5>Body</h5>
        ///     <table>
        ///       <thead>
        ///         <tr><th style="padding-right: 10px;"> Property (*Required)       </th><th>                                  Description                 </th></tr>
        ///       </thead>
        ///       <tbody>
        ///         <tr><td><b>ConsoleId</b>        </td><td>ID of the console giving the policies                               </td></tr>
        ///         <tr><td><b>ComputerName</b>     </td><td>Computer Name of the console device.                                </td></tr>
        ///         <tr><td><b>LastUpdatedOn</b>    </td><td>Date the console was last updated.                                  </td></tr>
        ///         <tr><td><b>IPAddress</b>        </td><td>IP address of the console device                                    </td></tr>
        ///         <tr><td><b>Port</b>             </td><td>Console port.                                                       </td></tr>
        ///         <tr><td><b>Links</b>            </td><td>Links to resources                                                  </td></tr>
        ///       </tbody>
        ///     </table>
        ///     <h5>Example Body</h5>
        ///     {
        ///       "ConsoleId": "3098dc9a-a295-4f58-ac65-dc51b9c57b3d",
        ///       "LastUpdatedOn": "2017-02-29T05:00:21Z",
        ///       "IPAddress": "172.31.40.201",
        ///       "Port": 30008,
        ///       "Links": [
        ///         {
        ///           "Href": "https://localhost:8282/v1.0/cloudsync/consoles/3098dc9a-a295-4f58-ac65-dc51b9c57b3d/policies",
        ///           "Rel": "policies"
        ///         },
        ///         {
        ///           "Href": "https://localhost:8282/v1.0/cloudsync/consoles/3098dc9a-a295-4f58-ac65-dc51b9c57b3d",
        ///           "Rel": "self"
        ///         }
        ///       ]
        ///     }
        ///   </pre>
        /// </response>
        /// <response code="400">Thrown if there are invalid attributes, or errors in communicating with the cloud service.
        /// <br/><br/>
        ///     <h4>Example Response</h4>
        ///     <h5>Headers</h5>
        ///     <dl class="dl-horizontal">
        ///         <dt> Status Code       </dt><dd> 400                              </dd>
        ///         <dt> Content-Length    </dt><dd> 243                              </dd>
        ///         <dt> Content-Type      </dt><dd> application/json; charset=utf-8  </dd>
        ///         <dt> Date              </dt><dd> Mon, 13 Feb 2017 21:41:51 GMT    </dd>
        ///     </dl>
        ///     <h5>Body</h5>
        ///      An error message indicating the problem
        /// </response>
        /// <response code="401">If the credentials are incorrect or the authentication process breaks down
        /// <br/><br/>
        ///     <h4>Example Response</h4>
        ///     <h5>Headers</h5>
        ///     <dl class="dl-horizontal">
        ///         <dt> Status Code       </dt><dd> 401                    </dd>
        ///         <dt> Content-Length    </dt><dd> 61                     </dd>
        ///         <dt> Content-Type      </dt><dd> application/json      </dd>
        ///         <dt> Date              </dt><dd> Wed, 08 Feb 2017 14:13:40 GMT    </dd>
        ///     </dl>
        ///     <h5>Body</h5>
        ///     {
        ///       "Message": "Authorization has been denied for this request."
        ///     }
        /// </response>
        /// <response code="404">The resource was not found either because it is a non-existant id or the service has been unable to find the information</response>
        /// <response code="500">If there has se an issue at the service layer that prevents the request from being fufilled</response>
        [HttpGet]
        [Route("consoles/{id}", Name = CloudSyncConsoleIdRouteName)]
        public async Task<IHttpActionResult> FindConsoleAsync(Guid id, CancellationToken cancellationToken)
        {
            // Only the empty Guid needs checking. A value that is not a Guid fails route binding
            // before this action runs.
            if (id == Guid.Empty)
            {
                return this.BadRequest();
            }

            try
            {
                var credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);
                var windowsIdentity = (WindowsIdentity)this.User.Identity;
                var client = await CreateClientAsync(credentialUser, windowsIdentity, cancellationToken).ConfigureAwait(true);
                if (client == null)
                {
                    return this.BadRequest(Properties.Resources.CloudCredDoesNotExist);
                }

                // The cloud gives no lookup by id here, so the full list is fetched and searched
                // locally. The first match wins if ids repeat.
                var consoles = await client.FindAvailableConsolesAsync(cancellationToken).ConfigureAwait(true);
                // Matching uses the Guid nested inside each entry's console id object.
                var consoleInfo = consoles.FirstOrDefault(i => i.ConsoleId.ConsoleId == id);
                if (consoleInfo == null)
                {
                    return this.NotFound();
                }

                return this.Ok(Models.CloudSync.ConsoleInformation.ToModel(consoleInfo, this));
            }
            catch (Exception ex) when (ex is Cloud.Client.CloudClientException || ex is TimeoutException || ex is CryptographicException)
            {
                Trace.Out().Error(ex);
                return this.BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Get a collection of policies which are visible to this console
        /// </summary>
        /// <param name="id">The identifier of the console</param>
        /// <param name="cancellationToken">A trigger which can be activated to wrap the operation</param>
        /// <returns>If successful a 200 with the content being the requested resource, otherwise an error code with an explaination of the error</returns>
        /// <response status="200">
        /// A successful response containing the entity
        /// <br/><br/>
        ///     <h4>Example Response</h4>
        ///     <h5>Headers</h5>
        ///     <dl class="dl-horizontal">
        ///         <dt> Status Code       </dt><dd> 200                           </dd>
        ///         <dt> Content-Length    </dt><dd> 384                           </dd>
        ///         <dt> Content-Type      </dt><dd> application/json; charset=utf-8 </dd>
        ///         <dt> Date              </dt><dd> Fri, 07 Apr 2017 09:10:45 GMT </dd>
        ///     </dl>
        ///     <h5>Body</h5>
        ///     <table>
        ///       <thead>
        ///         <tr><th style="padding-right: 10px;"> Property (*Required)       </th><th>                                  Description                 </th></tr>
        ///       </thead>
        ///       <tbody>
        ///         <tr><td><b>Results</b>     </td><td>Contains the collection of results                                </td></tr>
        ///         <tr><td><b>Skipped</b>     </td><td>Will only be present if some entities were skipped when enumerating the results            </td></tr>
        ///         <tr><td><b>Total</b>       </td><td>Will only be present if the requesting user has sufficient privileges          </td></tr>
        ///       </tbody>
        ///     </table>
        ///     <h5>Example Body</h5>
        ///     {
        ///       "Results": [
        ///         {
        ///           "ProductVersion": "9.3.0.11534",
        ///           "ImportedDate": "2017-02-07T15:47:11.7338055Z",
        ///           "PolicyId": "v1.b3a9d165254c5bd7bee7ab75542d88c6",
        ///           "PolicyName": "Big Huge Policy",
        ///           "Description": "A policy which is really big.",
        ///           "Links": [
        ///             {
        ///               "Href": "https://localhost:8282/v1.0/cloudsync/consoles/69585828-b85a-4778-bb22-b7e0f7113510/policies/v1.b3a9d165254c5bd7bee7ab75542d88c6",
        ///               "Rel": "self"
        ///             }
        ///           ]
        ///         }
        ///       ],
        ///       "Skipped": 0,
        ///       "Total": 1
        ///     }
        ///   </pre>
        /// </response>
        /// <response code="400">Thrown if there are invalid attributes, or errors in communicating with the cloud service.
        /// <br/><br/>
        ///     <h4>Example Response</h4>
        ///     <h5>Headers</h5>
        ///     <dl class="dl-horizontal">
        ///         <dt> Status Code       </dt><dd> 400                              </dd>
        ///         <dt> Content-Length    </dt><dd> 243                              </dd>
        ///         <dt> Content-Type      </dt><dd> application/json; charset=utf-8  </dd>
        ///         <dt> Date              </dt><dd> Mon, 13 Feb 2017 21:41:51 GMT    </dd>
        ///     </dl>
        ///     <h5>Body</h5>
        ///      An error message indicating the problem
        /// </response>
        /// <response code="401">If the credentials are incorrect or the authentication process breaks down
        /// <br/><br/>
        ///     <h4>Example Response</h4>
        ///     <h5>Headers</h5>
        ///     <dl class="dl-horizontal">
        ///         <dt> Status Code       </dt><dd> 401                    </dd>
        ///         <dt> Content-Length    </dt><dd> 61                     </dd>
        ///         <dt> Content-Type      </dt><dd> application/json      </dd>
        ///         <dt> Date              </dt><dd> Wed, 08 Feb 2017 14:13:40 GMT    </dd>
        ///     </dl>
        ///     <h5>Body</h5>
        ///     {
        ///       "Message": "Authorization has been denied for this request."
        ///     }
        /// </response>
        /// <response code="404">The resource was not found either because it is a non-existant id or the service has been unable to find the information</response>
        /// <response code="500">If there has se an issue at the service layer that prevents the request from being fufilled</response>
        [HttpGet]
        [Route("consoles/{id}/policies", Name = CloudSyncConsoleIdPoliciesRouteName)]
        public async Task<IHttpActionResult> FindConsolePoliciesAsync(Guid id, CancellationToken cancellationToken)
        {
            // The empty Guid is rejected before any credential lookup or cloud call.
            if (id == Guid.Empty)
            {
                return this.BadRequest();
            }

            try
            {
                var credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);
                var windowsIdentity = (WindowsIdentity)this.User.Identity;
                var client = await CreateClientAsync(credentialUser, windowsIdentity, cancellationToken).ConfigureAwait(true);
                if (client == null)
                {
                    return this.BadRequest(Properties.Resources.CloudCredDoesNotExist);
                }

                var policies = await client.FindAvailablePoliciesAsync(id, cancellationToken).ConfigureAwait(true);
                // The console id is passed in so each result can build links under this console.
                return this.Ok(Models.CloudSync.PolicyInformation.ToResults(id, policies, this));
            }
            catch (Exception ex) when (ex is Cloud.Client.CloudClientException || ex is TimeoutException || ex is CryptographicException)
            {
                Trace.Out().Error(ex);
                return this.BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Find a policy which is visible to this console
        /// </summary>
        /// <param name="id">The identifier of the console</param>
        /// <param name="policyId">The identifier of the policy</param>
        /// <param name="cancellationToken">A trigger which can be activated to wrap the operation</param>
        /// <returns>If successful a 200 with the content being the requested resource, otherwise an error code with an explaination of the error</returns>
        /// <response status="200">
        /// A successful response containing the entity
        /// <br/><br/>
        ///     <h4>Example Response</h4>
        ///     <h5>Headers</h5>
        ///     <dl class="dl-horizontal">
        ///         <dt> Status Code       </dt><dd> 200                           </dd>
        ///         <dt> Content-Length    </dt><dd> 199                           </dd>
        ///         <dt> Content-Type      </dt><dd> application/json; charset=utf-8 </dd>
        ///         <dt> Date              </dt><dd> Thu, 06 Apr 2017 13:08:05 GMT </dd>
        ///     </dl>
        ///     <h5>Body</h5>
        ///     <table>
        ///       <thead>
        ///         <tr><th style="padding-right: 10px;"> Property (*Required)       </th><th>                                  Description                 </th></tr>
        ///       </thead>
        ///       <tbody>
        ///         <tr><td><b>Available</b>   </td><td>Indicator that the policy is visible to the console                </td></tr>
        ///         <tr><td><b>ConsoleId</b>   </td><td>Identifier of the console                                          </td></tr>
        ///         <tr><td><b>PolicyId</b>    </td><td>Identifier of the policy                                           </td></tr>
        ///         <tr><td><b>PolicyName</b>  </td><td>Name of the policy                                                 </td></tr>
        ///         <tr><td><b>Links</b>       </td><td>Links to resources                                                 </td></tr>
        ///       </tbody>
        ///     </table>
        ///     <h5>Example Body</h5>
        ///     {
        ///       "Available": true,
        ///       "PolicyId": "v1.b3a9d165254c5bd7bee7ab75542d88c6",
        ///       "ConsoleId": "69585828-b85a-4778-bb22-b7e0f7113510",
        ///       "PolicyName": "Big Huge Policy",
        ///       "Links": [
        ///         {
        ///           "Href": "https://localhost:8282/v1.0/cloudsync/consoles/69585828-b85a-4778-bb22-b7e0f7113510/policies/v1.b3a9d165254c5bd7bee7ab75542d88c6",
        ///           "Rel": "self"
        ///         }
        ///       ]
        ///     }
        ///   </pre>
        /// </response>
        /// <response code="400">Thrown if there are invalid attributes, or errors in communicating with the cloud service.
        /// <br/><br/>
        ///     <h4>Example Response</h4>
        ///     <h5>Headers</h5>
        ///     <dl class="dl-horizontal">
        ///         <dt> Status Code       </dt><dd> 400                              </dd>
        ///         <dt> Content-Length    </dt><dd> 243                              </dd>
        ///         <dt> Content-Type      </dt><dd> application/json; charset=utf-8  </dd>
        ///         <dt> Date              </dt><dd> Mon, 13 Feb 2017 21:41:51 GMT    </dd>
        ///     </dl>
        ///     <h5>Body</h5>
        ///      An error message indicating the problem
        /// </response>
        /// <response code="401">If the credentials are incorrect or the authentication process breaks down
        /// <br/><br/>
        ///     <h4>Example Response</h4>
        ///     <h5>Headers</h5>
        ///     <dl class="dl-horizontal">
        ///         <dt> Status Code       </dt><dd> 401                    </dd>
        ///         <dt> Content-Length    </dt><dd> 61                     </dd>
        ///         <dt> Content-Type      </dt><dd> application/json      </dd>
        ///         <dt> Date              </dt><dd> Wed, 08 Feb 2017 14:13:40 GMT    </dd>
        ///     </dl>
        ///     <h5>Body</h5>
        ///     {
        ///       "Message": "Authorization has been denied for this request."
        ///     }
        /// </response>
        /// <response code="404">The resource was not found either because it is a non-existant id or the service has been unable to find the information</response>
        /// <response code="500">If there has se an issue at the service layer that prevents the request from being fufilled</response>
        [HttpGet]
        [Route("consoles/{id}/policies/{policyId}", Name = CloudSyncConsoleIdPolicyIdRouteName)]
        public async Task<IHttpActionResult> FindConsolePolicyAsync(Guid id, Guid policyId, CancellationToken cancellationToken)
        {
            // Both ids must be non-empty. Either one empty gives a 400 with no body.
            if (id == Guid.Empty || policyId == Guid.Empty)
            {
                return this.BadRequest();
            }

            try
            {
                var credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);
                var windowsIdentity = (WindowsIdentity)this.User.Identity;
                var client = await CreateClientAsync(credentialUser, windowsIdentity, cancellationToken).ConfigureAwait(true);
                if (client == null)
                {
                    return this.BadRequest(Properties.Resources.CloudCredDoesNotExist);
                }

                var policies = await client.FindAvailablePoliciesAsync(id, cancellationToken).ConfigureAwait(true);
                // The policy is looked up locally in the console's full list. A console with no
                // policies gives 404.
                var policyInfo = policies.FirstOrDefault(i => i.PolicyId == policyId);
                if (policyInfo == null)
                {
                    return this.NotFound();
                }

                // The route's console id is used for the links, not a value from the cloud.
                return this.Ok(Models.CloudSync.PolicyInformation.ToModel(id, policyInfo, this));
            }
            catch (Exception ex) when (ex is Cloud.Client.CloudClientException || ex is TimeoutException || ex is CryptographicException)
            {
                Trace.Out().Error(ex);
                return this.BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Get a collection of consoles which may generate policies for this console
        /// </summary>
        /// <param name="cancellationToken">A trigger which can be activated to wrap the operation</param>
        /// <returns>If successful a 200 with the content being the requested resource, otherwise an error code with an explaination of the error</returns>
        /// <response status="200">
        /// A successful response containing the entity
        /// <br/><br/>
        ///     <h4>Example Response</h4>
        ///     <h5>Headers</h5>
        ///     <dl class="dl-horizontal">
        ///         <dt> Status Code       </dt><dd> 200                           </dd>
        ///         <dt> Content-Length    </dt><dd> 225                           </dd>
        ///         <dt> Content-Type      </dt><dd> application/json; charset=utf-8 </dd>
        ///         <dt> Date              </dt><dd> Fri, 07 Apr 2017 09:10:45 GMT </dd>
        ///     </dl>
        ///     <h5>Body</h5>
        ///     <table>
        ///       <thead>
        ///         <tr><th style="padding-right: 10px;"> Property (*Required)       </th><th>                                  Description                 </th></tr>
        ///       </thead>
        ///       <tbody>
        ///         <tr><td><b>Results</b>     </td><td>Contains the collection of results                                </td></tr>
        ///         <tr><td><b>Skipped</b>     </td><td>Will only be present if some entities were skipped when enumerating the results            </td></tr>
        ///         <tr><td><b>Total</b>       </td><td>Will only be present if the requesting user has sufficient privileges          </td></tr>
        ///       </tbody>
        ///     </table>
        ///     <h5>Example Body</h5>
        ///     {
        ///       "Results": [
        ///         {
        ///           "ConsoleId": "69585828-b85a-4778-bb22-b7e0f7113510",
        ///           "LastUpdatedOn": "2017-04-06T12:31:54Z",
        ///           "Links": [
        ///             {
        ///               "Href": "https://localhost:8282/v1.0/cloudsync/consoles/69585828-b85a-4778-bb22-b7e0f7113510/policies",
        ///               "Rel": "policies"
        ///             }
        ///           ]
        ///         }
        ///       ],
        ///       "Skipped": 0,
        ///       "Total": 1
        ///     }
        ///   </pre>
        /// </response>
        /// <response code="400">Thrown if there are invalid attributes, or errors in communicating with the cloud service.
        /// <br/><br/>
        ///     <h4>Example Response</h4>
        ///     <h5>Headers</h5>
        ///     <dl class="dl-horizontal">
        ///         <dt> Status Code       </dt><dd> 400                              </dd>
        ///         <dt> Content-Length    </dt><dd> 243                              </dd>
        ///         <dt> Content-Type      </dt><dd> application/json; charset=utf-8  </dd>
        ///         <dt> Date              </dt><dd> Mon, 13 Feb 2017 21:41:51 GMT    </dd>
        ///     </dl>
        ///     <h5>Body</h5>
        ///      An error message indicating the problem
        /// </response>
        /// <response code="401">If the credentials are incorrect or the authentication process breaks down
        /// <br/><br/>
        ///     <h4>Example Response</h4>
        ///     <h5>Headers</h5>
        ///     <dl class="dl-horizontal">
        ///         <dt> Status Code       </dt><dd> 401                    </dd>
        ///         <dt> Content-Length    </dt><dd> 61                     </dd>
        ///         <dt> Content-Type      </dt><dd> application/json      </dd>
        ///         <dt> Date              </dt><dd> Wed, 08 Feb 2017 14:13:40 GMT    </dd>
        ///     </dl>
        ///     <h5>Body</h5>
        ///     {
        ///       "Message": "Authorization has been denied for this request."
        ///     }
        /// </response>
        /// <response code="500">If there has se an issue at the service layer that prevents the request from being fufilled</response>
        [HttpGet]
        [Route("consoles")]
        public async Task<IHttpActionResult> FindConsolesAsync(CancellationToken cancellationToken)
        {
            try
            {
                var credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);
                var windowsIdentity = (WindowsIdentity)this.User.Identity;
                var client = await CreateClientAsync(credentialUser, windowsIdentity, cancellationToken).ConfigureAwait(true);
                if (client == null)
                {
                    return this.BadRequest(Properties.Resources.CloudCredDoesNotExist);
                }

                var consoles = await client.FindAvailableConsolesAsync(cancellationToken).ConfigureAwait(true);
                // The models build each console's policies link from this controller's route
                // names.
                return this.Ok(Models.CloudSync.ConsoleInformation.ToResults(consoles, this));
            }
            catch (Exception ex) when (ex is Cloud.Client.CloudClientException || ex is TimeoutException || ex is CryptographicException)
            {
                Trace.Out().Error(ex);
                return this.BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Remove an activation key
        /// </summary>
        /// <param name="id">The id of the activation key</param>
        /// <param name="cancellationToken">A trigger which can be activated to wrap the operation</param>
        /// <returns>If successful a 204, otherwise an error code with an explaination of the error</returns>
        /// <response status="204">
        ///         <dl class="dl-horizontal">
        ///         <dt>Status Code       </dt><dd>204                                    </dd>
        ///         <dt>Content-Type      </dt><dd>application/json                       </dd>
        ///         <dt>Date              </dt><dd>Tue, 07 Mar 2017 14:05:41 GMT          </dd>
        ///     </dl>
        /// </response>
        /// <response code="400">Thrown if there are invalid attributes, or errors in communicating with the cloud service.
        /// <br/><br/>
        ///     <h4>Example Response</h4>
        ///     <h5>Headers</h5>
        ///     <dl class="dl-horizontal">
        ///         <dt> Status Code       </dt><dd> 400                              </dd>
        ///         <dt> Content-Length    </dt><dd> 243                              </dd>
        ///         <dt> Content-Type      </dt><dd> application/json; charset=utf-8  </dd>
        ///         <dt> Date              </dt><dd> Mon, 13 Feb 2017 21:41:51 GMT    </dd>
        ///     </dl>
        ///     <h5>Body</h5>
        ///      An error message indicating the problem
        /// </response>
        /// <response code="401">If the credentials are incorrect or the authentication process breaks down
        /// <br/><br/>
        ///     <h4>Example Response</h4>
        ///     <h5>Headers</h5>
        ///     <dl class="dl-horizontal">
        ///         <dt> Status Code       </dt><dd> 401                    </dd>
        ///         <dt> Content-Length    </dt><dd> 61                     </dd>
        ///         <dt> Content-Type      </dt><dd> application/json      </dd>
        ///         <dt> Date              </dt><dd> Wed, 08 Feb 2017 14:13:40 GMT    </dd>
        ///     </dl>
        ///     <h5>Body</h5>
        ///     {
        ///       "Message": "Authorization has been denied for this request."
        ///     }
        /// </response>
        /// <response code="404">The resource was not found either because it is a non-existant id or the service has been unable to find the information</response>
        /// <response code="500">If there has se an issue at the service layer that prevents the request from being fufilled</response>
        [HttpDelete]
        [Route("activationkeys/{id}")]
        public async Task<IHttpActionResult> RemoveActivationKeyAsync(string id, CancellationToken cancellationToken)
        {
            try
            {
                var credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);
                var windowsIdentity = (WindowsIdentity)this.User.Identity;
                var client = await CreateClientAsync(credentialUser, windowsIdentity, cancellationToken).ConfigureAwait(true);
                if (client == null)
                {
                    return this.BadRequest(Properties.Resources.CloudCredDoesNotExist);
                }

                // Invalidation returns nothing. Success is reported as 204 with no body.
                await client.InvalidateActivationKeyAsync(id, cancellationToken).ConfigureAwait(false);
                return this.StatusCode(HttpStatusCode.NoContent);
            }
            catch (Cloud.Client.CloudClientNotFoundException)
            {
                return this.NotFound();
            }
            catch (Exception ex) when (ex is Cloud.Client.CloudClientException || ex is TimeoutException || ex is CryptographicException)
            {
                Trace.Out().Error(ex);
                return this.BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Builds a registration client from the caller's stored cloud credential. Returns null
        /// when the caller has none. Callers choose which status to send for that case.
        /// </summary>
        private static async Task<Cloud.Client.AgentRegistrar> CreateClientAsync(CredentialUser credentialUser, WindowsIdentity windowsIdentity, CancellationToken cancellationToken)
        {
            // Credentials are stored per user and per usage, so only the agent-information
            // credential of this caller is looked up.
            var usageKey = CredentialUsageKey.Create(credentialUser, UserCredentialUsageType.AgentInformation);
            // ConfigureAwait(false) is used because this static helper touches no request state
            // after the await.
            EnvelopedCmsUserCredential userCred = await BusinessObjects.Security.CredentialFacade.Create().FindAsync(usageKey, cancellationToken).ConfigureAwait(false);
            if (userCred == null)
            {
                return null;
            }

            SecCred cred;
            // The stored credential is enveloped and is unwrapped while running as the caller's
            // Windows identity. The context is disposed before the client is built, so only the
            // unwrap step runs under that identity.
            using (var context = RunAsContext.Create(windowsIdentity))
            {
                cred = userCred.ToCredential(context.RunAsIdentity);
            }

            // The cloud endpoint comes from environment configuration, so every caller talks to
            // the same registration service.
            return new Cloud.Client.AgentRegistrar(STEnvironment.Activation.ConsoleRegistrationUri, cred);
        }
    }

    /// <summary>
    /// Serializable exception types need the protected-style deserialization constructor. Because
    /// the class is sealed, that constructor is private here.
    /// </summary>
    [Serializable]
    public sealed class ContentNotLoadedException : Exception
    {
        public ContentNotLoadedException() { }

        public ContentNotLoadedException(string message) : base(message) { }

        public ContentNotLoadedException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// The runtime calls this constructor when the exception is deserialized. It restores the
        /// base state only, because the class adds no fields.
        /// </summary>
        private ContentNotLoadedException(SerializationInfo serializationInfo, StreamingContext context) : base(serializationInfo, context) { }
    }
}
