/*
 * Answers an integer query chosen by an InformationRequestType value.
 */
using System;

namespace MELRERO.Engines.PowerShell.Interfaces
{
    public interface IPowerShellCallback
    {
        Int32 GetInformation(InformationRequestType requestType);
    }
}
