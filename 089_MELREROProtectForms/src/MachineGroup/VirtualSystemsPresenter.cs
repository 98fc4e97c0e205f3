/*
 * Runs the dialogs for adding, editing and refreshing virtual infrastructure servers. The add and
 * edit flows loop on an AddVirtualServer dialog until the user cancels or a connection attempt
 * ends the loop. Along the way they reject duplicate names, qualify dotless names through DNS and
 * bracket IPv6 literals. Each attempt then goes through the private AddServerAsync, which gets a
 * user-approved certificate thumbprint and asks VirtualServerController to add the server.
 * Failures are reported as OwnerErrorMessage events through StateEventAggregator rather than
 * thrown. An instance keeps its own server list, which RemoveServer changes and the instance
 * refresh passes on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core.Security;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Tasks;
using MELRERO.UI.UserControls;
using MELRERO.Virtual.Vim;

namespace MELRERO.Protect.Forms.MachineGroup;

internal sealed class VirtualSystemsPresenter
{
    /// <summary>
    /// This is a copy of the servers given to the constructor. RemoveServer and the instance
    /// RefreshVirtualInventoryAsync work only on this list.
    /// </summary>
    private readonly List<VirtualServer> _servers = new();

    internal VirtualSystemsPresenter(IEnumerable<VirtualServer> servers) =>
        _servers.AddRange(servers);

    public IReadOnlyCollection<VirtualServer> Servers => _servers;

    internal static async Task<VirtualServer?> AddServerAsync(IWin32Window owner,
        IReadOnlyCollection<VirtualServer> existingServers, Action<bool>? showServerConnecting,
        CancellationToken cancellationToken = default)
    {
        // One settings object is kept across loop iterations, so after a failed attempt the dialog
        // reopens with what the user last entered. The dialog writes the chosen name back into it.
        var settings = new VirtualServerSettings(string.Empty);
        while(true)
        {
            // show second form for new credential and server name
            using var view = new AddVirtualServer(settings)
            {
                Text = FormResources.AddVi,
                EnableServerNameEdit = true,
            };

            if (DialogResult.Cancel == view.ShowDialog(owner))
            {
                return null;
            }

            // The name as typed is checked case-insensitively against existing servers. On a match
            // the error is shown and the dialog reopens.
            if(existingServers.Any(s => string.Equals(s.Name, settings.ServerName,
                   StringComparison.OrdinalIgnoreCase)))
            {
                STMessageBox.Show(owner, string.Format(CultureInfo.CurrentCulture,
                    FormResources.DuplicateServerName, settings.ServerName),
                    FormResources.Error);
                continue;
            }

            // The indicator is switched on before any network work. The finally block switches it
            // off on every exit from the try, including continue, return and exceptions.
            showServerConnecting?.Invoke(true);

            try
            {
                // get server name
                var resolvedName = settings.ServerName;
                // IP literals skip DNS. An IPv6 address is wrapped in brackets, so "::1" becomes
                // "[::1]", the form a host takes when paired with a port.
                if(IPAddress.TryParse(resolvedName, out var address))
                {
                    if(address.AddressFamily == AddressFamily.InterNetworkV6)
                    {
                        resolvedName = string.Format(CultureInfo.InvariantCulture,
                            "[{0}]", resolvedName);
                    }
                }
                else if(!settings.ServerName.Contains("."))
                {
                    // Only names without a dot are treated as unqualified. The resolver returns
                    // its input when lookup fails, so getting the same name back is taken as
                    // "cannot be resolved".
                    resolvedName = await ResolveQualifiedServerNameAsync(settings.ServerName)
                        .ConfigureAwait(true);

                    if(string.Equals(settings.ServerName, resolvedName,
                        StringComparison.OrdinalIgnoreCase))
                    {
                        STMessageBox.Show(owner, string.Format(CultureInfo.CurrentCulture,
                            FormResources.ServerXCannotBeResolved, settings.ServerName),
                            FormResources.AddServer);

                        continue;
                    }

                    // now we know the fully qualified name of the server, check it's not a duplicate
                    if(existingServers.Any(s => string.Equals(s.Name, resolvedName,
                           StringComparison.OrdinalIgnoreCase)))
                    {
                        STMessageBox.Show(owner, string.Format(CultureInfo.CurrentCulture,
                            FormResources.DuplicateServerName, resolvedName),
                            FormResources.Error);

                        continue;
                    }
                }

                // A (server, true) result ends the loop. That includes (null, true) when the user
                // rejected the certificate, so this method then returns null. A false result
                // reopens the dialog.
                if(await AddServerAsync(owner, resolvedName, null, settings, existingServers,
                       cancellationToken).ConfigureAwait(true) is (var s, true))
                {
                    return s;
                }
            }
            finally
            {
                showServerConnecting?.Invoke(false);
            }
        }
    }

    internal static void ConnectAndPersistServerInventory(IWin32Window owner,
        IEnumerable<VirtualServer> servers)
    {
        // show a progress dialog to display status of inventory refresh
        using var progress = new LongRunningTask(
            FormResources.RefreshVirtualInfrastructureTitle, false);

        // The server sequence is copied to a list before the task is created, and the task reports
        // through the progress dialog shown on the next line.
        var t = WorkItemFactory.CreateRefreshVirtualInventoryTask(servers.ToList(),
            progress, StateEventAggregator.Default);

        progress.ShowStatus(owner, t);
    }

    internal static async Task<VirtualServer?> EditServerAsync(IWin32Window owner,
        IReadOnlyCollection<VirtualServer> existingServers, VirtualServer server,
        Action<bool>? showServerConnecting, CancellationToken cancellationToken = default)
    {
        Argument.NotNull(owner, nameof(owner));
        Argument.NotNull(server, nameof(server));

        // The dialog is prefilled with the existing server's name, port and credential. Server
        // name editing is not enabled here, unlike in the add flow.
        var settings = new VirtualServerSettings(server.Name, server.Port, server.UserCredential?.EnvelopedCmsUserCredential);
        while(true)
        {
            // show second form for new credential and server name
            using var view = new AddVirtualServer(settings)
            {
                Text = FormResources.EditVI,
            };

            if(view.ShowDialog(owner) == DialogResult.Cancel)
            {
                // if cancelled return
                return null;
            }

            showServerConnecting?.Invoke(true);

            // The server's current thumbprint is passed so the certificate check can compare the
            // presented certificate with the known one. No duplicate-name check is made in this
            // overload.
            try
            {
                // else attempt to make the connection & get server inventory
                if(await AddServerAsync(owner, settings.ServerName, server.GetCertificateThumbprint(), settings,
                       existingServers, cancellationToken).ConfigureAwait(true) is (var s, true))
                {
                    return s;
                }

                // else close the current second form & attempt new connection with new user credential.
                view.Close();
            }
            finally
            {
                showServerConnecting?.Invoke(false);
            }
        }
    }

    /// <summary>
    /// Edits the connection behind a resolver. A wait cursor is shown instead of the connecting
    /// callback. On success the new credential and certificate thumbprint are written back into the
    /// resolver.
    /// </summary>
    internal static async Task<VirtualServer?> EditServerAsync(IWin32Window owner,
        VirtualInventoryResolver resolver, IReadOnlyCollection<VirtualServer> existingServers,
        CancellationToken cancellationToken)
    {
        var settings = new VirtualServerSettings(
            resolver.Name,
            resolver.WebServicePort,
            resolver.UserCredential);

        while(true)
        {
            // show second form for new credential and server name
            using var view = new AddVirtualServer(settings)
            {
                Text = FormResources.EditVI,
            };

            if(view.ShowDialog(owner) == DialogResult.Cancel)
            {
                // if cancelled return
                return null;
            }

            using(new WaitCursor())
            {
                // else attempt to make the connection & get server inventory
                if(await AddServerAsync(owner, settings.ServerName,
                    resolver.GetCertificateThumbprint(), settings, existingServers,
                    cancellationToken).ConfigureAwait(true) is (var s, true))
                {
                    // A null server means the user rejected the certificate. The resolver is then
                    // left unchanged.
                    if(s is null)
                    {
                        return null;
                    }

                    resolver.UserCredential = settings.ServerCredential;
                    resolver.SetCertificateThumbprint(s.GetCertificateThumbprint());
                    return s;
                }

                // else close the current second form & attempt new connection with new user credential.
                view.Close();
            }
        }
    }

    internal static Task<IReadOnlyList<VirtualServer>> RefreshVirtualInventoryAsync(
        IWin32Window owner, IReadOnlyCollection<VirtualServer> servers,
        CancellationToken cancellationToken = default)
    {
        // An empty input returns an empty list without showing a progress dialog or reading
        // persisted servers.
        if(servers.Count == 0)
        {
            return Task.FromResult(Array.Empty<VirtualServer>().AsReadOnlyList());
        }

        ConnectAndPersistServerInventory(owner, servers);

        // The result is every persisted server, not only the ones just refreshed.
        return VirtualServerController.FindAllPersistedServersAsync(cancellationToken);
    }

    internal Task<IReadOnlyList<VirtualServer>> RefreshVirtualInventoryAsync(
        IWin32Window owner, CancellationToken cancellationToken = default) =>
        RefreshVirtualInventoryAsync(owner, _servers.ToArray(), cancellationToken);

    /// <summary>
    /// Removal uses the list's equality check. A server not in the list is ignored.
    /// </summary>
    internal void RemoveServer(VirtualServer server) => _servers.Remove(server);

    /// <summary>
    /// Works in two steps: a forward lookup gets the addresses, then a reverse lookup of the first
    /// address gives the host name. If no addresses come back or a SocketException occurs, the
    /// input name is returned unchanged.
    /// </summary>
    internal static async Task<string> ResolveQualifiedServerNameAsync(string serverName)
    {
        try
        {
            var hostEntry = await Dns.GetHostAddressesAsync(serverName).ConfigureAwait(false);

            // on success return the fully resolved name.
            if(hostEntry.Length > 0)
            {
                var qualifiedHostEntry = await Dns.GetHostEntryAsync(hostEntry[0])
                    .ConfigureAwait(false);

                return qualifiedHostEntry.HostName;
            }
        }
        catch(SocketException ex)
        {
            Trace.Out().Error("{0}: {1}", serverName, ex.Message);
        }

        return serverName;
    }

    /// <summary>
    /// Runs in two phases, certificate approval and then the add. It returns (null, true) when the
    /// user rejects the certificate, (null, false) on an HTTP failure or a caught add error, and
    /// the controller's server with a success flag otherwise.
    /// </summary>
    private static async Task<(VirtualServer? Server, bool Success)> AddServerAsync(
        IWin32Window owner, string resolvedName, byte[]? existingCertificateThumbprint,
        VirtualServerSettings settings, IReadOnlyCollection<VirtualServer> existingServers,
        CancellationToken cancellationToken)
    {
        byte[]? certificateThumbprint;
        try
        {
            var credentialController = CredentialController.Create();

            // The settings' server credential is converted using the current user certificate from
            // the credential controller's adapter.
            var credential = settings.ServerCredential.ToCredential(
                credentialController.UserCertificateManagerAdapter.GetCurrent());

            // get the thumbprint from the server and validate it.
            certificateThumbprint = await AcceptCertificatePresenter
                .GetUserValidatedCertificateThumbprintAsync(owner, resolvedName, settings.Port,
                    existingCertificateThumbprint, credential)
                .ConfigureAwait(true);

            if(certificateThumbprint is null)
            {
                // user didn't accept cert
                return (null, true);
            }
        }
        catch(HttpRequestException ex)
        {
            // The inner exception's message is used when present, otherwise the outer one.
            StateEventAggregator.Send(new OwnerErrorMessage(owner,
                ex.InnerException?.Message ?? ex.Message, FormResources.FailedToAddServer));

            return (null, false);
        }

        try
        {
            // then attempt to add the server using the credentials with the given thumbprint.
            var (server, success) = await VirtualServerController.TryAddServerAsync(
                resolvedName, certificateThumbprint, settings.Port,
                settings.ServerCredential, existingServers,
                StateEventAggregator.Default, cancellationToken).ConfigureAwait(true);

            // The attempt counts as successful if the controller reports success or returns any
            // server.
            return (server, success || server is not null);
        }
        catch(InvalidOperationException ex)
        {
            StateEventAggregator.Send(new OwnerErrorMessage(owner, ex.Message,
                FormResources.FailedToAddServer));
        }
        catch(VirtualServerConnectionException ex)
        {
            StateEventAggregator.Send(new OwnerErrorMessage(
                owner, ex.ToLocalizedString(), FormResources.FailedToAddServer));
        }

        // Reached only after one of the two caught exceptions has been reported, so the dialog
        // loop tries again.
        return (null, false);
    }
}
