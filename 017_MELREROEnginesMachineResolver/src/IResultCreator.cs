/*
 * Builds the ResolutionResult for one machine; Resolver passes a null exception when the machine
 * resolved without error.
 */
using System;

namespace MELRERO.Engines.MachineResolver
{
    public interface IResultCreator
    {
        ResolutionResult Create(RealMachine machine, Exception exception);
    }
}
