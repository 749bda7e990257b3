/*
 * Defines Windows service-control constants as enums for access rights, start types, control
 * codes, error severity and service states, with values matching the Win32 numbers so they can be
 * passed to native calls without translation.
 */
using System;

namespace InstallServiceBackup.Utilities
{
#pragma warning disable 1591

    /// <summary>
    /// Each right is a separate bit, so rights combine with OR; for example CONNECT |
    /// ENUMERATE_SERVICE gives 0x5.
    /// </summary>
    [Flags]
    internal enum ScmAccessRights
    {
        SC_MANAGER_CONNECT            = 0x00001,
        SC_MANAGER_CREATE_SERVICE     = 0x00002,
        SC_MANAGER_ENUMERATE_SERVICE  = 0x00004,
        SC_MANAGER_LOCK               = 0x00008,
        SC_MANAGER_QUERY_LOCK_STATUS  = 0x00010,
        SC_MANAGER_MODIFY_BOOT_CONFIG = 0x00020,
        /// <summary>
        /// 0x3F is the OR of the six rights above, and the 0xF0000 bits add more; the next member
        /// is an alias with the same value.
        /// </summary>
        AllAccess                     = 0xF003F,
        SC_MANAGER_ALL_ACCESS         = 0xF003F,
    }

    /// <summary>
    /// These are not flags, so a service takes exactly one of these values.
    /// </summary>
    internal enum ServiceBootFlag
    {
        SERVICE_BOOT_START   = 0x00000000,
        SERVICE_SYSTEM_START = 0x00000001,
        SERVICE_AUTO_START   = 0x00000002,
        SERVICE_DEMAND_START = 0x00000003,
        SERVICE_DISABLED     = 0x00000004,
    }

    internal enum ServiceControl
    {
        STOP                  = 0x00000001,
        PAUSE                 = 0x00000002,
        CONTINUE              = 0x00000003,
        INTERROGATE           = 0x00000004,
        SHUTDOWN              = 0x00000005,
        PARAMCHANGE           = 0x00000006,
        NETBINDADD            = 0x00000007,
        NETBINDREMOVE         = 0x00000008,
        NETBINDENABLE         = 0x00000009,
        NETBINDDISABLE        = 0x0000000A,
        DEVICEEVENT           = 0x0000000B,
        HARDWAREPROFILECHANGE = 0x0000000C,
        POWEREVENT            = 0x0000000D,
        SESSIONCHANGE         = 0x0000000E,
    }

    internal enum ServiceError
    {
        SERVICE_ERROR_IGNORE   = 0x00000000,
        SERVICE_ERROR_NORMAL   = 0x00000001,
        SERVICE_ERROR_SEVERE   = 0x00000002,
        SERVICE_ERROR_CRITICAL = 0x00000003,
    }

    /// <summary>
    /// 0 and 0xFFFF fall outside the 1–7 range of the other states, so they never collide with
    /// them.
    /// </summary>
    internal enum ServiceState
    {
        SERVICE_UNKNOWN          = 0xFFFF,
        SERVICE_NOT_FOUND        = 0x0000,
        SERVICE_STOPPED          = 0x0001,
        SERVICE_START_PENDING    = 0x0002,
        SERVICE_STOP_PENDING     = 0x0003,
        SERVICE_RUNNING          = 0x0004,
        SERVICE_CONTINUE_PENDING = 0x0005,
        SERVICE_PAUSE_PENDING    = 0x0006,
        SERVICE_PAUSED           = 0x0007,
    }

#pragma warning restore 1591
}
