namespace IXRIRIO.DeviceModule
{
    using System;

    [Flags, System.Runtime.InteropServices.ComVisible(false)]
    public enum FunctionTypes
    {
        View = 1,
        Convert = 2,
        Range = 8,
        Default = 0x10,
        UniversalCommand = 0x20,
        Edit = 0x40,
        ConvertVersion = 0x200,
        AddOnFunction = 0x400,
        AddOnUpdateCommand = 0x800,
        AddOnCheckEnd = 0x1000
    }
}
