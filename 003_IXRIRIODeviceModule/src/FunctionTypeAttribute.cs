/*
 * A method attribute holding a FunctionTypes value, set once in the constructor. Because
 * FunctionTypes is a flags enum, one value can combine several kinds.
 */
namespace IXRIRIO.DeviceModule
{
    using System;

    [System.Runtime.InteropServices.ComVisible(false), AttributeUsage(AttributeTargets.Method)]
    public sealed class FunctionTypeAttribute : Attribute
    {
        private FunctionTypes m_types;

        public FunctionTypeAttribute(FunctionTypes a_types)
        {
            this.m_types = a_types;
        }

        public FunctionTypes functionTypes
        {
            get
            {
                return this.m_types;
            }
        }
    }
}
