/*
 * Declares writing of machine deployments: a bulk insert that takes one DeploymentResult code and
 * one creation time for the whole sequence, and a single add-or-update.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Deployments
{
    public interface IMachineDeploymentRepository : IRepository
    {
        Task AddInitialDeploymentAndStatusAsync(IEnumerable<MachineDeployment> machineDeployments, DeploymentResult code, DateTime created, CancellationToken cancellationToken);
        Task AddOrUpdateAsync(MachineDeployment machineDeployment, CancellationToken cancellationToken);
    }
}
