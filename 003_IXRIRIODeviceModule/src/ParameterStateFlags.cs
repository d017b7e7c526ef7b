/*
 * Bit flags for a parameter's state, as held by CParameterData. The values combine, so a modified,
 * visible parameter has 2 | 8 = 10.
 */
namespace IXRIRIO.DeviceModule
{
    using IXRIRIO.PureBaseTools;
    using IXRIRIO.SdcCOMInterface;
    using System;
    using System.Runtime.InteropServices;

    [Flags, System.Runtime.InteropServices.ComVisible(false)]
    public enum ParameterStateFlags
    {
        F_STATE_ACTION = 0x800000,
        F_STATE_CHECK_CONNECT = 0x40000,
        F_STATE_EXECUTE = 0x100,
        F_STATE_INDIVIDUAL = 0x400,
        F_STATE_INVALID = 1,
        F_STATE_INVALID_COMMUNICATION = 0x8000,
        F_STATE_JOB_PREPARATION = 0x400000,
        F_STATE_KEEP_UNCHANGED = 0x80000,
        F_STATE_LOCKED = 0x10,
        F_STATE_MODIFIED = 2,
        /// <summary>
        /// Zero is the value when no flag is set; testing it with &amp; always gives 0.
        /// </summary>
        F_STATE_NO = 0,
        F_STATE_NO_OBJECTVIEW = 0x200000,
        F_STATE_OPEN = 0x2000,
        F_STATE_PAR_LOWER_LIMIT = 4,
        F_STATE_PAR_UPPER_LIMIT = 0x4000,
        F_STATE_READ = 0x20,
        F_STATE_STATUS = 0x80,
        F_STATE_VERSION = 0x1000,
        F_STATE_VISIBLE = 8,
        F_STATE_WARNING = 0x200,
        F_STATE_WRITE = 0x40,
        // the names the modules use (056 also reads them from text)
        Changed = F_STATE_MODIFIED,
        Visible = F_STATE_VISIBLE,
        Read_Only = F_STATE_LOCKED,
        /// <summary>
        /// Hidden and UserMode use bits above every F_STATE value, so they never collide with them.
        /// </summary>
        Hidden = 0x1000000,
        UserMode = 0x2000000
    }
}
