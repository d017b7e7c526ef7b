/*
 * A parameter attribute carrying one flag, fixed at construction and read-only afterwards, that
 * marks whether the parameter accepts null.
 */
namespace IXRIRIO.DeviceModule
{
    using System;

    [AttributeUsage(AttributeTargets.Parameter), System.Runtime.InteropServices.ComVisible(false)]
    public sealed class AllowNullAttribute : Attribute
    {
        private bool m_bAllowNull;

        public AllowNullAttribute(bool a_bAllowNull)
        {
            this.m_bAllowNull = a_bAllowNull;
        }

        public bool allowNull
        {
            get
            {
                return this.m_bAllowNull;
            }
        }
    }
}
