using System;

namespace MELRERO.Engines
{
    /// <summary>Operating system families. Stored as a byte in results: keep the numbers.</summary>
    public enum OSType : byte
    {
        Unknown = 0,
        AIX = 1,
        HPUX = 2,
        HP_UX = HPUX,
        HPUnix = HPUX,
        Linux = 3,
        Mac = 4,
        MacOS = Mac,
        MacOSX = Mac,
        Solaris = 5,
        SunOS = Solaris,
        Windows = 6,
        Win = Windows,
        Win32 = Windows,
        UNIX = 7,
        Unix = UNIX,
        SuSe = 8,
        Other = 9,
        LinuxRemote = 10,
        WindowsMacAgent = 11,
        LinuxMac = 12,
        LinuxNix = 13,
        Nix = 14,
    }

    /// <summary>
    /// Processor architectures. Stored as a byte in results, with the numbers agents report
    /// (1 x64, 2 PowerPC, 3 PowerPC 64, 4 SPARC, 5 Itanium, 6 ARM): keep them.
    /// </summary>
    public enum Architecture : byte
    {
        Unknown = 0,
        X64 = 1,
        x64 = X64,
        AMD64 = X64,
        IntelX64 = X64,
        PowerPC = 2,
        PowerPc32 = PowerPC,
        PPC = PowerPC,
        Power = PowerPC,
        PowerPc64 = 3,
        Sparc = 4,
        SPARC = Sparc,
        Sun = Sparc,
        Itanium = 5,
        IA64 = Itanium,
        ARM = 6,
        Arm32 = ARM,
        X86 = 7,
        x86 = X86,
        IntelX86 = X86,
        i386 = X86,
        MSIL = 8,
        Arm64 = 9,
        Universal = 10,
        Unspecified = 255,
    }

    /// <summary>What started an operation.</summary>
    public enum SourceType
    {
        Unknown = 0,
        Client = 1,
        Scan = 2,
        Agent = 3,
        TaskScheculer = 4,
        UnknownAgent = 5,
        DeploymentWorkflow = 6,
        AuthenticationKeyPairWorkflow = 7,
        Api = 8,
        StLocalApi = 9,
        Manual = 10,
        Operation = 11,
        MachineList = 12,
        Assessment = 13,
        InitialCheck = 14,
        InitialDeployment = 15,
        Sql = 16,
    }
}
