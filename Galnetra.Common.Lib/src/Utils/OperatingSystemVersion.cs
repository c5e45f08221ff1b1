/*
 * Enums describing Windows versions, product types, build numbers, platform IDs and suites; only
 * OSSuites combines as bit flags.
 */
using System;

namespace Galnetra.Common.Lib.Utils {
    /// <summary>
    /// Members lack explicit values, so Win32s is 0 through Vista at 10; inserting one shifts every
    /// later value.
    /// </summary>
    public enum OSVersion {
        Win32s,
        Win95,
        Win98,
        WinME,
        WinNT351,
        WinNT4,
        Win2000,
        WinXP,
        Win2003,
        WinCE,
        Vista
    }

    public enum OSProductType {
        Invalid = 0,
        Workstation = 1,
        DomainController = 2,
        Server = 3
    }

    public enum OSBuildNumber {
        None = 0,
        Win2000SP4 = 2195,
        WinXPSP2 = 2600,
        Win2003SP1 = 3790
    }

    public enum OSPlatformId {
        Win32s = 0,
        Win32Windows = 1,
        Win32NT = 2,
        WinCE = 3
    }

    /// <summary>
    /// Flags lets suites combine with bitwise OR, e.g. Enterprise | Terminal is 0x12, and None (0)
    /// means no bits set.
    /// </summary>
    [Flags]
    public enum OSSuites {
        None	 = 0,
        SmallBusiness = 0x00000001,
        Enterprise = 0x00000002,
        BackOffice = 0x00000004,
        Communications = 0x00000008,
        Terminal = 0x00000010,
        SmallBusinessRestricted = 0x00000020,
        EmbeddedNT = 0x00000040,
        Datacenter = 0x00000080,
        SingleUserTS = 0x00000100,
        Personal = 0x00000200,
        Blade = 0x00000400,
        EmbeddedRestricted = 0x00000800
    }
}
