/*
 * Flags naming the kinds of function a module method can have, one bit each from 0x1 to 0x1000.
 * Many names are aliases that share a bit, so an alias and its base cannot be told apart at run
 * time, and ToString may print either name.
 */
namespace IXRIRIO.DeviceModule
{
    using System;

    [Flags, System.Runtime.InteropServices.ComVisible(false)]
    public enum FunctionTypes
    {
        // the names the modules use stand beside the values they mean; dispatchFunction takes one bit <= 0x1000
        View = 1,
        ViewFunction = View,
        Convert = 2,
        Conversion = Convert,
        ConversionFromBinary = Convert,
        GUIConvert = Convert,
        PostEdit = 4,
        PostEditChangeOnly = PostEdit,
        Range = 8,
        FixedSizedInputs = Range,
        WriteData = Range,
        WriteDataMaxRange = Range,
        Default = 0x10,
        General = Default,
        StringEvent = Default,
        UniversalCommand = 0x20,
        Communication = UniversalCommand,
        Edit = 0x40,
        EditConfiguration = Edit,
        PreWriteCompare = 0x80,
        /// <summary>
        /// The only lower-case member; its bit is not shared with any alias.
        /// </summary>
        method = 0x100,
        ConvertVersion = 0x200,
        AddOnFunction = 0x400,
        ValueFunction = AddOnFunction,
        IXRIRIO_IBA = AddOnFunction,
        Device = AddOnFunction,
        Expert = AddOnFunction,
        AddOnUpdateCommand = 0x800,
        AddOnCheckEnd = 0x1000
    }
}
