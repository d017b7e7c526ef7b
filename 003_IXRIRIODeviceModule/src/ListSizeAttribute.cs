/*
 * A parameter attribute giving an allowed list length as a minimum and a maximum, both fixed at
 * construction and read-only afterwards.
 */
namespace IXRIRIO.DeviceModule
{
    using System;

    [AttributeUsage(AttributeTargets.Parameter), System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ListSizeAttribute : Attribute
    {
        private int m_nMinSize;
        private int m_nMaxSize;

        public ListSizeAttribute(int a_nMinSize, int a_nMaxSize)
        {
            this.m_nMinSize = a_nMinSize;
            this.m_nMaxSize = a_nMaxSize;
        }

        /// <summary>
        /// One size sets both bounds, so ListSize(3) means exactly three entries.
        /// </summary>
        public ListSizeAttribute(int a_nSize)
        {
            this.m_nMinSize = a_nSize;
            this.m_nMaxSize = a_nSize;
        }

        public int minSize
        {
            get
            {
                return this.m_nMinSize;
            }
        }

        public int maxSize
        {
            get
            {
                return this.m_nMaxSize;
            }
        }
    }
}
