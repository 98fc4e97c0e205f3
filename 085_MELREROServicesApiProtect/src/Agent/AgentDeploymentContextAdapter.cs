/*
 * Builds one agent deployment context per request, in input order, all sharing the given
 * deployment id, certificate and checker file paths and the data files directory. Clear-text
 * passwords are turned into secure data and the caller's character arrays are wiped. ToArray runs
 * the projection immediately, so the wiping happens during this call.
 */
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.Core.Security;
using MELRERO.Deployment.Protect.Agent;
using MELRERO.Services.Interfaces.Console.Deployment;
using System;
using System.Linq;
using System.Security;

namespace MELRERO.Services.Api.Protect.Agent
{
    internal static class AgentDeploymentContextAdapter
    {
        internal static AgentDeploymentContext[] ToAgentDeploymentContext(
            Guid deploymentId,
            System.Collections.Generic.IReadOnlyList<AgentDeploymentData> agentDeploymentRequests,
            string chainRootCertificateFilePath,
            string linuxConfigurationCheckerFilePath)
        {
            return agentDeploymentRequests
                .Select((AgentDeploymentData agentRequest) =>
                {
                    SecureData secure = null;
                    if (agentRequest.Password != null)
                    {
                        using (var securePassword = agentRequest.Password.FromClearTextCharArray())
                        {
                            // Zeroes the request's own array after the copy, so the request then
                            // holds only zero characters and should not be reused for its
                            // password.
                            Array.Clear(agentRequest.Password, 0, agentRequest.Password.Length);
                            secure = securePassword.ToSecureData();
                        }
                    }

                    // A user with no password gets no credential at all.
                    var credential = secure != null ? new Credential(agentRequest.User, secure) : null;
                    // An unknown platform gives a null installer name instead of an exception.
                    string agentInstallerFileName = ProtectCatalog.GetPlatformAgentInstaller(agentRequest.Platform)?.Name;

                    return new AgentDeploymentContext(
                        deploymentId,
                        new MELRERO.Deployment.PhysicalTarget(
                            agentRequest.NameOrAddress,
                            agentRequest.MachineName,
                            credential),
                        agentRequest.InstallActivationKey,
                        agentRequest.Platform,
                        chainRootCertificateFilePath,
                        linuxConfigurationCheckerFilePath,
                        STEnvironment.DataFilesDirectory,
                        agentInstallerFileName);
                })
                .ToArray();
        }
    }
}
